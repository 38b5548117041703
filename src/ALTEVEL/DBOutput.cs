/*
 * Holds the reply payload that is read from JSON through JSONClassConverter. Each result property
 * is keyed by the request mode number as a string, so a reply to several modes can carry one
 * sub-object per mode. One flag uses the non-numeric key "repr". Some modes share a result type:
 * "3" and "102" both hold inventory results, and "28" and "34" both hold ID lists.
 */
using UnityEngine;
using System.ComponentModel;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Common;

namespace ALTEVEL{
	/// <summary>
	/// The converter maps JSON keys to properties through the Db attribute strings, so each
	/// property's key must match the mode number that produced it.
	/// </summary>
	[TypeConverter (typeof(JSONClassConverter<DBOutput>))]
	public class DBOutput : DbBase{
		/// <summary>
		/// Unlike DBInput, the constructor initializes nothing, so any result the converter does
		/// not set stays null and must be null-checked before use.
		/// </summary>
		public DBOutput() : base() {
		}
		
		/*
		 * 响应是否是回指的应答 
		 */
		[Db("repr")]
		public bool IsRepeatedRequest{ get; set; }

		//此处的类型 据java的类型	
		//来自 mode=1请求的数据
		[Db("1")]
		public RequestStatusBarInfo.RequestStatusBarInfoResult StatusBarInfo{ get; set; } 
		
		//来自 mode = 2请求的数据
		[Db("2")]
		public RequestMapInfo.RequestMapInfoResult MapInfo{ get; set; }
		
		//来自mode = 3请求的数据
		[Db("3")]
		public RequestPlayerInventory.PlayerInventoryResult Inventory{ get; set; }

		//来自mode = 4 请求的数据
		[Db("4")]
		public RequestPlayerParty.PlayerPartyResult Squad{ get; set; }

		//来自mode = 7的数据
		[Db("7")]
		public EnterQuestData EnterQuestInfo{ get; set; }

		//来自mode = 8的数据
		[Db("8")]
		public RequestExploreDungeonQuestConfirm.RequestExploreDungeonQuestConfirmResult Explore{ get; set; }

		//来自mode = 10的数据需要
		[Db("10")]
		public RequestNotifyBattleResult NotifyBattle{ get; set; }

		//来自mode = 11的数据需要
		[Db("11")]
		public RequestDungeonClaimRewards.Data ClaimedRewards{ get; set; }

		//来自mode = 15的数据需要
		[Db("15")]
		public RequestBlacksmithSchematics.Data BlacksmithSchemas{ get; set; }

		//来自mode = 16的数据需要
		[Db("16")]
		public RequestBlacksmithAddSchematicSlots.Data BlacksmithAddSlots{ get; set; }

		//来自mode = 17的数据需要
		[Db("17")]
		public RequestBlacksmithCraft.Data BlacksmithCraftItems{ get; set; }

		//来自mode = 20的数据需要
		[Db("20")]
		public RequestPlayerUnits.PlayerUnitsResult PlayerUnits{ get; set; }

		//来自mode = 22的数据需要
		[Db("22")]
		public RequestTempleItems.Data TempleItems{ get; set; }

		//来自mode = 24的数据需要
		[Db("24")]
		public RequestVaultItems.Data VaultItems{ get; set; }

		//来自mode = 25的数据需要
		[Db("25")]
		public RequestVaultAddSlots.Data VaultAddedSlots{ get; set; }

		//来自mode = 28的数据需要
		[Db("28")]
		public Shared_Unique_IDList BreakItem{ get; set; }

		//来自mode = 29的数据需要
		[Db("29")]
		public RequestShopItems.Data ShopItems{ get; set; }

		//来自mode = 31的数据需要
		[Db("31")]
		public RequestTrainingItems.Data TrainingItems{ get; set; }

		//来自mode = 33的数据需要
		[Db("33")]
		public RequestMercenaries.RequestMercenariesResult Mercenaries{ get; set; }

		//来自mode = 34的数据需要
		[Db("34")]
		public Shared_Unique_IDList SavedMercs{ get; set; }

		//来自mode = 38的数据需要
		[Db("38")]
		public RefillStaminaResponse RefillStamina{ get; set; }
		
		//来自mode = 39的数据需要
		[Db("39")]
		public RequestGemPacks.Data GemPacks{ get; set; }
		
		//来自mode = 40的数据需要
		[Db("40")]
		public RequestValidatePurchase.Data GemPackValidate{ get; set; }

		//mode = 42 
		[Db("42")]
		public LangOutput LanguageOutput{ get; set; }
		
		//来自mode = 43的数据需要
		[Db("43")]
		public RequestRegister.RegisterResult Register{ get; set; }

		//根据token 获得服务器信息
		[Db("44")]
		public ServerInfo ServerInfoResponse{ get; set; }
		
		//账户余额 
		[Db("45")]
		public string Balance{ get; set; }

		//复活  
		[Db("46")]
		public ReviveResponse Revive{ get; set; }	

		//竞技场复活  
		[Db("47")]
		public BattleReviveResponse BattleRevive{ get; set; }

		//钥匙奖励  
		[Db("48")]
		public ClaimKeyRewardsResponse KeyRewards{ get; set; }

		//抽奖奖励  
		[Db("49")]
		public LotteryItemsResponse LotteryItems{ get; set; }

		//抽奖开出的奖励  
		[Db("50")]
		public LotteryOpenChestResponse LotteryLootItems{ get; set; }

		//地图 章节  
		[Db("56")]
		public MapChaptersResponse MapChapters{ get; set; }

		//查询已经完成的任务章能 
		[Db("57")]
		public ChapterQuestsResponse ChapterQuests{ get; set; }

		//登陆游戏 
		[Db("58")]
		public LoginResponse Login{ get; set; }
		
		//领取升级奖励 
		[Db("62")]
		public ClaimLevelUpRewardsResponse LevelUpRewards{ get; set; }
		
		//DailyRewards 
		[Db("63")]
		public DailyRewardsResponse DailyRewards{ get; set; }
		
		//DailyRewardsClaim 
		[Db("64")]
		public DailyRewardsClaimResponse DailyRewardsClaimed{ get; set; }

		//rank
		[Db("65")]
		public RankingResponse RankedPlayers{ get; set; }

		//Tournament7 拿玩家的赛季和创建时间
		[Db("67")]
		public TournamentResponse Tournament{get;set;}

		//Tournament7 后台比赛玩家
		[Db("68")]
		public TournamentPlayerList TournamentPlayers{get;set;}

		//mode=70 stamina
		[Db("70")]
		public StaminaResponse Stamina{ get; set; }

		//mode=71 goblinchestcount 
		[Db("71")]
		public GoblinChestResponce GoblinChest{ get; set; }

		//mode=73 RewardingVideoCheckTimer 
		[Db("73")]
		public RewardingVideoItemList RewardingVideoTimers{ get; set; }	

        /// <summary>
        /// Keyed "74" like the other mode results, but typed as a single UnitInfo rather than a
        /// list.
        /// </summary>
        [Db("74")]
        public UnitInfo Unicorn { get; set; } 

		/// <summary>
		/// Uses the same result type as Inventory under "3", so a mode 102 reply is parsed exactly
		/// like an inventory reply.
		/// </summary>
		[Db("102")]
		public RequestPlayerInventory.PlayerInventoryResult TestCreateItem { get; set; }
	}
}
