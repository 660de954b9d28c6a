// Stand-in for the Unity engine (UnityEngine.SocialPlatforms): the sign-in interfaces used by Social.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
	public interface IAchievement { }
}
