// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): a sign-in that is never signed in; not Google's code.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		// True once SignOut was called (for the host to read).
		public bool SignedOut { get; private set; }

		public static PlayGamesPlatform Activate()
		{
			return instance;
		}

		public void SignOut()
		{
			SignedOut = true;
		}
	}
}
