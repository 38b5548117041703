using UnityEngine;
using TMPro;
using ALTEVEL;

// The bar at the top of a chamber: the player's level, a loading mark while the chamber gets its data, and the back button.
public class AETopMenu : MonoBehaviour
{
	public static AETopMenu self;

	// Called by the back button instead of going back to the last level, when a chamber sets it.
	public static voidEmpty OnLeaveSceneDelegated;

	public TextMeshPro lb_level;
	public GameObject loading;
	public tk2dUIItem bt_back;

	public TopMenuInfo Info = new TopMenuInfo();

	void Awake()
	{
		self = this;
		bt_back.OnClick += LeaveScene;
	}

	void OnDestroy()
	{
		self = null;
	}

	// onData gets the chamber's data and calls the finalize it is given once it is shown.
	public void RequestData(System.Action<System.Action> onData)
	{
		loading.SetActive(true);
		// Loading stays shown until onData calls the finalize; if it never does, the mark stays
		// on.
		onData(delegate
		{
			loading.SetActive(false);
			// The level is read from Info at finalize time, so onData fills Info first.
			lb_level.text = Info.level.ToString();
		});
	}

	private void LeaveScene()
	{
		// A set delegate replaces going back; it is static, so it stays set until some code clears
		// it.
		if (OnLeaveSceneDelegated != null)
		{
			OnLeaveSceneDelegated();
		}
		else
		{
			Utils.LoadLastLevel();
		}
	}
}
