public enum PlayerControlType:int
{
    Death=0,//死亡
    Health=1,//血量
    Left=2,//向左的冲击力
    Right=3,//向右的冲击力
    Up=4,//向上的冲击力
    Down=5,//向下的冲击力
    MaxSpeed=6,//最大移动速度
    AccSpeed=7,//移动加速度
    Gravity=8,//重力
    Jump=9,//跳起操作
    Attack=10,//攻击
    ChangeScale=11,
    ChangeMap=12,//切换地图
    MoveDirection=13//玩家输入的方向
}
public enum ChangeMapType:int
{
    Small=0,//缩小地图
    Big=1//放大地图
}

public enum MapUnitMoveType:int
{
    Point=0,//左->右->左 正点间运动
    Line=1,//上->下->上 线性往返运动
    Circular=2,//绕点进行圆周运动
    Diagonal=3,//斜线运动 无回头斜线 只有起点和终点
    Side=4,//四边运动  无回头 需设置四个点 左上 左下 右下 右上
}
public enum MapUnitType:int
{
    None=-1,//无设置
    SpecialEffects=1000,//特殊效果类型
    Prefab=2001,//预设
    LeftBuzzsaw=2002,//左飞锯
    BearTrap=2003,//捕兽夹
    Thorn=2004,//钉子
    RoundSaw=2005,//圆锯
    Trigger=2006,//触发器
    TrapPad=2007,//陷阱板
	ChickenBomb=2008,//鸡炸弹
    BigPit=2009,//大坑
    Wolf=2010,//狼
    Polar=2011,//极地
    FireBox=2012,//火箱子
    Spelunker=2013,//阳光边
    Needle=2014,//三角形
    FloatingThorn=2015,//带移动三角区的钉子
    DartPlate=2016,//喷针
    FireArmy=2017,//火喷头
    DynamiteStone=2018,//炸药石
    ButterySaw=2019,//电锯
    DiePad=2020,//死亡板
    Laser=2021,//激光
    MonuteFireWheel=2022,//爆炸火轮 反弹型
    MonuteFireWall=2023,//爆炸火轮 跟随型
    FireBall = 2024,//火球
    HiddenSquare=2025,//隐藏方块
    BombWheels=2026,//炸弹轮
    MachineGunArmy=2027,//机关炮
    NinjaArrow=2028,//方向针
    FlyingSaw=2029,//小飞锯
    SheepSaw=2030,//绵羊
    BereBlock=2031,//熊格子
    DarkSwitch=2032,//暗开关
    FlyingPlate=2033,//飞行板
    MiningMachine=2034,//采矿机
    Pig=2035,//小猪                      
    Bubble=2036,//泡泡阵列
    PlaneCandles=2037,//蜡烛
    SpaceStation=2038,//空间站
    Gear=2039,//齿轮
    Mammal=2040,//哺乳动物
    Club=2041,//俱乐部
    RandomBullet=2042,//机关炮

    Platam=2085,//平台
}
/// <summary>
/// Values run 0 to 28 in order, then leftItems_point is 100 and the next three are 101 to 103.
/// Inserting above leftItems_point shifts every later value below 100.
/// </summary>
public enum itemEffect {
    DamageX2,
    leftItems_1_1,//改变自身运动 重力不影响
    leftItems_1_2,//施加强冲力
    leftItems_1_3,//施加持续性的力(可增加速度)
    leftItems_2_1,//全面屏障
    leftItems_2_2,//左屏障
    leftItems_2_3,//下屏障
    leftItems_2_4,//右屏障
    leftItems_2_5,//上屏障
    leftItems_3_1,//瞬移
    leftItems_3_2,//左瞬移
    leftItems_3_3,//下瞬移
    leftItems_3_4,//右瞬移
    leftItems_3_5,//上瞬移
    leftItems_4_1,//无敌
    leftItems_4_2,//回复体力
    leftItems_4_3,
    leftItems_5_3,
    leftItems_speed_1_1,//自身增速冲力
    leftItems_speed_1_2,//自身增减速
    leftItems_speed_1_3,//自身增 减加速度
    leftItems_speed_1_4,//自身增 减 重力
    leftItems_speed_2_1,//攻击物体增 减速度
    leftItems_speed_2_2,//增加加速度 不超速度上限
    leftItems_scale_5_1,//自身增 减缩放
    leftItems_item_6_1,//自身获得道具
    leftItems_clear_7,//清除所有道具与瞬移点
    leftItems_hp_8_1,//体力
    leftItems_jump_9,//跳跃次数
    leftItems_point = 100,//跳跃点
    leftItems_destory,//撞击物体后 自毁
    leftItems_point_forward,//瞬向前移动
    leftItems_point_after,//瞬向后移动
}
public enum itemTag:int
{
    itemTag_Item = 2260001,
    itemTag_Hide = 2260002
}
public static class itemTime
{
    public const float itemTime_4s=4.0f;
    public const float itemTime_5s = 5.0f;
    public const float itemTime_8s = 8.0f;
    public const float itemTime_30s=30.0f;
    /// <summary>
    /// 330 seconds is 5.5 minutes.
    /// </summary>
    public const float itemTime_init=330.0f;
    public const float itemTime_passround = 45.0f;//单局 持续时间
    
}

