/*
 * Bootstraps the game on a persistent object: Awake initialises services and singletons and spawns
 * the audio manager, then Start switches to the main scene.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public GameObject GoAudioManager;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        GoolglePlaySDK.Instance().Init();
        GoolglePlaySDK.Instance().Authenticate();
        Singleton<LanguageManager>.Instance.Init();
        Singleton<UserData>.Instance.Init();
        // RoleManager asks UserData for unlocked ids while parsing, so UserData must be
        // initialised before it.
        Singleton<RoleManager>.Instance.Init();
        Singleton<AppleManager>.Instance.Init();
        Singleton<PurchaseManager>.Instance.Init();
        GlobalManager.GloGoAudioManager = Instantiate(GoAudioManager, Vector3.zero, Quaternion.identity) as GameObject;
        GlobalManager.GloGoAudioManager.name = "AudioManager";
    }

    void Start()
    {
        Application.LoadLevel("MainScene");
    }
}
