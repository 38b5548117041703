public class EncUpdatedStatusList
{
	public EncUpdatedStatusList() { }
}
