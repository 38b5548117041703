/*
 * Names the input fields a request can carry. UnifiedRequest.AppendInputField stores a value under
 * one of them in its DBInput, and the Requests field receives each appended mode's number as text.
 */
namespace ALTEVEL
{
	public enum InputParam { Requests, PlayerID, UserGoogleID, QuestID, EncounterID, CraftItemID, EncountersStatus, NotifyBattleData, GiveUnit, SquadSlots, TempleUnits, TempleServices, SpentCoins, SpentGems, VaultPItems, VaultVItems, SellItems, BuyItems, BuyPackItems, PlayerEffects, TrainingData, BuyUnits, BreakItems, EquipedItems, UnequipedItems, LootItems, TargetPlayerID, PurchaseField1, PurchaseField2, PurchaseField3, PlayerName, PlayerPassword, PlayerMail, PlayerReset, LangInput, ChestKeyType, AddKeyBronze, AddKeySilver, AddKeyGold, AddKeyDiamond, ChapterID, DeviceUserPrefs, CountryCode, Offset, Max, DeviceID, Join, TournamentID, GoblinChestClaim, RewardingVideoParam }
}