public enum MonsterState
{
    MonsterState_Appear,//从屏幕外进入屏幕中
    MonsterState_Exist,//存在
    MonsterState_Leave//移动到屏幕外 后删除
}

public enum MonsterMoveType
{
    MonsterMoveType_Line,//直线
    MonsterMoveType_Parabola,//抛物线
    MonsterMoveType_Roller,//荡秋千
    MonsterMoveType_Friction,//杆子
    MonsterMoveType_Utinary,//圆周运动
    MonsterMoveType_UtinaryXOrY,//左右或上下周期运动
    MonsterMoveType_UtinaryProcuder,//自动触发的周期
}
 

#region 排行相关
public enum PlayerStatus//玩家所处位置
{
    Normal,
    Last,
    Down,
    Up
}
#endregion

/// <summary>
/// Red entries are 0 to 3 and blue entries are 4 to 7. The blue variant is the red one plus 4, for
/// example RedMine 1 becomes BlueMine 5.
/// </summary>
public enum TexturePositionInAtlas//纹理在大图中的位置
{
    RedFont = 0,
    RedMine = 1,
    RedNor = 2,
    RedOther = 3,
    BlueFont = 4,
    BlueMine = 5,
    BlueNor = 6,
    BlueOther = 7,
}
public enum TexturePositionAdvancedInAtlas//纹理在大图中的位置
{
    Frame01 = 0,
    Frame02 = 1,
    Frame03 = 2,
    Frame04 = 3,
    Frame05 = 4,
    Frame06 = 5,
    FrameMine = 6,
    FrameMineNoraml = 7

}

/// <summary>
/// Stored in GlobalManager.GlobalCurrentGameState, whose default is Normal (0).
/// </summary>
public enum PlayerState
{
    Normal,//正常状态
    Move,//正在移动
    ShowLasts,//显示失去的信息
    GaimadaskRemind,//盖马达斯的提醒
    GameOver,//游戏结束
    AdCancleOrFocuse,//广告暂停还是继续
    ShopBuyYesorNot,//购商店买物品使用真钱时的弹框
    GaimadaskBuyHackYesorNot,//购买作弊
    GaimadaskBuyHackItemYesorNot,//购买作弊物品
    Shop,//商店
    ShopBuyFinish,//商店购买结束
    ShopBuyReal,//完成商店的购买 给实物
    GongxijiesuoYesorNot,//恭喜 角色解锁
    GameFinished,//打完BOSS返回游戏
    MenuChanged, //主菜单改变
    CollectBubbles, //需要收集泡泡
    NoAR,//没有AR
    Login,//登录对话框
    QARCode,//是否弹出二维码
    StandNow,//站立
    JumpNow,//正在跳
    None,//跳起之后
}

