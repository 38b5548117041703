using System;

public class DealPack : GemsPack
{
	public int daysPast { get; set; }
	public DateTime lastDatePick { get; set; }
	public bool own { get; set; }
	public long timeNext { get; set; }
	public long timeOnce { get; set; }
}
