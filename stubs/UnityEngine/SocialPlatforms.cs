// Stand-in for the Unity engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms.ILocalUser):
// a sign-in that never succeeds: not authenticated, empty id, Authenticate answers false; not Unity's code.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated
			{
				get { return false; }
			}

			public string id
			{
				get { return ""; }
			}

			public void Authenticate(Action<bool> callback)
			{
				callback?.Invoke(false);
			}
		}

		// A test may set a signed-in user of its own.
		public static ILocalUser localUser { get; set; } = new LocalUser();
	}
}
