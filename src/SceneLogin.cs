/*
 * Runs the login scene: Awake prepares input, frame rate, saved player data, Play Games and the
 * full-screen loading overlay, and Start sends a batched server-info request half a second later.
 * The response refreshes balance data, records the client–server clock offset and checks the
 * bundled version against the server's. If the version passes, the flow either signs in with
 * Google and binds or logs in by Google ID, or stays local and registers or reuses the stored
 * player. Every successful path ends in GoMap, which loads the Map scene. The static self is set
 * in Awake and cleared in OnDestroy.
 */
#define DEBUG_SCREEN
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using ALTEVEL;
using SimpleJSON;
using Saga;
using GooglePlayGames;


public class SceneLogin: MonoBehaviour
{	
	/// <summary>
	/// Holds the live instance from Awake until OnDestroy and is null outside that span.
	/// </summary>
	public static SceneLogin self = null;
	
	public SceneLogin()
	{
	}
	
	//

	LangDBDownloader langDownloader = new LangDBDownloader();
	
	//
	
	void Awake()
	{
		Utils.print(" =========================>>>>>>> Scene Login!");
		
		self = this;
		
		AdsManager AM = AdsManager.Instance;
		
		R.InputEnabled = true;
		
		R.timeMilisSinceEnterLoginScene = Utils.Miliseconds;
		
		Application.targetFrameRate = 30;
		
		LanguageAsset.UnloadInstance();
		
		// Player data must be loaded here because the music check below reads its settings.
		PlayerInfo.sharedInstance.Load();
		
		PlayGamesPlatform.Activate();
		
		if (PlayerInfo.sharedInstance.settings.musicOn)
		{
			AESoundManager.Instance.PlayMusic(0,true);
		}
		
		LoadingScreen.Instance.Show(LoadingScreen.Mode.FullScreen, LoadingScreen.TransitionMode.Instant);
	}
	
	void Start()
	{
		// Invoke finds the method by its string name, so renaming SendFirstRequestDelayed breaks
		// this call without a compile error.
		Invoke("SendFirstRequestDelayed", 0.5f);
	}
	
	void OnDestroy()
	{
		self = null;
	}
	
	void SendFirstRequestDelayed()
	{
		// Clears only the encryption option bit by AND-ing with its complement, leaving the other
		// option flags as they are.
		UnifiedRequest.Instance.Options &= ~SagaRequest.Options.EncryptDataIfNotInUnityCloudBuild;
		
		UnifiedRequest.Instance.AppendRequest(RequestMode.ServerInfo);
		
		// 12 * 3600 * 1000 = 43,200,000 ms, so balance data is requested only when the last stored
		// update is more than twelve hours old.
		if (Utils.Miliseconds - UserPrefs.GetLongByKey(UserPrefsKey.key_last_balance_update) > 12 * 3600 * 1000)
		{
			UnifiedRequest.Instance.AppendRequest(RequestMode.Balance);
		}
		
		// Both appended requests go out in a single send and are answered together in
		// OnReceiveServerInfo.
		UnifiedRequest.Instance.Send(OnReceiveServerInfo);
	}
	
