using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using ALTEVEL;
using Saga.Common;
using Saga.Common.AI;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;
using com.shephertz.app42.paas.sdk.csharp.customcode;

namespace ALTEVEL
{
	public enum InputParam { Requests, PlayerID, UserGoogleID, QuestID, EncounterID, CraftItemID, EncountersStatus, NotifyBattleData, GiveUnit, SquadSlots, TempleUnits, TempleServices, SpentCoins, SpentGems, VaultPItems, VaultVItems, SellItems, BuyItems, BuyPackItems, PlayerEffects, TrainingData, BuyUnits, BreakItems, EquipedItems, UnequipedItems, LootItems, TargetPlayerID, PurchaseField1, PurchaseField2, PurchaseField3, PlayerName, PlayerPassword, PlayerMail, PlayerReset, LangInput, ChestKeyType, AddKeyBronze, AddKeySilver, AddKeyGold, AddKeyDiamond, ChapterID, DeviceUserPrefs, CountryCode, Offset, Max, DeviceID, Join, TournamentID, GoblinChestClaim, RewardingVideoParam }
}
