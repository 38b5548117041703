public class LangDBDownloader
{
	public LangDBDownloader() { }
}