	void OnReceiveServerInfo (DBOutput data)
	{
		// Balance is filled only when it was requested; its "data" array is applied and saved, and
		// the timestamp is reset so the next twelve-hour window starts now.
		if (data.Balance != null && data.Balance.Length > 0)
		{
			BalanceFile.Instance.Update(JSONNode.Parse(data.Balance)["data"].AsArray);
			BalanceFile.Instance.Save();
			UserPrefs.SetLongWithKey(UserPrefsKey.key_last_balance_update, Utils.Miliseconds);
		}
		
		ServerInfo S = data.ServerInfoResponse;

		if (S != null)
		{
			DateTime serverTime = S.serverDate;
			DateTime clientTime = DateTime.Now;
			
			GameConsole.LogFormat("SERVER TIME: {0}",serverTime.ToString("u"));
			GameConsole.LogFormat("CLIENT TIME: {0}",clientTime.ToString("u"));
			
			// Positive when the client clock runs ahead: a client at 12:05 against a server at
			// 12:00 gives +5 minutes.
			TimeSpan timeDifference = clientTime - serverTime;
			
			PlayerInfo.timeDifference = timeDifference;
			
			PlayerInfo.timeInitial = DateTime.Now;
			
			GameConsole.LogFormat("TIME DIFFERRENCE: {0}",timeDifference.ToString());
			
			VersionAsset V = Resources.Load <VersionAsset>("version");
			
			if (V != null)
			{
				// Compares major, then minor, then build, and passes when the local version is
				// equal or newer: local 1.4.0 against server 1.3.9 passes on minor, while 1.3.8
				// against 1.3.9 fails on build.
				if (V.MajorVersion > S.majorVersion ||
					(V.MajorVersion == S.majorVersion && (V.MinorVersion > S.minorVersion ||
					(V.MinorVersion == S.minorVersion && V.Build >= S.revision))))
				{
					Debug.LogFormat("Current version: {0}.{1}.{2}", V.MajorVersion, V.MinorVersion, V.Build);
					Debug.LogFormat("Avaible version: {0}.{1}.{2}", S.majorVersion, S.minorVersion, S.revision);

					OnVersionSuccess();
				}
				else
				{
					Utils.printFormat("Bad Version : {0}", S.ToJSON.ToString());
 
					LoadingScreen.Instance.ShowUpdateRequired();
				}
			}
			else
			{
				// With no version asset the flow only logs and stops here, so the loading screen
				// is left showing.
				Utils.printFormat("Bad Version : {0}", S.ToJSON.ToString());
			}
		}
		else
		{
			Utils.printFormat("SERVER INFO IS NULL");
		}
	}
	
	
	void OnVersionSuccess()
	{
		Utils.printFormat("OnVersionSuccess , Social.localUser.authenticated : {0}, has_last_login : {1}, last_login : {2}", Social.localUser.authenticated, UserPrefs.HasKey(UserPrefsKey.key_did_login_last), UserPrefs.GetBoolWithKey(UserPrefsKey.key_did_login_last));

		GoogleAnaliticsComponent.Instance.LogEvent("version", "game_version", PlayerInfo.sharedInstance.BuildVersion, 0L);

		// Google sign-in is tried only on Android and iPhone, and an absent last-login flag counts
		// as true, so a first launch attempts it.
		bool usingCloud = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		if (usingCloud && (!UserPrefs.HasKey(UserPrefsKey.key_did_login_last) || UserPrefs.GetBoolWithKey(UserPrefsKey.key_did_login_last)))
		{
			// Input stays blocked while authentication is pending and is re-enabled on both the
			// success and failure paths.
			R.InputEnabled = false;
			if (Social.localUser.authenticated)
			{
				R.InputEnabled = true;
				UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_login_last, true);
				
				BindPlayerToGoogleAccount();
			}
			else
			{
				Social.localUser.Authenticate((bool auth) => {
					R.InputEnabled = true;
					Utils.printFormat("Social.localUser.Authenticate : {0}", auth);
					
					if (auth)
					{
						UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_login_last, true);
						BindPlayerToGoogleAccount();
					}
					else
					{
						// On failure the stored Google ID is removed and the flag set false, so
						// later launches skip sign-in and take the local path.
						UserPrefs.RemoveKey(UserPrefsKey.key_google_user_id);
						UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_login_last, false);
						
						if (PlayerInfo.sharedInstance.IsPlayerIdValid)
						{
							GoMap ();
						}
						else
						{
							Register ();
						}
					}
				});
			}
		}
		else
		{
			UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_login_last, false);
			
			if (PlayerInfo.sharedInstance.IsPlayerIdValid)
			{
				GoMap ();
			}
			else
			{
				Register ();
			}
		}
	}
	
	//
	
	void Register()
	{
		Utils.print("Register");
		
		// Local player data and preferences are reset before the register request so the new
		// identity starts from empty state.
		PlayerInfo.sharedInstance.Clear ();

		UserPrefs.rewind(true);
		
		UnifiedRequest.Instance.Options &= ~SagaRequest.Options.EncryptDataIfNotInUnityCloudBuild;

		UnifiedRequest.Instance.AppendRequest(RequestMode.Register);
		
		UnifiedRequest.Instance.AppendInputField(ALTEVEL.InputParam.PlayerName, "name");
		UnifiedRequest.Instance.AppendInputField(ALTEVEL.InputParam.PlayerPassword, "pass");
		UnifiedRequest.Instance.AppendInputField(ALTEVEL.InputParam.PlayerMail, "email");
		UnifiedRequest.Instance.AppendInputField(ALTEVEL.InputParam.PlayerReset, false);

		UnifiedRequest.Instance.Send(OnRegister);
	}
	
	
	/// <summary>
	/// Copies the server-issued name and IDs into PlayerInfo, saves them and moves on to the map.
	/// </summary>
	void OnRegister(DBOutput data)
	{
		PlayerInfo.sharedInstance.userName = data.Register.UserName;
		PlayerInfo.sharedInstance.playerId = data.Register.PlayerId;
		PlayerInfo.sharedInstance.userId = data.Register.UserId;

		PlayerInfo.sharedInstance.Save ();

		GoMap ();
	}
	
	//
	
	void Login()
	{
		Utils.printFormat("Login. deviceID : {0}, userGoogleID : {1}", SystemInfo.deviceUniqueIdentifier, Social.localUser.id);
		
		UnifiedRequest.Instance.Options &= ~SagaRequest.Options.EncryptDataIfNotInUnityCloudBuild;

		UnifiedRequest.Instance.AppendRequest(RequestMode.Login);
		
		// The login request is keyed only by the current Google account ID.
		UnifiedRequest.Instance.AppendInputField(ALTEVEL.InputParam.UserGoogleID, Social.localUser.id);
		
		UnifiedRequest.Instance.Send(OnLoggedIn);
	}
	
	//

	void OnLoggedIn (DBOutput data)
	{
		Utils.printFormat(" --->>> UserPrefs FROM server : {0}", data.Login.deviceUserPrefs);
		
		bool hasGoogleId = UserPrefs.HasKey (UserPrefsKey.key_google_user_id);
		
		string gidStored = hasGoogleId ? UserPrefs.GetStringByKey(UserPrefsKey.key_google_user_id) : string.Empty;
		
		Utils.printFormat("UserPrefsKey.key_google_user_id : {0}, data.Login.IsNewPlayer : {1}, IsPlayerIdValid : {2}", hasGoogleId, data.Login.IsNewPlayer, PlayerInfo.sharedInstance.IsPlayerIdValid);
		
		// Enters this branch when no Google ID is stored or it differs from the signed-in account;
		// a matching ID goes straight to the map.
		if (!hasGoogleId || !gidStored.Equals(Social.localUser.id))
		{
			if (PlayerInfo.sharedInstance.IsPlayerIdValid)
			{
				// When the local player differs from the one bound on the server, the user chooses
				// between keeping the local player and taking the server's.
				if (!PlayerInfo.sharedInstance.playerId.ToString().Equals(data.Login.playerID))
				{
					LoadingScreen.Instance.Hide(LoadingScreen.Mode.None, LoadingScreen.TransitionMode.None);
					
					LoginGIDBoundOtherPopup.self.Show((bool continueCurrentGID) => {
						
						if (continueCurrentGID)
						{
							LoadingScreen.Instance.Show(LoadingScreen.Mode.FullScreen, LoadingScreen.TransitionMode.Fade);
							
							// Keeping the local player signs out of Play Games before the delayed
							// map load.
							PlayGamesPlatform.Activate().SignOut();
							
							Invoke ("GoMap", 0.5f);
						}
						else
						{
							OverridePlayer(data.Login);
						}
					});
				}
				else
				{
					OverridePlayer(data.Login);
				}
			
			}
			else
			{
				OverridePlayer(data.Login);
			}
			
			
		}
		else
		{
			Invoke ("GoMap", 0.5f);
		}
	}
	
	//
	
	void OverridePlayer (LoginResponse loginResponse)
	{
		// Replaces the local identity and preferences with the server's and stores the current
		// Google ID, so a later login with the same account takes the direct map path.
		PlayerInfo.sharedInstance.userName = loginResponse.Name;
		PlayerInfo.sharedInstance.playerId = loginResponse.playerID;
		PlayerInfo.sharedInstance.userId = "uid";
		
		PlayerInfo.sharedInstance.Save ();
		
		UserPrefs.rewind(false);
		UserPrefs.DeserializeAndSave (loginResponse.deviceUserPrefs);
		
		UserPrefs.SetStringWithKey(UserPrefsKey.key_google_user_id, Social.localUser.id);
		
		Utils.print ("MapChapters After Server Data Deserialization : " + MapChaptersManager.Instance.Data);
			
		LoadingScreen.Instance.Hide(
			LoadingScreen.Mode.FullScreen,
			LoadingScreen.TransitionMode.Fade
		);
			
		// The handler removes itself when the popup hides, so it runs once per Show.
		LoginResultPopup.self.pop.OnDidHide += OnPopLoginResultDidHide;
			
		LoginResultPopup.self.Show(loginResponse.IsNewPlayer);
	}
	
	void OnPopLoginResultDidHide()
	{
		LoginResultPopup.self.pop.OnDidHide -= OnPopLoginResultDidHide;
		LoadingScreen.Instance.Show(LoadingScreen.Mode.FullScreen, LoadingScreen.TransitionMode.Fade);
		Invoke ("GoMap", 0.5f);
	}
	
	void BindPlayerToGoogleAccount ()
	{
		Utils.printFormat("BindPlayerToGoogleAccount , PlayerInfo.sharedInstance.IsPlayerIdValid : {0}, HasKey UserPrefsKey.key_google_user_id : {1}", PlayerInfo.sharedInstance.IsPlayerIdValid, UserPrefs.HasKey(UserPrefsKey.key_google_user_id));

		// Binding is sent only when a local player exists and no Google ID has been stored yet; it
		// syncs preferences in the same request, and either branch ends in Login.
		if (PlayerInfo.sharedInstance.IsPlayerIdValid && !UserPrefs.HasKey(UserPrefsKey.key_google_user_id))
		{
			UnifiedRequest.Instance.Options &= ~SagaRequest.Options.EncryptDataIfNotInUnityCloudBuild;

			UnifiedRequest.Instance.AppendRequest(RequestMode.BindPlayerToGoogleAccount, RequestMode.UserPrefsSync);
			
			UnifiedRequest.Instance.AppendInputField(InputParam.PlayerID, PlayerInfo.sharedInstance.playerId.ToString());
			UnifiedRequest.Instance.AppendInputField(InputParam.UserGoogleID, Social.localUser.id);
			
			UnifiedRequest.Instance.AppendInputField(InputParam.DeviceUserPrefs, UserPrefs.Serialize());
			
			UnifiedRequest.Instance.Send(OnBindPlayerToGoogleAccount);
		}
		else
		{
			Login();
		}
	}

	/// <summary>
	/// The bind response is not inspected; login follows whatever it contains.
	/// </summary>
	void OnBindPlayerToGoogleAccount (DBOutput data)
	{
		Login();
	}
	
	//
	
	void GoMap()
	{ 
		// Stamps the start of map loading in milliseconds.
		MapIScene.timeSinceStartLoadingMap = Utils.Miliseconds;
		
		Utils.print(" =========================>>>>>>> GoMap! UserPrefsKey.key_did_login_last : " + UserPrefs.HasKey(UserPrefsKey.key_did_login_last));
		
		// Player data is initialised before the scene switch.
		PlayerData.Init();

		Application.LoadLevel ("Map");
	}
}
