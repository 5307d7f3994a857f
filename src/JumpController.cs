/*
 * Runs the jump loop: holding the mouse button builds jump power and fills the score bar, and
 * releasing it pushes the player up, slides zhuZi left with iTween, and spawns a new zhuzi prefab
 * and an apple under zhuZi. Start must run first, because it finds every scene object and loads
 * the prefabs that Update and the coroutines use. Jumps are gated by
 * GlobalManager.GlobalCurrentGameState: a press counts only in StandNow, and a release leaves the
 * state at None until something else sets StandNow again. The scrolling layers are driven by
 * zhuZi's x position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JumpController : MonoBehaviour {
    //柱子
    public GameObject zhuZi;
    //柱子群
    public GameObject zhuzi;
    //柱子出生点
    public GameObject zhuZiPoint;
    //玩家
    public GameObject Player;
    //玩家帮手
    public GameObject PlayerPet;
    //苹果
    public GameObject Apple;
    //苹果出生点
    public GameObject AppleiPoint;
    //背景图
    public Renderer background;
    //水流
    public Renderer shuiLiu;
    //云
    public Renderer yun;
    //背景图运动速度
    private float backGroundScorellSpeed = 0.5f;
    //水流运动速度
    private float shuiLiuScorellSpeed = 0.1f;
    //云运动速度
    private float yunScorellSpeed = 0.03f;


    //跳的控制器
    private bool isTrigger;
    /// <summary>
    /// Jump power: grows by 5 each frame while held and is capped at 150, so the cap is reached
    /// after 30 frames.
    /// </summary>
    private int maxUp;
    public Animator PlayerPetDongHua;
    //成就
    private Achievement ACH = new Achievement();
    //材质球
    public Material[] materials1;
    //所有控制的变量
    private UIManager uiManager;

    void Start ()
    {
        uiManager = GameObject.Find("UI Root").GetComponentInChildren<UIManager>();

        Player = GameObject.Find("player");
        // Attaches the current role's object to the player at the player's position with unit
        // scale, so it follows the player.
        PlayerPet = Singleton<RoleManager>.Instance.getRoleObj(Singleton<UserData>.Instance.CurrentRoleId);
        PlayerPet.transform.parent = Player.transform;
        PlayerPet.transform.position = Player.transform.position;
        PlayerPet.transform.localScale = new Vector3(1, 1, 1);
        PlayerPetDongHua = PlayerPet.GetComponent<Animator>();

        zhuZi = GameObject.Find("zhuZi");
        background = GameObject.Find("Quad").GetComponent<MeshRenderer>();
        // The int overload of Random.Range excludes its upper bound, so materials1 needs at least
        // three entries (indices 0 to 2).
        background.material = materials1[Random.Range(0, 3)];
        yun = GameObject.Find("yun").GetComponent<MeshRenderer>();
        shuiLiu = GameObject.Find("shuiLiu").GetComponent<MeshRenderer>();

        Apple = Resources.Load("Prefabs/Apple") as GameObject;
        zhuzi = Resources.Load("Prefabs/zhuzi") as GameObject;

        zhuZiPoint = GameObject.Find("zhuZiPoint");
        AppleiPoint = GameObject.Find("AppleiPoint");
    }
	
	void Update ()
    {
        // Both achievement checks run every frame, using the stored best score and apple count.
        ACH.UnlockRankBasedAchievements(Singleton<UserData>.Instance.BestScore);
        ACH.UnlockAppleBasedAchievements(Singleton<UserData>.Instance.AppleCount);
        float x = zhuZi.transform.position.x;
        //背景移动
        background.material.mainTextureOffset = new Vector2(-x * backGroundScorellSpeed, 0);
        shuiLiu.material.mainTextureOffset = new Vector2(-x, 0);
        yun.material.mainTextureOffset = new Vector2(yunScorellSpeed * Time.time, 0);

        //按下鼠标
        if (Input.GetMouseButtonDown(0) && GlobalManager.GlobalCurrentGameState == PlayerState.StandNow)
        {
            // A new charge is accepted only while standing, and the bar restarts from empty.
            uiManager.score.fillAmount = 0;
            isTrigger = true;
            uiManager.TiShi.gameObject.SetActive(false);
        }
        //按下鼠标持续触发
        if (isTrigger)
        {
            maxUp += 5;
            // Grows by 0.02 per frame, so the bar fills after 50 frames, while power stops rising
            // at 30.
            uiManager.score.fillAmount += 0.02f;
            if (maxUp >= 150)
            {
                maxUp = 150;
            }
        }
        //按下后松开鼠标
        if (Input.GetMouseButtonUp(0) && isTrigger)
        {
            isTrigger = false;
            jump(maxUp);
            PlayerPetDongHua.SetBool("jump", true);
            GlobalManager.GlobalCurrentGameState = PlayerState.JumpNow;
            // The state was set on the line above, so this block always runs.
            if (GlobalManager.GlobalCurrentGameState == PlayerState.JumpNow)
            {
                AudioManager.PlayAudioEffect("Jump");
                Hashtable args = new Hashtable();
                args.Add("amount", new Vector3(-10, 0, 0));
                args.Add("speed", 0.8f);
                args.Add("easetype", iTween.EaseType.linear);
                // Moves zhuZi 10 units left at a linear pace; the landing collision pauses it
                // again.
                iTween.MoveAdd(zhuZi.gameObject, args);
                iTween.Resume(zhuZi);
                StartCoroutine(AddNewPillar());
                StartCoroutine(AddApple());
            }
            
            // Power resets for the next charge. The state drops to None, so presses are ignored
            // until a landing sets StandNow.
            maxUp = 0;
            GlobalManager.GlobalCurrentGameState = PlayerState.None;
        }
    }

    //添加随机苹果
    public IEnumerator AddApple()
    {
        // Waits 1 or 2 whole seconds, because the upper bound is excluded. The height is an
        // integer from 50 to 249.
        int waitRan = Random.Range(1, 3);
        int applePosition = Random.Range(50, 250);
        yield return new WaitForSeconds(waitRan);
        AppleiPoint.transform.localPosition = new Vector3(555, applePosition, 0);
        GameObject apple = Instantiate(Apple);
        apple.transform.parent = AppleiPoint.transform;
        apple.transform.localPosition = Vector3.zero;
        apple.transform.localScale = new Vector3(1, 1, 1);
        // Reparenting keeps the apple's world position, and after that it moves with zhuZi. The
        // code assumes the new apple is child 0 of AppleiPoint.
        AppleiPoint.transform.GetChild(0).transform.parent = zhuZi.transform;
    }
    //添加随机柱子
    public IEnumerator AddNewPillar()
    {
        float waitRan = Random.Range(0.05f, 0.1f);
        yield return new WaitForSeconds(waitRan);
        GameObject zhuzis = Instantiate(zhuzi);
        zhuzis.transform.parent = zhuZiPoint.transform;
        // The integer from 200 to 399 sets how far below zhuZiPoint the new object sits.
        float ran1 = Random.Range(200, 400);
        zhuzis.transform.localPosition = new Vector3(1, -ran1, 1);
        zhuzis.transform.localScale = new Vector3(1, 2, 1);

        // With values 0 to 14, values 0 to 4 give width 1.5 (5 in 15), values 5 to 12 give 1.25 (8
        // in 15), and values 13 to 14 give 1 (2 in 15).
        float wide = Random.Range(0, 15);
        if (wide <= 4)
        {
            zhuzis.transform.localScale = new Vector3(1.5f, 2, 1);
        }
        else if (wide > 4 && wide <= 12)
        {
            zhuzis.transform.localScale = new Vector3(1.25f, 2, 1);
        }
        else { zhuzis.transform.localScale = new Vector3(1, 2, 1); }
        // Hands the new object to zhuZi so it scrolls with it, assuming it is child 0 of
        // zhuZiPoint.
        zhuZiPoint.transform.GetChild(0).transform.parent = zhuZi.transform;
    }

    private void jump(int jumpPower)
    {
        // The force goes to the rigidbody on the player's first child, scaled directly by the
        // charged power of 0 to 150.
        Player.transform.GetChild(0).GetComponent<Rigidbody2D>().AddForce(Vector3.up * jumpPower);
    }
}
