/*
 * Starts a TalkingData analytics session in Awake, binds the user's id and nickname in Start, and
 * ends the session on destroy. Static helpers send custom events and mission begin and complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkingDataSDK : MonoBehaviour {
	public static TDGAAccount account=null;
	private string appId = "YOUR_TALKINGDATA_APP_ID";
	public static string strChannel = "GooglePlay";
	void Awake () {
		// Unity calls Awake before Start, so the session exists before SetTDAccount runs.
		TalkingDataGA.OnStart (appId, strChannel);
	}

	void Start(){
		SetTDAccount ();
	}

	public static void SetTDAccount(){
		account = TDGAAccount.SetAccount (Singleton<UserData>.Instance.UserId);
		if (Singleton<UserData>.Instance.NickName != string.Empty) {
			account.SetAccountName (Singleton<UserData>.Instance.NickName);
		}
	}
	void OnDestroy () {
		TalkingDataGA.OnEnd ();
	}
	public static void OnEvent(string eventId, Dictionary<string, object> dic){
		TalkingDataGA.OnEvent (eventId, dic);

	}


	public static void OnMissionBegin(string missionName){
		TDGAMission.OnBegin (missionName);
	}


	public static void OnMissionEnd(string missionName){
		TDGAMission.OnCompleted (missionName);
	}
}
