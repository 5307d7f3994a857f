/*
 * Drives the game's menu, shop, ranking and game-over screens, which are all built from NGUI
 * widgets and switched on and off with SetActive. Start finds every widget by name under this
 * object or under the purchase panel, applies localized fonts and text, and hides the menu when
 * the scene was reloaded for a new run. Button handlers each play the click sound and then toggle
 * a fixed set of widgets. Purchases are sent through AnySDKCallBack, which reports back through
 * OnBuySucceed or OnPurchaseFail. Several handlers set GlobalManager and UserData state before
 * reloading the scene, and Start reads that state on the next load.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// The MonoBehaviour for the UI root. Most public widget fields are overwritten in Start by name
/// lookups, so values assigned in the Inspector for them are replaced at runtime.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recent instance. Other code can reach this object through it only
    /// after Start has run.
    /// </summary>
    public static UIManager instance;
    public UITexture LOGO;
    public UITexture RoleViewDiBan;
    public UITexture GouMaiChengGongDiBan;
    public UITexture RoleGouMaiChengGongDiBan;
    public UITexture PaiHangDiBan;
    public UITexture GameOverDiBan;
    public UITexture TiShi;
    public UIButton bu_StartGame;
    public UIButton bu_StartGameAgain;
    public UIButton Bu_zhuJieMian;
    public UIButton Bu_roleZhanShi;
    public UIButton Bu_fenXiang;
    public UIButton Bu_roleFanHui;
    public UIButton Bu_paiHang;
    public UIButton roleStartGame;
    public UIButton Bu_addApple;
    public UIButton RoleAppleGouMai;
    public UIButton RoleGouMai;
    public UIButton Bu_GouMaiAppleExit;
    public UIButton Bu_BuyApple_168;
    public UIButton Bu_BuyApple_288;
    public UIButton Bu_BuyApple_428;
    public UIButton Bu_GouMaiChengGongExit;
    public UIButton RoleGouMaiChengGongExit;
    public UIButton Butt_PaiHangExit;
    public UIButton Bu_InputFirldSave;
    public UIButton Bu_achievement;
    public UIToggle Toggle_yinXiao;
    public UISprite score;
    public UISprite ZheBan;
    public UISprite GouMaiChengGongZheBan;
    public UISprite RoleGouMaiChengGongZheBan;
    public UISprite PaiHangZheBan;
    public UISprite Lable_InputField;
    public UILabel RoleName;
    public UILabel RoleJieShao;
    public UILabel appleNum;
    public Transform Player;
    public GameObject Label_mingCi;
    public GameObject Label_mingCiNiCheng;
    public GameObject Label_mingCiFenShu;
    public GameObject Label_dangQianPaiMing;

    /// <summary>
    /// Holds the role selection list. It is hidden while a role purchase result is shown and shown
    /// again when that result is closed.
    /// </summary>
    private UIScrollView RoleView;
    /// <summary>
    /// Holds the apple shop. Its widgets are found under this panel rather than under this object.
    /// </summary>
    private UIPanel Panel_GouMai;
    //测试game over score
    public int Score;
    /// <summary>
    /// Score is filled by GameOver from the on-screen score label.
    /// </summary>
    public int BestScore;


    private NetworkManager netManager;

    public Texture T1;

    private Facebook.Unity.Example.FaceBookSDK faceBookSDK;

    /// <summary>
    /// Created with the component and used both every frame in Update and by the Achievement button
    /// handler.
    /// </summary>
    private Achievement ACH = new Achievement();

    // Use this for initialization
    void Start()
    {
        // Assigned first so that code run later this frame can already reach the manager through
        // instance.
        instance = this;
        // Transform.Find returns null when there is no child with this name, and the later widget
        // lookups would then throw when they dereference it. Every name used here must match the
        // scene hierarchy.
        Player = this.gameObject.transform.Find("player");

        // Both components must be on an object named "Main". FenXiang and the ranking calls use
        // the cached references.
        faceBookSDK = GameObject.Find("Main").GetComponent<Facebook.Unity.Example.FaceBookSDK>();

        netManager = GameObject.Find("Main").GetComponent<NetworkManager>();

        Label_mingCi = this.gameObject.transform.Find("Label_mingCi").gameObject;
        Label_mingCiNiCheng = this.gameObject.transform.Find("Label_mingCiNiCheng").gameObject;
        Label_mingCiFenShu = this.gameObject.transform.Find("Label_mingCiFenShu").gameObject;
        Label_dangQianPaiMing = this.gameObject.transform.Find("Label_dangQianPaiMing").gameObject;

        //购买的UIPanel初始化
        Panel_GouMai = GameObject.Find("UI Root").transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<UIPanel>();
        RoleView = this.gameObject.transform.Find("RoleView").GetComponent<UIScrollView>();
        //LOGO初始化
        LOGO = this.gameObject.transform.Find("LOGO").GetComponent<UITexture>();
        RoleViewDiBan = this.gameObject.transform.Find("RoleViewDiBan").GetComponent<UITexture>();


        PaiHangDiBan = this.gameObject.transform.Find("PaiHangDiBan").GetComponent<UITexture>();
        // The first child label of PaiHangDiBan is the ranking title. It gets the localized font
        // and the "ranking" string once at startup.
        PaiHangDiBan.transform.GetChild(0).GetComponent<UILabel>().trueTypeFont = LanguageManager.Instance.getFont();
        PaiHangDiBan.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("ranking");

        RoleGouMaiChengGongDiBan = this.gameObject.transform.Find("RoleGouMaiChengGongDiBan").GetComponent<UITexture>();

        // FindChild searches only the direct children of the purchase panel, so the success
        // widgets and shop buttons must sit directly under it.
        GouMaiChengGongDiBan = Panel_GouMai.gameObject.transform.FindChild("GouMaiChengGongDiBan").GetComponent<UITexture>();
        GouMaiChengGongDiBan.transform.GetChild(0).GetComponent<UILabel>().trueTypeFont = LanguageManager.Instance.getFont();

        //游戏结束时的UI界面
        GameOverDiBan = this.gameObject.transform.Find("GameOverDiBan").GetComponent<UITexture>();
        //提示UI初始化
        TiShi = this.gameObject.transform.Find("TiShi").GetComponent<UITexture>();

        // The tip text is localized here. Whether the tip is shown is decided at the end of Start.
        TiShi.transform.GetChild(0).GetComponent<UILabel>().trueTypeFont = LanguageManager.Instance.getFont();
        TiShi.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("TiShi");


        //ZheBanUI初始化
        //重试ZheBan
        ZheBan = this.gameObject.transform.Find("ZheBan").GetComponent<UISprite>();
        //声音Toggle初始化
        Toggle_yinXiao = this.gameObject.transform.Find("Toggle_yinXiao").GetComponent<UIToggle>();
        //bu_StartGame初始化
        bu_StartGame = this.gameObject.transform.Find("StartGame").GetComponent<UIButton>();
        //bu_StartGameAgain初始化
        bu_StartGameAgain = this.gameObject.transform.Find("StartGameAgain").GetComponent<UIButton>();
        //返回主界面按钮初始化
        Bu_zhuJieMian = this.gameObject.transform.Find("Button_zhuJieMian").GetComponent<UIButton>();
        //角色展示按钮初始化
        Bu_roleZhanShi = this.gameObject.transform.Find("Button_roleZhanShi").GetComponent<UIButton>();
        //分享按钮初始化
        Bu_fenXiang = this.gameObject.transform.Find("Button_fenXiang").GetComponent<UIButton>();
        //角色展示返回按钮初始化
        Bu_roleFanHui = this.gameObject.transform.Find("Button_roleFanHui").GetComponent<UIButton>();
        //排行榜按钮初始化
        Bu_paiHang = this.gameObject.transform.Find("Button_paiHang").GetComponent<UIButton>();
        //退出排行按钮初始化
        Butt_PaiHangExit = this.gameObject.transform.Find("Button_PaiHangExit").GetComponent<UIButton>();
        //角色选择界面开始游戏初始化
        roleStartGame = this.gameObject.transform.Find("RoleStartGame").GetComponent<UIButton>();
        //添加苹果按钮初始化
        Bu_addApple = this.gameObject.transform.Find("Button_addApple").GetComponent<UIButton>();
        //角色选择界面点击苹果购买初始化
        RoleAppleGouMai = this.gameObject.transform.Find("RoleAppleGouMai").GetComponent<UIButton>();
        //角色选择界面点击RMB购买初始化
        RoleGouMai = this.gameObject.transform.Find("RoleGouMai").GetComponent<UIButton>();
        //角色选择界面退出成功购买UI初始化
        RoleGouMaiChengGongExit = this.gameObject.transform.Find("RoleGouMaiChengGongExit").GetComponent<UIButton>();
        //苹果购买UI退出按钮初始化
        Bu_GouMaiAppleExit = Panel_GouMai.gameObject.transform.FindChild("Button_GouMaiAppleExit").GetComponent<UIButton>();
        //168苹果小按钮初始化
        Bu_BuyApple_168 = Panel_GouMai.gameObject.transform.FindChild("Button_BuyApple_168").GetComponent<UIButton>();
        //288苹果小按钮初始化
        Bu_BuyApple_288 = Panel_GouMai.gameObject.transform.FindChild("Button_BuyApple_288").GetComponent<UIButton>();
        //428苹果小按钮初始化
        Bu_BuyApple_428 = Panel_GouMai.gameObject.transform.FindChild("Button_BuyApple_428").GetComponent<UIButton>();
        //退出成功购买UI初始化
        Bu_GouMaiChengGongExit = Panel_GouMai.gameObject.transform.FindChild("Button_GouMaiChengGongExit").GetComponent<UIButton>();
        //排行榜确认
        Bu_InputFirldSave = this.gameObject.transform.Find("Button_InputFirldSave").GetComponent<UIButton>();
        //成就按钮初始化
        Bu_achievement = this.gameObject.transform.Find("Btn_achievement").GetComponent<UIButton>();
        //score初始化
        score = this.gameObject.transform.Find("Score").GetComponent<UISprite>();
        //排行榜背景初始化
        PaiHangZheBan = this.gameObject.transform.Find("PaiHangZheBan").GetComponent<UISprite>();
        //角色选择界面背景购买成功ZhiBan初始化
        RoleGouMaiChengGongZheBan = this.gameObject.transform.Find("RoleGouMaiChengGongZheBan").GetComponent<UISprite>();
        //成功购买背景初始化
        GouMaiChengGongZheBan = Panel_GouMai.gameObject.transform.FindChild("GouMaiChengGongZheBan").GetComponent<UISprite>();
        //Lable_InputField
        Lable_InputField = this.gameObject.transform.Find("Lable_InputField").GetComponent<UISprite>();
        //Label初始化
        RoleName = this.gameObject.transform.Find("RoleName").GetComponent<UILabel>();


        RoleName.trueTypeFont = LanguageManager.Instance.getFont();

        RoleJieShao = this.gameObject.transform.Find("RoleJieShao").GetComponent<UILabel>();

        RoleJieShao.trueTypeFont = LanguageManager.Instance.getFont();

        appleNum = this.gameObject.transform.Find("appleNum").GetComponent<UILabel>();
        // The apple counter shows the stored count at load. Later changes are written back to this
        // label by each handler that changes AppleCount.
        appleNum.text = UserData.Instance.AppleCount.ToString();

        // StartGame and StartGameAgain set restartGame and then reload the scene. On that reload
        // the whole main menu is hidden and the player state is set to StandNow, so play begins
        // without the menu.
        if (GlobalManager.GlobalStartGame == StartState.restartGame)
        {
            LOGO.gameObject.SetActive(false);
            bu_StartGame.gameObject.SetActive(false);
            bu_StartGameAgain.gameObject.SetActive(false);
            Bu_zhuJieMian.gameObject.SetActive(false);
            Bu_roleZhanShi.gameObject.SetActive(false);
            Bu_fenXiang.gameObject.SetActive(false);
            Bu_roleFanHui.gameObject.SetActive(false);
            Bu_paiHang.gameObject.SetActive(false);
            roleStartGame.gameObject.SetActive(false);
            Bu_addApple.gameObject.SetActive(false);
            Toggle_yinXiao.gameObject.SetActive(false);
            ZheBan.gameObject.SetActive(false);
            Bu_achievement.gameObject.SetActive(false);
            GlobalManager.GlobalCurrentGameState = PlayerState.StandNow;
        }
        // TiShi is set to true by StartGame and to false by StartGameAgain. After a first start
        // the tip is shown, and after a retry it is hidden.
        if (UserData.Instance.TiShi)
        {
            TiShi.gameObject.SetActive(true);
        }
        else
        {
            TiShi.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs every frame. The achievement unlock checks are passed the current best score and apple
    /// count each frame, not only when they change.
    /// </summary>
    void Update()
    {
        ACH.UnlockRankBasedAchievements(UserData.Instance.BestScore);
        ACH.UnlockAppleBasedAchievements(UserData.Instance.AppleCount);
    }

    //主界面方法开始
    public void MainJieMian()
    {

        AudioManager.PlayAudioEffect("Button");
        //重试还原
        bu_StartGame.gameObject.SetActive(true);
        Toggle_yinXiao.gameObject.SetActive(true);
        Bu_fenXiang.gameObject.SetActive(true);
        Bu_addApple.gameObject.SetActive(true);
        LOGO.gameObject.SetActive(true);
        score.gameObject.SetActive(true);
        bu_StartGameAgain.gameObject.SetActive(false);
        Bu_zhuJieMian.gameObject.SetActive(false);
        Bu_paiHang.gameObject.SetActive(false);
        GameOverDiBan.gameObject.SetActive(false);
    }

    //分享
    public void FenXiang()
    {
        AudioManager.PlayAudioEffect("Button");
        faceBookSDK.Share();
    }

    //排行榜处理
    public delegate void eventGetRanking(System.Collections.ArrayList rankingList);

    /// <summary>
    /// Fills the ranking board. A null list hides the rank rows and the player's own rank. An empty
    /// list leaves the board as it is. Entry 0 is shown as the current player's rank. Each later
    /// entry i fills child i-1 of the nickname and score columns. For example, a list of three
    /// entries sets the rank from entry 0, then fills rows 0 and 1 from entries 1 and 2.
    /// </summary>
    private void handleRanking(System.Collections.ArrayList rankingList)
    {
        if (rankingList == null)
        {
            Label_mingCi.gameObject.SetActive(false);
            Label_dangQianPaiMing.gameObject.SetActive(false);
        }
        else
        {
            if (rankingList.Count < 1)
                return;
            // The cast to UserInfo throws if the list holds any other type.
            UserInfo first = (UserInfo)rankingList[0];
            Label_dangQianPaiMing.transform.GetChild(0).GetComponent<UILabel>().text = first.Ranking.ToString();
            for (int i = 1; i < rankingList.Count; i++)
            {
                UserInfo one = (UserInfo)rankingList[i];
                Label_mingCiNiCheng.transform.GetChild(i - 1).GetComponent<UILabel>().text = one.NickName;
                Label_mingCiFenShu.transform.GetChild(i - 1).GetComponent<UILabel>().text = one.BestScore.ToString();
            }
        }
    }

    //排行榜排行榜排行榜排行榜排行榜排行榜
    public void PaiHang()
    {
        AudioManager.PlayAudioEffect("Button");
        PaiHangZheBan.gameObject.SetActive(true);
        PaiHangDiBan.gameObject.SetActive(true);
        Butt_PaiHangExit.gameObject.SetActive(true);
        Label_mingCiFenShu.gameObject.SetActive(true);
        Label_mingCiNiCheng.gameObject.SetActive(true);
        Label_dangQianPaiMing.gameObject.SetActive(true);

        // A null NickName is not equal to string.Empty, so it falls through to the else-if branch
        // and fetches the ranking without asking for a name.
        if (UserData.Instance.NickName == string.Empty)
        {
            Label_mingCi.gameObject.SetActive(false);
            Lable_InputField.gameObject.SetActive(true);
            Lable_InputField.transform.GetChild(0).GetComponent<UILabel>().trueTypeFont = LanguageManager.Instance.getFont();
            Lable_InputField.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("Input_nickname");
            Bu_InputFirldSave.gameObject.SetActive(true);
        }
        else if (UserData.Instance.NickName != string.Empty)
        {
            Label_mingCi.gameObject.SetActive(true);
            // handleRanking is passed as the callback, so the board is filled only when
            // NetworkManager invokes it.
            netManager.getRankingList(handleRanking);
        }
    }

    //排行榜排行榜排行榜排行榜排行榜排行榜
    public void OnClickInputFirldSave()
    {
        AudioManager.PlayAudioEffect("Button");
        Lable_InputField.gameObject.SetActive(false);
        Bu_InputFirldSave.gameObject.SetActive(false);
        Label_mingCi.gameObject.SetActive(true);
        UserData.Instance.NickName = Lable_InputField.transform.GetChild(0).GetComponent<UILabel>().text;
        netManager.getRankingList(handleRanking);
    }

    /// <summary>
    /// Hides every ranking widget, including the nickname input, so the next PaiHang starts from a
    /// closed state.
    /// </summary>
    public void PaiHangExit()
    {
        AudioManager.PlayAudioEffect("Button");
        PaiHangZheBan.gameObject.SetActive(false);
        PaiHangDiBan.gameObject.SetActive(false);
        Butt_PaiHangExit.gameObject.SetActive(false);
        Label_mingCi.gameObject.SetActive(false);
        Label_mingCiFenShu.gameObject.SetActive(false);
        Label_mingCiNiCheng.gameObject.SetActive(false);
        Label_dangQianPaiMing.gameObject.SetActive(false);
        Lable_InputField.gameObject.SetActive(false);
        Bu_InputFirldSave.gameObject.SetActive(false);
        // Clears the first eight rows of both columns so the next fetch does not show old names or
        // scores. Each column needs at least eight children, or GetChild throws.
        for (int i = 0; i < 8; i++)
        {
            Label_mingCiNiCheng.transform.GetChild(i).GetComponent<UILabel>().text = String.Empty;
            Label_mingCiFenShu.transform.GetChild(i).GetComponent<UILabel>().text = String.Empty;
        }
    }

    //声音处理
    public void YinXiao()
    {
        AudioManager.PlayAudioEffect("Button");
        AudioManager.StopBgMusic();
        AudioManager.StopAudioEffect();
    }

    //主界面购买苹果按钮处理
    public void GouMaiApple()
    {
        AudioManager.PlayAudioEffect("Button");

        UILabel appleText168Lable = Bu_BuyApple_168.transform.GetChild(0).GetComponent<UILabel>();
        UILabel priceText168Lable = Bu_BuyApple_168.transform.GetChild(1).GetComponent<UILabel>();
        UILabel appleText288Lable = Bu_BuyApple_288.transform.GetChild(0).GetComponent<UILabel>();
        UILabel priceText288Lable = Bu_BuyApple_288.transform.GetChild(1).GetComponent<UILabel>();
        UILabel appleText428Lable = Bu_BuyApple_428.transform.GetChild(0).GetComponent<UILabel>();
        UILabel priceText428Lable = Bu_BuyApple_428.transform.GetChild(1).GetComponent<UILabel>();

        appleText168Lable.trueTypeFont = LanguageManager.Instance.getFont();
        appleText168Lable.text = LanguageManager.Instance.getValue("Shop_1_Apple");
        priceText168Lable.trueTypeFont = LanguageManager.Instance.getFont();
        priceText168Lable.text = LanguageManager.Instance.getValue("BuyPrice1");

        appleText288Lable.trueTypeFont = LanguageManager.Instance.getFont();
        appleText288Lable.text = LanguageManager.Instance.getValue("Shop_2_Apple");
        priceText288Lable.trueTypeFont = LanguageManager.Instance.getFont();
        priceText288Lable.text = LanguageManager.Instance.getValue("BuyPrice2");

        appleText428Lable.trueTypeFont = LanguageManager.Instance.getFont();
        appleText428Lable.text = LanguageManager.Instance.getValue("Shop_3_Apple");
        priceText428Lable.trueTypeFont = LanguageManager.Instance.getFont();
        priceText428Lable.text = LanguageManager.Instance.getValue("BuyPrice3");
        Panel_GouMai.gameObject.SetActive(true);
    }

    /// <summary>
    /// Asks PurchaseManager for apple item 1 and hands it to AnySDKCallBack.Purchase. The outcome
    /// arrives later through OnBuySucceed or OnPurchaseFail. The two log lines dereference sp, so a
    /// null item throws here.
    /// </summary>
    public void GouMaiApple168()
    {
        AudioManager.PlayAudioEffect("Button");
        ShopItemProp sp = PurchaseManager.Instance.getPurchaseItem(1, PurchaseItemType.Apple);
        Debug.Log("sp is " + sp);
        Debug.Log("itemType is " + sp.ItemType);
        AnySDKCallBack.Purchase(sp);
    }

    /// <summary>
    /// Same flow as GouMaiApple168, with apple item 2.
    /// </summary>
    public void GouMaiApple288()
    {
        AudioManager.PlayAudioEffect("Button");
        ShopItemProp sp = PurchaseManager.Instance.getPurchaseItem(2, PurchaseItemType.Apple);
        AnySDKCallBack.Purchase(sp);
    }

    /// <summary>
    /// Same flow as GouMaiApple168, with apple item 3.
    /// </summary>
    public void GouMaiApple428()
    {
        AudioManager.PlayAudioEffect("Button");
        ShopItemProp sp = PurchaseManager.Instance.getPurchaseItem(3, PurchaseItemType.Apple);
        AnySDKCallBack.Purchase(sp);
    }
    //主界面购买苹果按钮处理

    //角色选择界面购买角色按钮处理
    public void GouMaiRole()
    {
        AudioManager.PlayAudioEffect("Button");
        RoleProp role = RoleManager.Instance.getRole(GlobalManager.GloSelectedRoleId);
        ShopItemProp sp = PurchaseManager.Instance.getPurchaseItem(role.Id, PurchaseItemType.Role);
        AnySDKCallBack.Purchase(sp);
    }
    //角色选择界面购买角色按钮处理

    //角色选择界面退出成功购买UI
    public void Role_GouMaiChengGongExit()
    {
        AudioManager.PlayAudioEffect("Button");
        RoleGouMaiChengGongZheBan.gameObject.SetActive(false);
        RoleGouMaiChengGongDiBan.gameObject.SetActive(false);
        RoleGouMaiChengGongExit.gameObject.SetActive(false);
        RoleView.gameObject.SetActive(true);
    }
    //角色选择界面退出成功购买UI

    //add购买的苹果数、提供可选择人物、购买成功的UI初始化
    public void OnBuySucceed(ShopItemProp sp)
    {
        // Any ItemType other than Apple or Role changes nothing and shows no panel.
        if (sp.ItemType == PurchaseItemType.Apple)
        {
            if (sp.Id == 1)
            {
                UserData.Instance.AppleCount += 168;
                appleNum.text = UserData.Instance.AppleCount.ToString();
                //add Buy Shop_Apple_1 success count
                Dictionary<string, object> map = new Dictionary<string, object>();
                map.Add("购买168苹果", "购买168苹果");
                TalkingDataSDK.OnEvent("购买168苹果", map);
            }
            else if (sp.Id == 2)
            {
                UserData.Instance.AppleCount += 288;
                appleNum.text = UserData.Instance.AppleCount.ToString();
                //add Buy Shop_Apple_2 success count
                Dictionary<string, object> map = new Dictionary<string, object>();
                map.Add("购买288苹果", "购买288苹果");
                TalkingDataSDK.OnEvent("购买288苹果", map);
            }
            else
            {
                UserData.Instance.AppleCount += 428;
                appleNum.text = UserData.Instance.AppleCount.ToString();
                //add Buy Shop_Apple_3 success count
                Dictionary<string, object> map = new Dictionary<string, object>();
                map.Add("购买428苹果", "购买428苹果");
                TalkingDataSDK.OnEvent("购买428苹果", map);
            }
            GouMaiChengGongZheBan.gameObject.SetActive(true);
            GouMaiChengGongDiBan.gameObject.SetActive(true);
            Bu_GouMaiChengGongExit.gameObject.SetActive(true);
            GouMaiChengGongDiBan.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("BuySucceed");
        }
        else if (sp.ItemType == PurchaseItemType.Role)
        {
            // A role id other than 4 or 5 unlocks nothing and logs no event, but still shows the
            // success panel.
            if (sp.Id == 4)
            {
                UserData.Instance.AddUnlockedRoleIds(4);
                //add Buy role success count
                Dictionary<string, object> map = new Dictionary<string, object>();
                map.Add("购买角色成功", "购买角色成功");
                TalkingDataSDK.OnEvent("购买角色成功", map);
            }
            else if (sp.Id == 5)
            {
                UserData.Instance.AddUnlockedRoleIds(5);
                 Dictionary<string, object> map = new Dictionary<string, object>();
                 map.Add("购买角色成功", "购买角色成功");
                 TalkingDataSDK.OnEvent("购买角色成功", map);
            }
            // The role list is hidden while the result is shown. Role_GouMaiChengGongExit brings
            // it back.
            RoleGouMaiChengGongZheBan.gameObject.SetActive(true);
            RoleGouMaiChengGongDiBan.gameObject.SetActive(true);
            RoleGouMaiChengGongExit.gameObject.SetActive(true);
            RoleView.gameObject.SetActive(false);
            RoleGouMaiChengGongDiBan.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("BuySucceed");
        }
    }
    //add购买的苹果数、提供可选择人物、购买成功的UI初始化

    public void OnPurchaseFail(ShopItemProp sp)
    {
        if (sp.ItemType == PurchaseItemType.Apple)
        {
            GouMaiChengGongZheBan.gameObject.SetActive(true);
            GouMaiChengGongDiBan.gameObject.SetActive(true);
            // Sets mainTexture to T1. No code here sets this texture back, so a later success
            // shown on the same panel keeps T1.
            this.GouMaiChengGongDiBan.mainTexture = T1;
            Bu_GouMaiChengGongExit.gameObject.SetActive(true);
            GouMaiChengGongDiBan.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("BuyFailure");
            //add Buy Apple fail count
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("苹果购买失败", "苹果购买失败");
            TalkingDataSDK.OnEvent("苹果购买失败", map);
        }
        else if (sp.ItemType == PurchaseItemType.Role)
        {
            RoleGouMaiChengGongZheBan.gameObject.SetActive(true);
            RoleGouMaiChengGongDiBan.gameObject.SetActive(true);
            this.RoleGouMaiChengGongDiBan.mainTexture = T1;
            RoleGouMaiChengGongExit.gameObject.SetActive(true);
            RoleView.gameObject.SetActive(false);
            RoleGouMaiChengGongDiBan.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.getValue("BuyFailure");
            //add Buy role fail count
            Dictionary<string, object> map = new Dictionary<string, object>();
                map.Add("角色购买失败", "角色购买失败");
                TalkingDataSDK.OnEvent("角色购买失败", map);
        }
    }

    //关闭主界面苹果购买UI
    public void GouMaiAppleExit()
    {
        AudioManager.PlayAudioEffect("Button");
        Panel_GouMai.gameObject.SetActive(false);
    }
    //关闭主界面苹果购买UI

    //关闭主界面成功购买UI
    public void GouMaiChengGongExit()
    {
        AudioManager.PlayAudioEffect("Button");
        GouMaiChengGongZheBan.gameObject.SetActive(false);
        GouMaiChengGongDiBan.gameObject.SetActive(false);
        Bu_GouMaiChengGongExit.gameObject.SetActive(false);
    }
    //关闭主界面成功购买UI

    //角色展示
    public void RoleShow()
    {
        AudioManager.PlayAudioEffect("Button");
        RoleViewDiBan.gameObject.SetActive(true);
        RoleView.gameObject.SetActive(true);
        Bu_roleFanHui.gameObject.SetActive(true);
        RoleName.gameObject.SetActive(true);
        RoleJieShao.gameObject.SetActive(true);
        Bu_addApple.gameObject.SetActive(true);
        Bu_achievement.gameObject.SetActive(false);
        score.gameObject.SetActive(false);
    }

    //角色展示退出
    public void RoleShowExit()
    {
        AudioManager.PlayAudioEffect("Button");
        Bu_achievement.gameObject.SetActive(true);
        RoleViewDiBan.gameObject.SetActive(false);
        RoleView.gameObject.SetActive(false);
        Bu_roleFanHui.gameObject.SetActive(false);
        RoleName.gameObject.SetActive(false);
        RoleJieShao.gameObject.SetActive(false);
        roleStartGame.gameObject.SetActive(false);
        RoleAppleGouMai.gameObject.SetActive(false);
        RoleGouMai.gameObject.SetActive(false);
        Bu_addApple.gameObject.SetActive(true);
    }

    //角色选择界面点击苹果购买初始化
    public void AppleGouMaiRole()
    {
        AudioManager.PlayAudioEffect("Button");
        RoleProp role = RoleManager.Instance.getRole(GlobalManager.GloSelectedRoleId);
        if (UserData.Instance.AppleCount < role.Price)
        {
            this.GouMaiApple();
        }
        else if (UserData.Instance.AppleCount >= role.Price)
        {
            // Price is cast to int here and when it is reported. Any fraction is dropped when it
            // is subtracted, while the comparison above uses the price before the cast.
            UserData.Instance.AppleCount -= (int)role.Price;
            appleNum.text = UserData.Instance.AppleCount.ToString();
            AnySDKCallBack.OnAnalyticsAppleConsume("apple", (int)role.Price);

            //显示成功购买Panel
            RoleGouMaiChengGongZheBan.gameObject.SetActive(true);
            // Unlike OnBuySucceed, this success path does not set the localized "BuySucceed" text,
            // so the label keeps whatever text it last held.
            RoleGouMaiChengGongDiBan.gameObject.SetActive(true);
            RoleGouMaiChengGongExit.gameObject.SetActive(true);
            RoleView.gameObject.SetActive(false);
            UserData.Instance.AddUnlockedRoleIds(GlobalManager.GloSelectedRoleId);
        }
    }

    /// <summary>
    /// Opens the achievements UI through the Achievement instance created with this component.
    /// </summary>
    public void Achievement()
    {
        ACH.ShowAchievementsUI();
    }

    //开始游戏处理
    public void StartGame()
    {
        AudioManager.PlayAudioEffect("Button");
        TiShi.gameObject.SetActive(true);
        LOGO.gameObject.SetActive(false);
        ZheBan.gameObject.SetActive(false);
        bu_StartGame.gameObject.SetActive(false);
        Bu_roleZhanShi.gameObject.SetActive(false);
        Bu_fenXiang.gameObject.SetActive(false);
        Bu_paiHang.gameObject.SetActive(false);
        Toggle_yinXiao.gameObject.SetActive(false);
        Bu_zhuJieMian.gameObject.SetActive(false);
        Bu_addApple.gameObject.SetActive(false);
        Bu_achievement.gameObject.SetActive(false);
        bu_StartGameAgain.gameObject.SetActive(false);
        Bu_roleFanHui.gameObject.SetActive(false);
        roleStartGame.gameObject.SetActive(false);
        RoleAppleGouMai.gameObject.SetActive(false);
        RoleGouMai.gameObject.SetActive(false);
        roleStartGame.gameObject.SetActive(false);
        RoleView.gameObject.SetActive(false);
        RoleViewDiBan.gameObject.SetActive(false);
        RoleName.gameObject.SetActive(false);
        RoleJieShao.gameObject.SetActive(false);
        GlobalManager.GlobalCurrentGameState = PlayerState.StandNow;
        GlobalManager.GlobalStartGame = StartState.restartGame;
        GlobalManager.GloCurrentScore = 0;
        if (!UserData.Instance.TiShi)
        {
            UserData.Instance.TiShi = true;
        }
        // Reloading the scene destroys this object. Only the state kept in GlobalManager and
        // UserData reaches the new scene.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Saves the selected role as the current role before StartGame reloads the scene, so the new
    /// scene starts with that role stored in UserData.
    /// </summary>
    public void RoleStartGame()
    {
        AudioManager.PlayAudioEffect("Button");
        UserData.Instance.CurrentRoleId = GlobalManager.GloSelectedRoleId;
        this.StartGame();
    }

    //再次开始游戏
    public void StartGameAgain()
    {
        AudioManager.PlayAudioEffect("Button");

        GlobalManager.GlobalStartGame = StartState.restartGame;
        GlobalManager.GloCurrentScore = 0;
        if (UserData.Instance.TiShi)
        {
            UserData.Instance.TiShi = false;
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    //游戏结束
    public void GameOver()
    {
        // Sets fillAmount to 1 before the score sprite is hidden a few lines below.
        score.fillAmount = 1;
        Bu_achievement.gameObject.SetActive(true);
        Bu_zhuJieMian.gameObject.SetActive(true);
        Bu_roleZhanShi.gameObject.SetActive(true);
        Bu_paiHang.gameObject.SetActive(true);
        bu_StartGameAgain.gameObject.SetActive(true);
        ZheBan.gameObject.SetActive(true);
        Bu_addApple.gameObject.SetActive(true);
        GameOverDiBan.gameObject.SetActive(true);
        Bu_fenXiang.gameObject.SetActive(false);
        Toggle_yinXiao.gameObject.SetActive(false);
        bu_StartGame.gameObject.SetActive(false);
        score.gameObject.SetActive(false);
        // FindChild looks only at direct children of GameOverDiBan, so these five labels must sit
        // directly under it.
        UILabel GameOverTiShi = GameOverDiBan.transform.FindChild("GameOverTiShi").GetComponent<UILabel>();
        UILabel GameOverScoreTiShi = GameOverDiBan.transform.FindChild("GameOverScoreTiShi").GetComponent<UILabel>();
        UILabel GameOverBestScoreTiShi = GameOverDiBan.transform.FindChild("GameOverBestScoreTiShi").GetComponent<UILabel>();
        UILabel GameOverScore = GameOverDiBan.transform.FindChild("GameOverScore").GetComponent<UILabel>();
        UILabel GameOverBestScore = GameOverDiBan.transform.FindChild("GameOverBestScore").GetComponent<UILabel>();
        // Int32.Parse throws FormatException if the label text is empty or not an integer, and the
        // rest of the game-over setup is then skipped.
        Score = Int32.Parse(score.transform.GetChild(0).GetComponent<UILabel>().text);
        if(Score > UserData.Instance.BestScore)
        {
            UserData.Instance.BestScore = Score;
        }
        GameOverTiShi.trueTypeFont = LanguageManager.Instance.getFont();
        GameOverTiShi.text = LanguageManager.Instance.getValue("GameOverTiShi");
        GameOverScoreTiShi.trueTypeFont = LanguageManager.Instance.getFont();
        GameOverScoreTiShi.text = LanguageManager.Instance.getValue("Score");
        GameOverBestScoreTiShi.trueTypeFont = LanguageManager.Instance.getFont();
        GameOverBestScoreTiShi.text = LanguageManager.Instance.getValue("BestScore");
        GameOverScore.text = Score.ToString();
        GameOverBestScore.text = UserData.Instance.BestScore.ToString();

    }

}
