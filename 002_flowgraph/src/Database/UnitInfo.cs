using Saga.Common;

public class UnitInfo
{
	public string Skin { get; set; }
	public Tier Tier { get; set; }
	public string UnitID { get; set; }
}
