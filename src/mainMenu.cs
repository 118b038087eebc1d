/*
 * Runs the main menu and level-select screens by showing or hiding slots of UI_Panel according to
 * GameState and PlayerPrefs. Start seeds first-run preferences, sets the hint sprites, and scrolls
 * the level list to the page holding the stored useLevel. The sound and music handlers flip a
 * flag, store it as 0 for on and 1 for off, and forward it to soundControl. Purchases start
 * through UseAndroidMethod.googlePlayPay, and messageSuccess takes the returned product id, stores
 * the unlocks and reloads the "mainmenu" scene so that Start reads them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mainMenu : MonoBehaviour {
  
	public bool isClick;
	public GameObject[] UI_Panel;
	public UIButton btn_music;
	private bool isOpenMusic;
	private bool isOpenSound;
	public bool allClean;
	public UILabel m_life;
	public UIScrollView _scrollView;
	public UISprite tishi_2;
	public UISprite tishi_3;
	public int useLevel=1;
	/// <summary>
	/// Assigned in Start, so getInstance returns null until this object has started.
	/// </summary>
	public static mainMenu _mainMenu;
	public GameObject sound;
	public GameObject backgroundMusic;
	public GameObject btn_pay;
	private int maxLife = 15;

	void Awake(){
	}

	void Start (){
		_mainMenu = this;
		// GetInt returns 0 for a missing key, so a stored level of 0 is taken as the first launch.
		if(PlayerPrefs.GetInt("level")==0){
			PlayerPrefs.SetInt("level",1);
			PlayerPrefs.SetInt("useLevel",1);
			PlayerPrefs.SetInt ("yindao",1);
			PlayerPrefs.SetInt ("qiuid",1);
			LifeCheck._lifecheck.Init();
		}
		// When allClean is ticked in the Inspector, every stored preference is cleared and the
		// reads below fall back to 0.
		if(allClean){
			PlayerPrefs.DeleteAll();
		}
		// A missing "music" key reads as 0, so music counts as on.
		isOpenMusic = PlayerPrefs.GetInt("music") == 0;

		// The hint stays visible until messageSuccess stores "two" as 1 after the buy_42_unlock
		// purchase.
		if(PlayerPrefs.GetInt("two")==0){
			tishi_2.gameObject.SetActive(true);
		}else
               {
			tishi_2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("three")==0){
			tishi_3.gameObject.SetActive(true);
		}else
               {
			tishi_3.gameObject.SetActive(false);
		}
		// The MainMenu state shows panel 2, and any other state opens level select on panel 0.
		if (GameState.m_currentState == GameState._currentState.MainMenu) {
			UI_Panel[2].SetActive(true);
		} else {
			UI_Panel[0].SetActive(true);
			// The list pages hold 21 levels each and are 1269.6 units apart. For example, a
			// useLevel of 30 falls in 22..42 and moves the list one page left, to -1269.6. A
			// useLevel of 50 moves it two pages, to -2539.2.
			if(PlayerPrefs.GetInt("useLevel")>0 && PlayerPrefs.GetInt("useLevel")<=21){
				_scrollView.MoveRelative(new Vector3(-0,0,0));
			}else if(PlayerPrefs.GetInt("useLevel")>21 && PlayerPrefs.GetInt("useLevel")<=42){
				_scrollView.MoveRelative(new Vector3(-1269.6f,0,0));
			}else{
				_scrollView.MoveRelative(new Vector3(-2539.2f,0,0));
			}
			// "pay" is set to 1 by the buy_42_unlock purchase.
			if(PlayerPrefs.GetInt("pay")==1){
				btnPayEnable(true);
			}
		}

	}

	public static mainMenu getInstance(){
		return _mainMenu;
	}

	public void gotoLevel(int level){
		// The playgame scene can then read the chosen level from the "useLevel" key.
		useLevel = level;
		PlayerPrefs.SetInt("useLevel",useLevel);
		Application.LoadLevel("playgame");
	}

	//播放关卡之前的动画及信息数据
	IEnumerator Method(){
		// Runs only when started with StartCoroutine, and shows panel 1 for three seconds before
		// loading the game scene.
		UI_Panel[0].SetActive(false);
		UI_Panel[1].SetActive(true);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("playgame");
	}


	/// <summary>
	/// Level menu显示..
	/// </summary>
	public void clickOption(){
		UI_Panel[1].SetActive(true);
		// Matches the toggles to the stored values: 0 shows "on" with the knob at x=24, and 1
		// shows "off" with the knob at -24. Any other value leaves the sprite and the flag as they
		// were.
		int soundNum = PlayerPrefs.GetInt("sound");
		switch (soundNum) {
		case 0:
			//打开音效
			sound.GetComponent<UIButton>().normalSprite = "on";
			sound.transform.FindChild("Sprite").transform.localPosition = new Vector3(24,0,0);
			isOpenSound = true;
			break;
		case 1:
			//关闭
			sound.GetComponent<UIButton>().normalSprite = "off";
			sound.transform.FindChild("Sprite").transform.localPosition = new Vector3(-24,0,0);
			isOpenSound = false;
			break;
		}
		int musciNum = PlayerPrefs.GetInt("music");
		switch (musciNum) {
		case 0:
			//打开音效
			backgroundMusic.GetComponent<UIButton>().normalSprite = "on";
			backgroundMusic.transform.FindChild("Sprite").transform.localPosition = new Vector3(24,0,0);
			isOpenMusic = true;
			break;
		case 1:
			//关闭
			backgroundMusic.GetComponent<UIButton>().normalSprite = "off";
			backgroundMusic.transform.FindChild("Sprite").transform.localPosition = new Vector3(-24,0,0);
			isOpenMusic = false;
			break;
		}
	}

	/// <summary>
	/// Levle menu 取消
	/// </summary>
	public void closedOption(){
		UI_Panel[1].SetActive(false);
	}
	/// <summary>
	/// Btns_sound
	/// </summary>
	public void btn_sound(){
		// The flag is flipped first and then applied. The stored value uses the same 0/1 code that
		// clickOption reads back.
		isOpenSound = !isOpenSound;
		switch (isOpenSound) {
		case false:
			sound.GetComponent<UIButton>().normalSprite = "off";
			sound.transform.FindChild("Sprite").transform.localPosition = new Vector3(-24,0,0);
			isOpenSound = false;
			PlayerPrefs.SetInt("sound",1);
			soundControl.getInstance().closedSound();
			break;
		case true:
			sound.GetComponent<UIButton>().normalSprite = "on";
			sound.transform.FindChild("Sprite").transform.localPosition = new Vector3(24,0,0);
			isOpenSound = true;
			PlayerPrefs.SetInt("sound",0);
			soundControl.getInstance().openSound();
			break;
		}
	}
	public void btn_backtroundMusic(){
		// Shares isOpenMusic and the "music" key with clickMusicbtn, so either control keeps the
		// other's state consistent.
		isOpenMusic = !isOpenMusic;
		switch (isOpenMusic) {
		case false:
			backgroundMusic.GetComponent<UIButton>().normalSprite = "off";
			backgroundMusic.transform.FindChild("Sprite").transform.localPosition = new Vector3(-24,0,0);
			isOpenMusic = false;
			PlayerPrefs.SetInt("music",1);
			soundControl.getInstance().closedMusic();
			break;
		case true:
			backgroundMusic.GetComponent<UIButton>().normalSprite = "on";
			backgroundMusic.transform.FindChild("Sprite").transform.localPosition = new Vector3(24,0,0);
			isOpenMusic = true;
			PlayerPrefs.SetInt("music",0);
			soundControl.getInstance().openMusic();
			break;
		}
	}

	/// <summary>
	/// Btns_music 点击开关声音
	/// </summary>
	public void clickMusicbtn(){
		// Single-button music control that shows sprite m1 for off and m2 for on.
		isOpenMusic = !isOpenMusic;
		switch (isOpenMusic) {
		case false:
			btn_music.normalSprite = "m1";
			PlayerPrefs.SetInt("music",1);
			soundControl.getInstance().closedMusic();
			break;
		case true:
			btn_music.normalSprite = "m2";
			PlayerPrefs.SetInt("music",0);
			soundControl.getInstance().openMusic();
			break;
		}
	}

	/// <summary>
	/// 进入游戏选择关卡
	/// </summary>
	public void play(){
		// Storing SelectLevel makes a later scene reload reopen level select from Start.
		GameState.m_currentState = GameState._currentState.SelectLevel;
		UI_Panel[2].SetActive(false);
		UI_Panel[0].SetActive(true);
		// Uses the same page rule as Start, except that a useLevel of 0 also lands on the first
		// page.
		if(PlayerPrefs.GetInt("useLevel")>=0 && PlayerPrefs.GetInt("useLevel")<=21){
			_scrollView.MoveRelative(new Vector3(-0,0,0));
		}else if(PlayerPrefs.GetInt("useLevel")>21 && PlayerPrefs.GetInt("useLevel")<=42){
			_scrollView.MoveRelative(new Vector3(-1269.6f,0,0));
		}else{
			_scrollView.MoveRelative(new Vector3(-2539.2f,0,0));
		}
	}

	/// <summary>
	/// 回退到主菜单
	/// </summary>
	public void selectLevelBack(){
		// Storing MainMenu makes a scene reload show panel 2.
		GameState.m_currentState = GameState._currentState.MainMenu;
		UI_Panel[2].SetActive(true);
		UI_Panel[0].SetActive(false);
	}
	/// <summary>
	/// 游戏规则的返回按钮
	/// </summary>
	public void gameRulesBack(){
		isClick = false;
		UI_Panel[3].SetActive(false);
	}

	/// <summary>
	/// Btns_help
	/// </summary>
	public void btn_Help(){
		UI_Panel[3].SetActive(true);
	}
	/// <summary>
	/// Facebook的分享
	/// </summary>
	public void facebook(){
		UseAndroidMethod.facebook();
	}

	/// <summary>
	/// 打开unity广告
	/// </summary>
	public void unityAD(){
		noDestroy.Button_ShowAds();
	}

	/// <summary>
	/// Rate 进去游戏评论
	/// </summary>
	public void rate(){
		UseAndroidMethod.rate();
	}

	/// <summary>
	/// 广告的返回按钮
	/// </summary>
	public void tishi_back(){
		UI_Panel[4].SetActive(false);
	}

	private void messgae(string str){
		// int.Parse throws FormatException on a non-numeric string. Both known values currently do
		// nothing.
		switch (int.Parse(str)) {
		case 0:
			break;
		case 1:
			break;
		}
	}
	/// <summary>
	/// 回退到主菜单
	/// </summary>
	public void noAD_back(){
		UI_Panel[5].SetActive(false);
	}

	/// <summary>
	///推荐购买关卡（第二次）支付
	/// </summary>
	public void second_googlePlayPay(){
		// The result comes back through messageSuccess or messageFailure with this same product
		// id.
		UseAndroidMethod.googlePlayPay("buy_42_unlock");
	}
	
	/// <summary>
	///推荐购买关卡（第三次）支付
	/// </summary>
	public void third_googlePlayPay(){
		UseAndroidMethod.googlePlayPay("buy_60_unlock");
	}

	public void messageSuccess(string id){
		// buy_42_unlock raises the level to 42 and sets "pay" and "two". buy_60_unlock raises it
		// to 60 and sets "three". Reloading the scene reruns Start, which hides the bought hints
		// and shows btn_pay. Unknown ids are ignored.
		switch (id) {
		case "buy_42_unlock":
			tishi_2.gameObject.SetActive(false);
			PlayerPrefs.SetInt("level",42);
			PlayerPrefs.SetInt("pay",1);
			PlayerPrefs.SetInt("two",1);
			Application.LoadLevel("mainmenu");
			break;
	    case "buy_60_unlock":
			tishi_3.gameObject.SetActive(false);
			PlayerPrefs.SetInt("level",60);
			PlayerPrefs.SetInt("three",1);
			Application.LoadLevel("mainmenu");
			break;
		}
	}

	/// <summary>
	/// 推荐购买失败
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void messageFailure(string id){
	}

	/// <summary>
	/// 显示购买消除广告的按钮
	/// </summary>
	/// <param name="flag">Flag.</param>
	public void btnPayEnable(bool flag){
		btn_pay.SetActive(flag);
	}
}
