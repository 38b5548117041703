// Downloads the language data base (kept by SceneLogin, not started in this version).
public class LangDBDownloader
{
}
