/*
 * Keeps one persistent instance that configures and activates the Google Play Games platform, and
 * handles sign-in and sign-out through Unity's Social API. Any later duplicate destroys itself in
 * Awake. isSignIn is set after a successful authentication and cleared on sign-out.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GooglePlaySerivceManager : MonoBehaviour
{
    public static GooglePlaySerivceManager Instance = null;
    private bool isSignIn;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Init();
            DontDestroyOnLoad(this);
        }
        else
        {   
            Destroy(gameObject);
        }
    }

    private void Init()
    {
        //Create client configuration
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        //Initialize and activate the platform
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    public void SignIn(System.Action<bool> onSuccess)
    {
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("SignIn " + success);
            if (success)
            {
                isSignIn = true;
            }
            // The callback receives the result whether sign-in succeeded or failed; a failure
            // leaves isSignIn unchanged.
            onSuccess?.Invoke(success);
        });
    }

    public bool IsSignIn()
    {
        return isSignIn;
    }

    public void SignOut()
    {
        isSignIn = false;
        PlayGamesPlatform.Instance.SignOut();

    }

    public ILocalUser GetUser()
    {
        return Social.localUser;
    }

}
