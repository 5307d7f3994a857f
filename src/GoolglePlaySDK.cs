/*
 * Wraps Google Play Games sign-in, achievements and leaderboards behind one lazily created shared
 * instance. Init configures and activates the Play Games platform so that Unity's Social calls go
 * to it, and it runs before Authenticate. Both methods return early while the local user is signed
 * in or a sign-in is pending. Unlocking reports full progress and records the id locally.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.SavedGame;


public class GoolglePlaySDK{

    private bool mAuthenticating = false;
	static GoolglePlaySDK _instance=null;
	public bool Authenticated { get { return Social.localUser.authenticated; } }
	/// <summary>
	/// An id is marked true as soon as its unlock is reported, without waiting for the report's
	/// result.
	/// </summary>
	Dictionary<string,bool> mUnlockedAchievements = new  Dictionary<string,bool>();
	public static GoolglePlaySDK Instance() {
		if(_instance == null)
		{
			_instance=new GoolglePlaySDK();
		}
		return _instance;
	}
   
    void Start()
    {
    }
    //初始化
    public void Init()
    {
        // Authenticate if we're not already
        if (Authenticated || mAuthenticating)
        {
            Debug.Log("Ignoring repeated call to Authenticate().");
            return;
        }
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
           .Build();
        PlayGamesPlatform.DebugLogEnabled = true;

        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.Activate();
    }

    //验证
    public void Authenticate()
    {
        // Authenticate if we're not already
        if (Authenticated || mAuthenticating)
        {
            Debug.Log("Ignoring repeated call to Authenticate().");
            return;
        }
        // Set before the request and cleared in its callback, so repeat calls are ignored until
        // the result arrives, whether it is success or failure.
        mAuthenticating = true;
        Social.localUser.Authenticate((bool success) =>
        {
            mAuthenticating = false;
            if (success)
            {
                Debug.Log("Login successful!");
            }
            else
            {
                Debug.LogWarning("Failed to sign in with Google Play Games.");
            }
        });
    }

    //Sign Out(退出登录)
    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    //自定义UI展示成就
    public void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    //自己定义UI展示LeaderBoard
    public void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }
    public void UnlockAchievement(string AchievementId)
    {
        Social.ReportProgress(AchievementId, 100.0f, (bool success) => {
        });
        mUnlockedAchievements[AchievementId] = true;
    }


}
