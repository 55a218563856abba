// Stand-in for Google Play Games' PlayGamesPlatform: signs in a local player whose name and id come
// from the PLAY_GAMES_USER_NAME and PLAY_GAMES_USER_ID settings, or else the machine's user.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        private readonly LocalUser localUser = new LocalUser();

        /// <summary>
        /// The configuration is ignored here, unlike the plugin, which builds its client from it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        /// <summary>Makes Social.localUser this platform's player.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.localUser = Instance.localUser;
            return Instance;
        }

        public void SignOut()
        {
            localUser.userName = localUser.id = null;
        }

        private class LocalUser : ILocalUser
        {
            public string userName { get; set; }
            public string id { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                userName = Environment.GetEnvironmentVariable("PLAY_GAMES_USER_NAME") ?? Environment.UserName;
                id = Environment.GetEnvironmentVariable("PLAY_GAMES_USER_ID") ?? Environment.UserName;
                // Sign-in always succeeds here; the plugin can report failure.
                callback(true);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
