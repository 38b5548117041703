/*
 * Holds the client-side request payload that is converted to JSON through JSONClassConverter, with
 * each property written under the short key named in its Db attribute. The constructor gives each
 * instance a fresh GUID id, empty lists and client metadata. Callers then fill fields through the
 * InputParam indexer, which routes each key to one property and appends request modes to the modes
 * list. ModesAsString renders the accumulated modes as enum names for display.
 */
using UnityEngine;
using System;
using System.ComponentModel;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;
using Saga.Common;

namespace ALTEVEL{
	/// <summary>
	/// Registers the JSON converter for this type; the strings in the Db attributes below are the
	/// JSON keys used for each property.
	/// </summary>
	[TypeConverter (typeof(JSONClassConverter<DBInput>))]
	public class DBInput : DbBase{
		/// <summary>
		/// Each instance gets a new GUID id, so two inputs never share one. Lists start empty
		/// rather than null; properties not set here keep their defaults (battleData null, numbers
		/// 0, booleans false).
		/// </summary>
		public DBInput() : base(){
			id = Guid.NewGuid().ToString();
			modes = new IntList();
			player_id = null;
			quest_id = null;
			craft_id = null;
			qInfo = new EncUpdatedStatusList();
			squadSlots = new UnitRefList();
			templeUnits = new NotifyBattleUnitDataList();
			
			playerItems = new ItemIDCountList();
			vaultItems = new ItemIDCountList();
			sellItems = new ItemIDCountList();
			
			shopItems = new ItemIDCountList();
			shopPackItems = new ItemIDCountList();
			playerEffects = new PersistentActionList();
			trainingData = new TrainingOutDataList();
			buyUnits = new ItemIDCountList();
			
			breakItems =new ItemIDCountList();
			equipedItems = new InventoryToogleEquipedItemsList();
			unequipedItems = new InventoryToogleEquipedItemsList();
			
			lootItems = new InventoryItemInfoList();
			
			p_name =  null;
			p_pass =  null;
			p_mail =  null;
			p_reset = false;
			
			// Build version, debug flag, platform and device id are captured at construction time;
			// device_id can later be replaced through InputParam.DeviceID.
			version = PlayerInfo.sharedInstance.BuildVersion;
			debug = Debug.isDebugBuild;
			os = Application.platform.ToString();
			device_id = SystemInfo.deviceUniqueIdentifier;
		}
		
