public class AdventureDiscoveryInfo
{
	public AdventureDiscoveryInfo() { }
}
