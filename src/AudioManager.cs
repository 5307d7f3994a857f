/*
 * Owns four child AudioSources, for background music, general effects, water splash and apple
 * sounds, on an object kept across scene loads, and exposes them through static members. Awake
 * fills the static source fields and a static name-to-clip dictionary from ArrayAudioClip, then
 * starts the music. The static play methods look clips up by name in that dictionary. Two static
 * flags gate playback, and the Stop methods flip them.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 音效管理
/// </summary>
public class AudioManager : MonoBehaviour {

    /// <summary>
    /// 背景音乐
    /// </summary>
    public static AudioSource AudioBg;
    /// <summary>
    /// 音效
    /// </summary>
    public static AudioSource AudioEffect;
    /// <summary>
    /// 声音数组
    /// </summary>
    public  AudioClip[] ArrayAudioClip;
    public static AudioSource AudioWaterSplashEffect;
    public static AudioSource AudioAppleEffect;

    /// <summary>
    /// 音频集合
    /// </summary>
    public  static Dictionary<string, AudioClip> DicAudioClip = new Dictionary<string, AudioClip>();

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        AudioBg = gameObject.transform.FindChild("AudioByBgMusic").GetComponent<AudioSource>();
        AudioEffect = gameObject.transform.FindChild("AudioByDzMusic").GetComponent<AudioSource>();
        AudioWaterSplashEffect = gameObject.transform.FindChild("AudioWaterSplash").GetComponent<AudioSource>();
        AudioAppleEffect = gameObject.transform.FindChild("AudioAppleEffect").GetComponent<AudioSource>();

        
        foreach (var item in ArrayAudioClip)
        {
            // Add throws on a repeated clip name. Because the dictionary is static, a second
            // manager that wakes before the first is destroyed would throw too.
            DicAudioClip.Add(item.name, item);
        }

        PlayBgMusic();

    }

    public void PlayBgMusic()
    {
        if (!IsAudioBgOpen)
        {
            return;
        }
        // Needs a clip named BgMusic, otherwise the indexer throws.
        AudioBg.clip = DicAudioClip["BgMusic"];
        AudioBg.Play();
    }
    public  static void PlayWaterSplash(string name)
    {
        if (!IsAudioEffectOpen)
        {
             return;
        }
        // Unknown names are ignored, and a known one replaces whatever this source was playing.
        if (DicAudioClip.ContainsKey(name))
        {
            AudioWaterSplashEffect.clip = DicAudioClip[name];
            AudioWaterSplashEffect.Play();
        }
    }
    public static void PlayCrystalEffect(string name)
    {
        if (!IsAudioEffectOpen)
        {
            return;
        }
        if (DicAudioClip.ContainsKey(name))
        {
            AudioAppleEffect.clip = DicAudioClip[name];
            AudioAppleEffect.Play();
        }
    }
    public static void PlayAudioEffect(string name)
    {
        if (!IsAudioEffectOpen)
        {
            return;
        }
        if (DicAudioClip.ContainsKey(name))
        {
            AudioEffect.clip = DicAudioClip[name];
            AudioEffect.Play();
        }

    }

    /// <summary>
    /// Works as a toggle rather than a stop: with music on it pauses, with music off it plays, and
    /// then the flag flips.
    /// </summary>
    public static void StopBgMusic()
    {
        AudioBg.clip = DicAudioClip["BgMusic"];
        if (IsAudioBgOpen)
        {
            AudioBg.Pause();
        }
        else
        {
            AudioBg.Play();
        }
        IsAudioBgOpen = !IsAudioBgOpen;
    }

    public static void StopAudioEffect()
    {
        // Only flips the flag, so a sound that is already playing keeps going.
        IsAudioEffectOpen = !IsAudioEffectOpen;

    }

    public static bool IsAudioBgOpen = true;
    public static bool IsAudioEffectOpen = true;
    private void OnDestroy()
    {
        DicAudioClip.Clear();
    }
}