		/// <summary>
		/// In effect write-only: the getter returns null for every key. Keys that have no case in
		/// the switch are ignored without error.
		/// </summary>
		public object this[InputParam key]{
			get{
				return null;
			}
			set{
				switch(key){
				// Appends rather than replaces: setting "2" and then "3" leaves modes as [2, 3].
				// The value must be a numeric string, since int.Parse throws on null or on
				// non-numeric text.
				case InputParam.Requests : 
					modes.Add (new Int(int.Parse(value as string))); 
					break;
				// Keys converted with "as" store null when the value has another type, and this
				// replaces even the empty lists created by the constructor.
				case InputParam.PlayerID : player_id =  value as string; break;
				case InputParam.UserGoogleID : google_user_id =  value as string; break;
				case InputParam.QuestID: quest_id = value as string; break;
				case InputParam.EncounterID: encounter_id = value as string; break;
				case InputParam.CraftItemID: craft_id = value as string; break;
				case InputParam.EncountersStatus: qInfo = value as EncUpdatedStatusList; break;
				case InputParam.NotifyBattleData: battleData = value as NotifyBattleData; break;
				// Keys converted by direct cast throw InvalidCastException for null or for another
				// boxed type; for example, a boxed long passed for an int key throws.
				case InputParam.GiveUnit: giveUnit = (bool)value; break;
				case InputParam.SquadSlots: squadSlots = value as UnitRefList; break;
				case InputParam.TempleUnits: templeUnits = value as NotifyBattleUnitDataList; break;
				case InputParam.TempleServices: templeServices = value as string; break;
				case InputParam.SpentCoins: spentCoins = (int)value; break;
				case InputParam.SpentGems: spentGems = (int)value; break;
				case InputParam.VaultPItems: playerItems = value as ItemIDCountList; break;
				case InputParam.VaultVItems: vaultItems = value as ItemIDCountList; break;
				case InputParam.SellItems: sellItems = value as ItemIDCountList; break;
				case InputParam.BuyItems: shopItems = value as ItemIDCountList; break;
				case InputParam.BuyPackItems: shopPackItems = value as ItemIDCountList; break;
				case InputParam.PlayerEffects: playerEffects = value as PersistentActionList; break;
				case InputParam.TrainingData: trainingData = value as TrainingOutDataList; break;
				case InputParam.BuyUnits: buyUnits = value as ItemIDCountList; break;
				case InputParam.BreakItems: breakItems = value as ItemIDCountList; break;
				case InputParam.EquipedItems: equipedItems = value as InventoryToogleEquipedItemsList; break;
				case InputParam.UnequipedItems: unequipedItems = value as InventoryToogleEquipedItemsList; break;
				case InputParam.LootItems: lootItems = value as InventoryItemInfoList; break;
				case InputParam.TargetPlayerID: target_player_id = value as string; break;
				case InputParam.PurchaseField1: purchase_f0 = value as string; break;
				case InputParam.PurchaseField2: purchase_f1 = value as string; break;
                case InputParam.PurchaseField3: purchase_f2 = value as string; break;

				case InputParam.PlayerName: p_name = value as string; break;
				case InputParam.PlayerPassword: p_pass = value as string; break;
				case InputParam.PlayerMail: p_mail = value as string; break;
				case InputParam.PlayerReset: p_reset = (bool)value; break;
				case InputParam.LangInput: langIn = value as LangInput; break;
				case InputParam.ChestKeyType: chestKeyType = (int)value; break;
				case InputParam.AddKeyBronze:  addKeyBronze = (int)value; break;
				case InputParam.AddKeySilver:  addKeySilver = (int)value; break;
				case InputParam.AddKeyGold:  addKeyGold = (int)value; break;
				case InputParam.AddKeyDiamond: addKeyDiamond = (int)value; break;
				// Unlike the other string keys, this one uses a direct cast, so a non-string value
				// throws instead of storing null.
				case InputParam.ChapterID: chapterID = (string)value; break;
				case InputParam.DeviceUserPrefs: deviceUserPrefs = value as string; break;
				case InputParam.CountryCode: countryCode = value as string; break;
				case InputParam.Offset: offset = (int)value; break;
				case InputParam.Max: max = (int)value; break;
				case InputParam.DeviceID: device_id = value as string; break;
				case InputParam.Join:  join = (bool)value; break;
				case InputParam.TournamentID: tournamentID = value as string; break;
				case InputParam.GoblinChestClaim:  goblinChestClaim = (bool)value; break;
				case InputParam.RewardingVideoParam: rewardingVideoParam = (int)value; break;
				}
			}
		}
		
		/*********/
		/* Modos */
		/*********/
		[Db ("mode")]
		public IntList modes{ get; set; }
		
		/******/
		/* DB */
		/******/
		[Db ("id")]
		public string id  { get; set; }
		
		/// <summary>
		/// The Db keys are short codes (for example "pid", "did", "qid") and must match the names
		/// the receiving side expects, because renaming a key changes the JSON.
		/// </summary>
		[Db ("ver")]
		public string version { get; set; }
		
		[Db ("debug")]
		public bool debug { get; set; }
		
		[Db ("os")]
		public string os { get; set; }
		
		[Db ("pid")]
		public string player_id { get; set; }
		
		/// <summary>
		/// Set by the constructor from SystemInfo.deviceUniqueIdentifier unless overwritten through
		/// the indexer.
		/// </summary>
		[Db("did")]
		public string device_id { get; set; }
		
		[Db ("ugid")]
		public string google_user_id { get; set; }
		
		[Db ("qid")]
		public string quest_id { get; set; }
		[Db ("dqid")]
		public string encounter_id { get; set; }
		[Db ("ciid")]
		public string craft_id { get; set; }

