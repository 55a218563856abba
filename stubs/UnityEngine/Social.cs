// Stand-in for Unity's Social API: the local user of the social platform that activated itself.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Set by the platform's Activate (GooglePlayGames.PlayGamesPlatform).</summary>
        public static ILocalUser localUser { get; internal set; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        string id { get; }
        void Authenticate(Action<bool> callback);
    }
}