public enum sandMachinekState//沙漏的状态
{
    Flip,//正在驻扎
    static0,//移动阶段
    Dead,//死亡
}
public enum BossONOff//开关状态
{
    Open,//开
    Close,//关
}
public enum BossOnOffMoveStage//收缩过程中的动画阶段
{
    MoveStage1,//初始状态
    MoveStage2,//红色更宽色块变小  放缩状态
    MoveStage3,//红色色块变小 凹槽生成
    MoveStage4,//凸块生成
    MoveStage5,//水平两端展开呈现状态
    MoveStage6,//水平合拢
    MoveStage7,//垂直两端展开呈现状态
    MoveStage8,//垂直合拢
    MoveStage9,//水平两端展开呈现状态
    MoveStage10,//斜两端展开呈现状态
    MoveStage11,//再合拢
    MoveStage12,//变大 凸块消失
    MoveStage13,
    MoveStage14,//凹槽消失
    MoveStage15//红色色块变大
}
/// <summary>
/// Values start at 1, not 0.
/// </summary>
public enum AchevementId
{
    ACH_100 = 1,//Wood
    ACH_500 = 2,//Stone
    ACH_1000 = 3,//Iron
    ACH_2000 = 4,//Gold
    ACH_3000 = 5,//Diamonds
    ACH_4000 = 6,//Black Diamonds
    ACH_MINE_50 = 7,
    ACH_MINE_100 = 8,
    ACH_MINE_200 = 9,
    ACH_MINE_300 = 10,
    ACH_MINE_500 = 11,
    ACH_MINE_800 = 12,
}
/// <summary>
/// Ints from AppleData are cast straight into this enum, so moving a member changes which item a
/// stored number means. PIT_MAX is 25 and Role is 26.
/// </summary>
public enum PurchaseItemType
{//新增修改要按照遍历顺序来 十分重要
    PIT_NONE = -1,
    PIT_WING = 0,
    PIT_POTION,
    PIT_GOLD,
    PIT_APPLE,
    PIT_VIP,
    PIT_RANDOM,
    PIT_KEY,
    PIT_COUPON,
    PIT_MONTHLY,
    PIT_EXLUSIVE,
    PIT_OPEN_RANDOM_BULLET,//开启获取随机道具权限 list
    PIT_OPEN_INCREASE_BULLET_OID,//开启获取同一种道具 list
    PIT_OPEN_INCREASE_BULLET_OIT,//开启获取同一种类型道具 list
    PIT_OPEN_INCREASE_USABLE_B,//开启获取100个道具 list
    PIT_OPEN_UP_SPEED_FAST,//开启获取向上速度max list
    PIT_OPEN_UP_SPEED_SLOW,//开启获取向上速度min list
    PIT_OPEN_INCREASE_COLLECT,//开启可以获取道具的权限,游戏里面可以获取道具 list
    PIT_OPEN_FREE_USE_ITEM,//免费使用道具
    PIT_OPEN_MERGE_RIBBON,//合并彩带
    PIT_OPEN_SPIDER_NET,//蜘蛛网权限
    PIT_OPEN_ICE_CASTLE,//冰雪城堡权限
    PIT_OPEN_JUMP_SPEED,//跳跃速度变快权限
    PIT_OPEN_JUMP_HEIGHT,//跳跃可以变高权限 会先合并彩带
    PIT_OPEN_COOLING_TIME,//缩短冷却时间权限
    PIT_OPEC_OPEN_CHEATS,//打开作弊器权限
    PIT_MAX,
    Role,//角色
    /// <summary>
    /// Apple shares the value 3 with PIT_APPLE, so ToString on 3 is not guaranteed to return either
    /// name.
    /// </summary>
    Apple = PIT_APPLE,//苹果
}
//进入游戏的方式
public enum StartState
{
    firstGame,//首次进入
    restartGame,//重新开始
}
//SDK类型
public enum SdkType
{
    ANDROID,
}
//羽翼种类
public enum WingType
{
    WT_DOWN,//羽翼降落
    WT_UP,//羽翼升起
    WT_MAX,
};
//药剂 效果时间3秒 可以冲破龙卷风 毒剂
public enum PotionType
{
    PT_STORM,//龙卷风 2 
    PT_THUNDER,//闪电 1 
    PT_POISON,//毒素 4
    PT_COMP,//永久风
    PT_BERSERKER,//狂暴
    PT_MAX

};
//类型
public enum RoleType
{
    RT_NORMAL,
    RT_APPLE,
    RT_GOLD,
    RT_QUICK,
    RT_SUPERMAN,
    RT_NIAN,
    RT_COLIN,
    RT_SORA,
    RT_UZZL_NIUN,
    RT_AEEN,
    RT_POLAR_BEAR,
    RT_KNIGHT,
    RT_QUISTIS,
    RT_BOMB,
    RT_AT99,
    RT_IVORY ,
    RT_KEZIA,
    RT_VARR,
    RT_ROSS,
    RT_COM_ROBOT,
    RT_G570_R_ROBOT,
    RT_LT69,
    RT_VHA29,
    RT_ERGONOMICS,
    RT_CARLY,
    RT_COCO,
    RT_TREE,
    RT_ZHUZI,
    RT_SHEEP,
    RT_BLADE,
    RT_MONSTER,
    RT_DEATH,
    RT_MEW,
    RT_MARIAN ,
    RT_PIGNOT,
    RT_GOOSE,
    RT_STANLEY,
    RT_ROSEMARY,
    RT_BROTHER,
    RT_TUCKER,
    RT_GURTRUDE,
    RT_TROLL,
    RT_ROBIN,
    /// <summary>
    /// RT_MAX is 43, the number of roles above it.
    /// </summary>
    RT_MAX
}
//游戏模式 普通模式 跳跳乐模式 无限模式
public enum GameMode
{
    GM_ORDINARY,
    GM_WHEEL,
    GM_UNLIMITED
}
//每个角色的升级信息
public class RoleLeveUp
{
    //玩家角色 升级需要的信息
    public int nowApple;// 收集苹果的数量
    public int nowScore;// 总分
    public int nowHighestScore;// 最高分
    public int nowTotalHighestScore;//总共刷过的记录data
    public RoleLeveUp()
    {
        nowApple = 0;
        nowScore = 0;
        nowHighestScore =0;
        nowTotalHighestScore=0;
    }
}
public class RankData {
    public int Rank;
    public string PlayerName;
    public string PlayerData;
    public string PlayerLevel;

}