		/// <summary>
		/// Sent under the key "qInfo"; it starts as an empty list and is set through
		/// InputParam.EncountersStatus.
		/// </summary>
		[Db ("qInfo")]
		public EncUpdatedStatusList qInfo { get; set; }
		[Db ("notifyBattle")]
		public NotifyBattleData battleData { get; set; }

		[Db ("uslots")]
		public UnitRefList squadSlots { get; set; }

		[Db ("tunits")]
		public NotifyBattleUnitDataList templeUnits {get; set;}

		[Db ("tserv")]
		public string templeServices {get; set;}
		
		[Db ("giveUnit")]
		public bool giveUnit{ get; set; }
		
		[Db ("spentCoins")]
		public int spentCoins{ get; set; }
		[Db ("spentGems")]
		public int spentGems{ get; set; }
		[Db ("pitems")]
		public ItemIDCountList playerItems{ get; set; }
		[Db ("vitems")]
		public ItemIDCountList vaultItems{ get; set; }
		[Db ("sitems")]
		public ItemIDCountList sellItems{ get; set; }
		
		[Db ("bitems")]
		public ItemIDCountList shopItems{ get; set; }
		
		[Db ("bpitems")]
		public ItemIDCountList shopPackItems{ get; set; }
		
		[Db ("plpal")]
		public PersistentActionList playerEffects{ get; set; }
		
		[Db ("tdata")]
		public TrainingOutDataList trainingData{ get; set; }
		
		[Db ("bunits")]
		public ItemIDCountList buyUnits{ get; set; }
		
		[Db ("breakItems")]
		public ItemIDCountList breakItems{ get; set; }
		
		[Db ("equipedItems")]
		public InventoryToogleEquipedItemsList equipedItems{ get; set; }
		
		[Db ("unequipedItems")]
		public InventoryToogleEquipedItemsList unequipedItems{ get; set; }
		
		[Db ("lootItems")]
		public InventoryItemInfoList lootItems{ get; set; }
		
		[Db("tpid")]
		public string target_player_id{get;set;}

		[Db("pname")] public string p_name{get;set;}
		[Db("ppass")] public string p_pass{get;set;}
		[Db("pmail")] public string p_mail{get;set;}
		[Db("preset")] public bool p_reset{get;set;}
		/// <summary>
		/// Filled from PurchaseField1 to PurchaseField3, so the key index is one lower than the
		/// enum name (PurchaseField1 goes to "pf0").
		/// </summary>
		[Db ("pf0")] public string purchase_f0{get;set;}
		[Db ("pf1")] public string purchase_f1{get;set;}
        [Db ("pf2")] public string purchase_f2{ get; set; }
		[Db ("llu")] public LangInput langIn{get;set;}

		/// <summary>
		/// The chest key values are ints that stay 0 unless set through their InputParam keys.
		/// </summary>
		[Db ("ckt")] public int chestKeyType{get;set;}
		[Db ("keyb")] public int addKeyBronze{get;set;}
		[Db ("keys")] public int addKeySilver{get;set;}
		[Db ("keyg")] public int addKeyGold{get;set;}
		[Db ("keyc")] public int addKeyDiamond{get;set;}
		[Db ("chpid")] public string chapterID{get;set;}

		[Db ("dup")] public string deviceUserPrefs{get;set;}
		[Db ("ccode")] public string countryCode{get;set;}
		[Db ("offset")] public int offset{get;set;}
		[Db ("max")] public int max{get;set;}

		[Db ("tourj")] public bool join{get;set;}
		[Db ("trid")] public string tournamentID{get;set;}

		[Db ("gcdo")] public bool goblinChestClaim{get;set;}

		[Db ("rvp")] public int rewardingVideoParam{ get; set;}

		/// <summary>
		/// Casts each stored int to RequestMode and appends its name, with " , " between items
		/// only. For example, [2, 3] gives the two enum names joined as "A , B", and an empty list
		/// gives "". A number with no matching enum member is printed as digits.
		/// </summary>
		public string ModesAsString{
			get{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				for (int i = 0; i < modes.Count; i++) {
					sb.Append((RequestMode)modes[i].val);
					if (i <  modes.Count - 1) {
						sb.Append(" , ");
				}
			}
			return sb.ToString();
		}}
	}
}
