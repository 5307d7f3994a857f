/*
 * Plays a selection sound when a collider enters this trigger, maps the collider's tag to a role
 * index, and fills the shared UIManager's role panel with that role's localized name and
 * description. It shows exactly one of three buttons: start game if the role is unlocked,
 * otherwise one of two purchase buttons. It also stores the index in
 * GlobalManager.GloSelectedRoleId for other code to read. Start must have found the UIManager
 * before any trigger fires.
 */
using UnityEngine;

public class RoleShowTrigger : MonoBehaviour {

	private UIManager uiManager;

	// Use this for initialization
	void Start () {

		// GameObject.Find only returns an active object named "UI Root"; the first UIManager
		// anywhere beneath it is used.
		uiManager = GameObject.Find ("UI Root").GetComponentInChildren<UIManager>();
	}

	void OnTriggerEnter(Collider col)
	{
		AudioManager.PlayAudioEffect ("CharacterSelect");
		// Tags "1" to "5" select indices 0 to 4; any other tag, including an untagged collider,
		// falls through to the final branch and selects index 5.
		if (col.gameObject.tag == "1") {

			if(Singleton<UserData>.Instance.CheckUnlockedRoleId(0))
			{
				ShowRoleStartGame();
			}else
			{
				ShowRoleAppleGouMai();
			}
			// Text comes from keys built from the index, e.g. tag "1" reads "0" and "0_JieShao".
			// This branch sets no price text, so the RoleAppleGouMai label keeps whatever an
			// earlier trigger wrote.
			uiManager.RoleName.text = Singleton<LanguageManager>.Instance.getValue("0");
			uiManager.RoleJieShao.text = Singleton<LanguageManager>.Instance.getValue("0_JieShao"); 
			GlobalManager.GloSelectedRoleId = 0 ;
		} else if (col.gameObject.tag == "2") {

			if(Singleton<UserData>.Instance.CheckUnlockedRoleId(1))
			{
				ShowRoleStartGame();
			}else
			{
				ShowRoleAppleGouMai();
			}
			// Prices for indices 1 to 3 are fixed strings here (50, 100, 200), not read from
			// RoleProp.
			uiManager.RoleAppleGouMai.transform.GetChild(0).GetComponent<UILabel>().text = "  50";
			uiManager.RoleName.text = Singleton<LanguageManager>.Instance.getValue("1");
			uiManager.RoleJieShao.text = Singleton<LanguageManager>.Instance.getValue("1_JieShao"); 
			GlobalManager.GloSelectedRoleId = 1 ;
		} else if (col.gameObject.tag == "3") {
			if(Singleton<UserData>.Instance.CheckUnlockedRoleId(2))
			{
				ShowRoleStartGame();
			}else
			{
				ShowRoleAppleGouMai();
			}
			uiManager.RoleAppleGouMai.transform.GetChild(0).GetComponent<UILabel>().text = "100";
			uiManager.RoleName.text = Singleton<LanguageManager>.Instance.getValue("2");
			uiManager.RoleJieShao.text = Singleton<LanguageManager>.Instance.getValue("2_JieShao"); 
			GlobalManager.GloSelectedRoleId = 2 ;
			
			
		} else if (col.gameObject.tag == "4") {
			if(Singleton<UserData>.Instance.CheckUnlockedRoleId(3))
			{
				ShowRoleStartGame();
			}else
			{
				ShowRoleAppleGouMai();
			}
			uiManager.RoleAppleGouMai.transform.GetChild(0).GetComponent<UILabel>().text = "200";
			uiManager.RoleName.text = Singleton<LanguageManager>.Instance.getValue("3");
			uiManager.RoleJieShao.text = Singleton<LanguageManager>.Instance.getValue("3_JieShao"); 
			GlobalManager.GloSelectedRoleId = 3 ;
			
		} else if (col.gameObject.tag == "5") {
			
			if(Singleton<UserData>.Instance.CheckUnlockedRoleId(4))
			{
				ShowRoleStartGame();
			}else
			{
				// Indices 4 and 5 use RoleGouMai, whose price text is built from RoleProp below.
				ShowRoleGouMai();
			}
			uiManager.RoleName.text = Singleton<LanguageManager>.Instance.getValue("4");
			uiManager.RoleJieShao.text = Singleton<LanguageManager>.Instance.getValue("4_JieShao");
			GlobalManager.GloSelectedRoleId = 4 ;
			// GloSelectedRoleId has just been set, so this reads the data for index 4.
			RoleProp role = Singleton<RoleManager>.Instance.getRole(GlobalManager.GloSelectedRoleId);
			string mony = string.Empty;
			// PriceType 2 adds ¥, 3 adds $, and any other type adds no symbol; e.g. type 3 with
			// price 0.99 gives " $ 0.99 ".
			if(role.PriceType==2)
			{
				mony ="¥";
			}else if(role.PriceType==3)
			{
				mony ="$";
			}
			// The font is set from LanguageManager before the text, so the symbol and digits use
			// the current language's font.
			uiManager.RoleGouMai.transform.GetChild(0).GetComponent<UILabel>().trueTypeFont = Singleton<LanguageManager>.Instance.getFont();
			uiManager.RoleGouMai.transform.GetChild(0).GetComponent<UILabel>().text = " "+mony+" "+role.Price+" " ;
		} else {


			// Same steps as tag "5", but for index 5.
			if(Singleton<UserData>.Instance.CheckUnlockedRoleId(5))
			{
				ShowRoleStartGame();
			}else
			{
				ShowRoleGouMai();
			}
			uiManager.RoleName.text = Singleton<LanguageManager>.Instance.getValue("5");
			uiManager.RoleJieShao.text = Singleton<LanguageManager>.Instance.getValue("5_JieShao");
			GlobalManager.GloSelectedRoleId = 5 ;
			RoleProp role = Singleton<RoleManager>.Instance.getRole(GlobalManager.GloSelectedRoleId);
			string mony = string.Empty;
			if(role.PriceType==2)
			{
				mony ="¥";
			}else if(role.PriceType==3)
			{
				mony ="$";
			}
			uiManager.RoleGouMai.transform.GetChild(0).GetComponent<UILabel>().trueTypeFont = Singleton<LanguageManager>.Instance.getFont();
			uiManager.RoleGouMai.transform.GetChild(0).GetComponent<UILabel>().text = " "+mony+" "+role.Price+" " ;
		}
	}

	/// <summary>
	/// The three buttons are mutually exclusive, and each Show helper activates exactly one of
	/// them.
	/// </summary>
	void ShowRoleAppleGouMai()
	{
		uiManager.RoleAppleGouMai.gameObject.SetActive (true);
		uiManager.RoleGouMai.gameObject.SetActive (false);
		uiManager.roleStartGame.gameObject.SetActive (false);
	}

	void ShowRoleGouMai()
	{
		uiManager.RoleGouMai.gameObject.SetActive (true);
		uiManager.RoleAppleGouMai.gameObject.SetActive (false);
		uiManager.roleStartGame.gameObject.SetActive (false);
	}
	void ShowRoleStartGame()
	{
		uiManager.roleStartGame.gameObject.SetActive (true);
		uiManager.RoleAppleGouMai.gameObject.SetActive (false);
		uiManager.RoleGouMai.gameObject.SetActive (false);
	}
}