public class NetSocketConfig
{
    public int rank;
    public string NickName ;
    public int BestScore;
    public bool IsSelf;
    public int Level;
    public int OldIdx;
    /// <summary>
    /// idx is stored as rank and iData as BestScore.
    /// </summary>
    public NetSocketConfig(int idx, string name, int iData, bool isSelf, int level, int oldIdx)
    {
        rank = idx;
        NickName = name;
        BestScore = iData;
        IsSelf = isSelf;
        Level = level;
        OldIdx = oldIdx;
    }
}

#region youmi  tag Id
/// <summary>
/// Ids are explicit and not contiguous, and WALLPAPER_OPEN sits out of numeric order. Keep every
/// value below TAGID_MAX.
/// </summary>
public enum TagIds
{
    TAGID_FreeCoins5000 = 1001,
    TAGID_FreeCoins5000_DOLLAR = 1002,
    TAGID_TAP1_CLICK = 1003,
    TAGID_TAP3_CLICK = 1004,
    TAGID_TAP6_CLICK = 1005,
    TAGID_WALLPAPER_CLICK = 1006,
    TAGID_WHEEL_CLICK = 1007,
    TAGID_UNLIMITED_CLICK = 1008,
    TAGID_WALLPAPER_SAVE = 1011,
    TAGID_WALLPAPER_SETWALLPAPER = 1012,
    TAGID_WALLPAPER_SHARE = 1013,
    TAGID_WALLPAPER_COLLECT = 1014,
    TAGID_WALLPAPER_OPEN = 1220,
    TAGID_WHEEL_START = 1015,
    TAGID_WHEEL_END = 1016,
    TAGID_UNLIMITED_START = 1017,
    TAGID_UNLIMITED_END = 1018,
    TAGID_SHOP_CLICK = 1021,
    TAGID_VIP_CLICK=1022,
    TAGID_ITEM_CLICK=1023,
    TAGID_GOLD_CLICK = 1024,
    TAGID_TURNTABLE_CLICK=1025,
    TAGID_TREASUREBOX_CILCK=1026,
    TAGID_SHOP_BUY=1031,
    TAGID_SHOP_BUY_1=1032,
    TAGID_SHOP_BUY_5 = 1033,
    TAGID_SHOP_BUY_10 = 1034,
    TAGID_VIP_BUY = 1035,
    TAGID_ITEM_BUY = 1036,
    TAGID_GOLD_BUY = 1037,
    TAGID_ROTARTYTABLE_BUY=1038,
    TAGID_TREASUREBOX_BUY=1039,
    TAGID_GOLDUSED_SUCCEED=1040,
    TAGID_DOLLAR_SUCCEED=1041,
    TAGID_WARTABLE_COM=1042,
    TAGID_WARTABLE_COM_ROBOT=1043,
    TAGID_WARTABLE_TIN=1044,
    TAGID_WARTABLE_BO_CO_RO=1045,
    TAGID_WARTABLE_APE_ROBOT=1046,
    TAGID_WARTABLE_VHA29=1048,
    TAGID_WARTABLE_ERGONOMICS=1049,
    TAGID_WARTABLE_TREE=1050,
    TAGID_WARTABLE_BEAR=1051,
    TAGID_WARTABLE_GIT_ROBOT=1052,
    TAGID_WARTABLE_LT69=1054,
    TAGID_WARTABLE_SUC=1055,
    TAGID_TOOL_WING_IN_USE=1056,
    TAGID_TOOL_POT_MYSTERIES_IN_USE = 1057,
    TAGID_GOLD_USE=1060,
    TAGID_GOLD_USE_COMBO_CONT=1061,
    TAGID_GOLD_USE_APPLE=1062,
    TAGID_KEY_COLLECTED=1063,
    APLHA_RANDOM_USE=1065,
    TAGID_MAX = 1500
}
#endregion
