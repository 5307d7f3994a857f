/*
 * Handles landings: when an object tagged Player touches this collider, it ends the jump by
 * setting StandNow, pausing zhuZi's tween, clearing the jump animation and refilling the bar. It
 * reads JumpController from UI Root for the pet's animator, so that component must exist there
 * before any collision.
 */
using UnityEngine;



public class MoveTrigger : MonoBehaviour
{
    //柱子
    private GameObject zhuZi;
    //柱子群
    private GameObject zhuzi;
    //柱子出生点
    private GameObject zhuZiPoint;
    //玩家
    private GameObject Player;
    //玩家帮手
    private GameObject PlayerPet;
    //所有控制的变量
    private UIManager uiManager;
    //跳的控制器
    private JumpController jumpcontroller;
    //成就
    private Achievement ACH = new Achievement();
    void Start ()
    {
        uiManager = GameObject.Find("UI Root").GetComponentInChildren<UIManager>();
        jumpcontroller = GameObject.Find("UI Root").GetComponent<JumpController>();
        zhuZi = GameObject.Find("zhuZi");
        zhuzi = Resources.Load("Prefabs/zhuzi") as GameObject;
        zhuZiPoint = GameObject.Find("zhuZiPoint");

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag=="Player")
        {
            GlobalManager.GlobalCurrentGameState = PlayerState.StandNow;
            ACH.UnlockRankBasedAchievements(Singleton<UserData>.Instance.BestScore);
            iTween.Pause(zhuZi.gameObject, true);
            jumpcontroller.PlayerPetDongHua.SetBool("jump", false);
            AudioManager.PlayAudioEffect("StepOnGrass");
            uiManager.score.fillAmount = 1;
            
        }
        float x = gameObject.GetComponent<Collider2D>().bounds.size.x;
        float r = col.gameObject.GetComponent<Collider2D>().bounds.size.x;
        float xiaozhuzi = col.gameObject.transform.position.x;
        float xzhubody = gameObject.transform.position.x;
        
        // This runs for every collision, not only the Player tag. A hit counts when the horizontal
        // distance between the centres is at most the other collider's width divided by 1.1; for a
        // width of 1.1, that is a distance of 1 or less.
        if (Mathf.Abs(xiaozhuzi - xzhubody) <= r/ 1.1f)
        {
            // The other object must have a Rigidbody2D, or this throws.
            col.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            addScore(1);
        }
    }
    public void addScore(int scoreNumber)
    {
        GlobalManager.GloCurrentScore += scoreNumber;
        // The score label is the first child of the score bar.
        uiManager.score.transform.GetChild(0).GetComponent<UILabel>().text = GlobalManager.GloCurrentScore.ToString();
    }
}
