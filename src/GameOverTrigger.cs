/*
 * Ends the round when an object tagged Player collides with this object. It plays the splash
 * sound, pauses the iTween motion on zhuZi, and passes the stored best score and apple count to
 * the achievement unlocks. Then it shows the game-over UI and sets the global state to GameOver.
 * Start must first find the objects named zhuZi and UI Root.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
/// <summary>
/// 游戏结束触发器
/// </summary>
public class GameOverTrigger : MonoBehaviour {
    Achievement ACH=new Achievement();
    GameObject zhuZi;
    UIManager uiManager;
    void Start () {
        zhuZi = GameObject.Find("zhuZi");
        uiManager = GameObject.Find("UI Root").GetComponentInChildren<UIManager>();
	}
	
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D col)
    { 
        if(col.gameObject.tag=="Player")
        {
            AudioManager.PlayWaterSplash("WaterSplash");
            iTween.Pause(zhuZi, true);
            ACH.UnlockRankBasedAchievements(Singleton<UserData>.Instance.BestScore);
            ACH.UnlockAppleBasedAchievements(Singleton<UserData>.Instance.AppleCount);
            uiManager.GameOver();
            GlobalManager.GlobalCurrentGameState = PlayerState.GameOver;
        }
       
    }
    
}
