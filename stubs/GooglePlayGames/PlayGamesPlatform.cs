// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): a sign-in that is never signed in; not Google's code.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			return instance;
		}

		public void SignOut()
		{
		}
	}
}
