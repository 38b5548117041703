public class MercenaryInfo : UnitInfo
{
	public string Name { get; set; }
	public string catchPhraseId { get; set; }
	public int unitPrice { get; set; }
	public int unitPriceMax { get; set; }
}
