/*
 * Unlocks Google Play achievements by checking a best score or an apple count against threshold
 * tables in GameIds.Achievements, and opens the achievements screen. Each unlock method walks its
 * whole table and unlocks every entry already reached, so calling it again sends earlier unlocks
 * again.
 */
using UnityEngine;

/// <summary>
/// 成就 通过GooglePlay解锁
/// </summary>
public class Achievement
{
    //最好分数达到的成就
    public void UnlockRankBasedAchievements(int bestScore)
    {
        // The required-value table is read with the same index, so it needs at least as many
        // entries as the ID table.
        for (int i = 0; i < GameIds.Achievements.mAcm.Length; i++)
        {
            if (bestScore >= GameIds.Achievements.mAcmRequired[i])
            {
                GoolglePlaySDK.Instance().UnlockAchievement(GameIds.Achievements.mAcm[i]);
            }
        }
    }

    //苹果数量达到的成就
    public void UnlockAppleBasedAchievements(int appleCount)
    {
        for (int i = 0; i < GameIds.Achievements.mAppleAcm.Length; i++)
        {
            if (appleCount >= GameIds.Achievements.mAppleAcmRequired[i])
            {
                GoolglePlaySDK.Instance().UnlockAchievement(GameIds.Achievements.mAppleAcm[i]);
            }
        }
    }

    //展示成就
    public void ShowAchievementsUI()
    {
        GoolglePlaySDK.Instance().ShowAchievementsUI();
    }
}
