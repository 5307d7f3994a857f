using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// 全局管理 不会销毁
/// </summary>
public class GlobalManager
{
    public static PlayerState GlobalCurrentGameState;//游戏的当前状态
    public static StartState GlobalStartGame;//进入游戏
    /// <summary>
    /// Defaults to ANDROID (0), the only SdkType, so Purchase sends requests without this being
    /// assigned.
    /// </summary>
    public static SdkType GloCurrentSdkType;//当前SDK类型
    public static int GloCurrentScore;//当前分数
    public static int GloBestScore;//最好分数
    public static int GloAppleNum;//苹果数量
    public static int GloSelectedRoleId;//角色的ID
    public static GameObject GloGoAudioManager;//音乐管理
}
