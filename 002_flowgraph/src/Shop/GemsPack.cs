public class GemsPack
{
	public float Cost { get; set; }
	public float CostAnalitics { get; set; }
	public string Currency { get; set; }
	public int GemsCount { get; set; }
	public string SKU { get; set; }
}
