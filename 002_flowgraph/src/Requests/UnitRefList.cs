public class UnitRefList
{
	public UnitRefList() { }
}
