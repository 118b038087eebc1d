/*
 * Runs one level of a ball-launching game. Start loads the level prefab named by the saved
 * "useLevel" preference, copies its shot count, cube count and three star thresholds, and may
 * pause behind a tip panel that is shown only once. Update drives a drag-to-aim launch: a touch
 * inside the click area spawns the selected ball, dragging rotates it and stretches its aim line,
 * and release pushes it opposite the drag. Each launch adds the ball's score, and refreshScore
 * moves the star state; reaching the first star starts a three-second countdown before a win is
 * allowed. showWin and showGameOver each end the level at most once and update saved progress, and
 * most public methods are UI button handlers.
 */
using UnityEngine;

public class playgame : MonoBehaviour {
	public Sprite jiantou1;
	public Sprite jiantou2;
	public Sprite jiantou3;
	public float maxLengh = 1.0F;
	public int totalScore;
	public GameObject[] ui_panel;
	public GameObject[] qiuPrefab;
	private GameObject qiu;
	public float maxPower = 500;
	public int qiuId=0;
	[HideInInspector]
	public Vector3 touchBegan;
	[HideInInspector]
	public Vector3 touchEnded;
	[HideInInspector]
	public Vector3 touchMoved;
	[HideInInspector]
	public Vector3 emitVector;
	[HideInInspector]
	public Vector3 rotationVector;
	public bool refreshRotation;
	public bool isClickArea = false;
	public UIButton btn_music;
	public UILabel labelTotalScore;
	private Vector3 pos;
	public bool isTargetSuccess=false;
	public bool isSuccess = false;
	private float targetTime = 3;//过关倒计时
	private float _time;//倒计时用的时间
	private GameObject main_level;
	public UILabel targetScore;
	public UILabel getScore;
	/// <summary>
	/// Star state, from 1 to 4: 1 means no star yet, and scoreID - 1 is the number of stars earned,
	/// which showWin saves.
	/// </summary>
	public int scoreID = 1;
	private int m_scoreid = 1;
	public GameObject[]  xing;
	public GameObject nextLevel;
	public GameObject daojishi;
	/// <summary>
	/// Placeholder values; Start overwrites all three with the loaded level's One, Two and three
	/// thresholds.
	/// </summary>
	private int[] starScores= new int[3]{30,50,90};
	private int maxLevel = 60;
	public UILabel m_life;
	public GameObject[] btn_qiu;
	public UILabel levelID;
	private bool _isFrist = true;
	public UILabel emit_count;
	private bool isLose = false;
	public int levelCubeCount;
	/// <summary>
	/// False between a touch that spawned a ball and its release. The Update region below uses it
	/// to launch the ball if all fingers lift without an Ended phase being seen.
	/// </summary>
	private bool isTouchUp = true;
	public GameObject _particle2D;
	public int qiu_1_count=0;
	public int qiu_2_count=0;
	public int qiu_3_count=0;
	public int qiu_4_count=0;
	private int maxLife = 15;
	private bool _isFail = false;
	private bool jiesuan_is = false;
	/// <summary>
	/// Set in Start and returned by getInstance, so other scripts (such as rate) can reach this
	/// level.
	/// </summary>
	public static playgame _playgame;
	private bool isGameOverOne;
	public bool isSuccessFrist = false;
	public bool isPause = false;
	[HideInInspector]
	public int id_1;
	[HideInInspector]
	public int id_2 = 1;
	[HideInInspector]
	public int id_3 = 2;
	[HideInInspector]
	public int id_4 = 3;
	public GameObject sound;
	public GameObject backgroundMusic;
	private bool isOpenMusic = false;
	private bool isOpenSound = false;
	public GameObject clickNext;
	private float _alphaTime = 0f;
	[HideInInspector]
	public bool isAlpha;
	void Start () {
		GameState.m_currentState = GameState._currentState.PlayGame;
		UseAndroidMethod.showBannerCenter ();
		// One-time tips: levels 4, 13 and 25 use panels 7, 8 and 9, and levels 5, 10 and 15 share
		// panel 10. Setting each key to 1 keeps the tip from showing again, and isPause blocks
		// launching until the panel is closed.
		if (PlayerPrefs.GetInt ("fourLevel") == 0) {
			if (PlayerPrefs.GetInt ("useLevel") == 4) {
				PlayerPrefs.SetInt ("fourLevel", 1);
				ui_panel [7].SetActive (true);
				isPause = true;
			}
		}

		if (PlayerPrefs.GetInt ("thirteen") == 0) {
			if (PlayerPrefs.GetInt ("useLevel") == 13) {
				PlayerPrefs.SetInt ("thirteen", 1);
				ui_panel [8].SetActive (true);
				isPause = true;
			}
		}

		if (PlayerPrefs.GetInt ("twentyFive") == 0) {
			if (PlayerPrefs.GetInt ("useLevel") == 25) {
				PlayerPrefs.SetInt ("twentyFive", 1);
				ui_panel [9].SetActive (true);
				isPause = true;
			}
		}

		if (PlayerPrefs.GetInt ("five") == 0) {
			if (PlayerPrefs.GetInt ("useLevel") == 5) {
				PlayerPrefs.SetInt ("five", 1);
				ui_panel [10].SetActive (true);
				isPause = true;
			}
		}

		if (PlayerPrefs.GetInt ("ten") == 0) {
			if (PlayerPrefs.GetInt ("useLevel") == 10) {
				PlayerPrefs.SetInt ("ten", 1);
				ui_panel [10].SetActive (true);
				isPause = true;
			}
		}

		if (PlayerPrefs.GetInt ("fifteen") == 0) {
			if (PlayerPrefs.GetInt ("useLevel") == 15) {
				PlayerPrefs.SetInt ("fifteen", 1);
				ui_panel [10].SetActive (true);
				isPause = true;
			}
		}
		// Restores the last selected ball type and highlights its button; the saved value indexes
		// both btn_qiu and qiuPrefab.
		qiuId = PlayerPrefs.GetInt ("qiuid");
		btn_qiu [qiuId].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 1);
		btn_qiu [qiuId].transform.FindChild("Sprite").gameObject.SetActive(true);
		_playgame = this;
		// Loads the prefab from Resources at "level/level_N", where N is the current level number.
		main_level = (GameObject)Instantiate (Resources.Load ("level/level_" + PlayerPrefs.GetInt ("useLevel")));
		levelID.text = PlayerPrefs.GetInt ("useLevel").ToString();
		emit_count.text = main_level.GetComponent<level> ().emitCount.ToString();
		levelCubeCount = main_level.GetComponent<level> ().cubeCount;
		// The first threshold is shown as the first target; refreshScore advances targetScore
		// through the other two.
		starScores [0] = main_level.GetComponent<level> ().One;
		targetScore.text = starScores [0].ToString ();
		starScores [1] = main_level.GetComponent<level> ().Two;
		starScores [2] = main_level.GetComponent<level> ().three;
	}

	void Update () {
		// The countdown value lives in the daojishi label text, which is parsed every frame. For
		// example, "3" drops to "0" after three whole seconds, which sets isSuccess and shows the
		// next-level button.
		if (isTargetSuccess && !isSuccess) {
			_time += Time.deltaTime;
			if (_time >= 1) {

				daojishi.GetComponent<UILabel> ().text = (int.Parse (daojishi.GetComponent<UILabel> ().text) - 1).ToString ();
				_time = 0;
			}
			if (int.Parse (daojishi.GetComponent<UILabel> ().text) == 0) {
				isSuccess = true;
				daojishi.SetActive (false);
				nextLevel.SetActive (true);
				if (PlayerPrefs.GetInt ("yindao") == 1) {
					PlayerPrefs.SetInt ("yindao", 0);
					clickNext.SetActive (true);
				}
			}
		}
		// All cubes cleared: the level is won if the countdown has finished, or lost if no star
		// was reached. If a star was reached but the countdown is still running, nothing happens
		// until it ends.
		if (levelCubeCount <= 0 && !jiesuan_is) {
			if (isSuccess) {
				jiesuan_is = true;
				showWin ();
			} else if (!isTargetSuccess) {
				jiesuan_is = true;
				showGameOver ();
			}
		}
		if(isAlpha){
			alphajishi ();
		}

		#region 按钮发射小球
		// Fallback release, run when the finger is gone without an Ended phase. It launches along
		// the last dragged position, with Lerp factor 1 / maxLengh; for maxLengh = 1 that gives
		// full power, because Mathf.Lerp clamps its factor to 0..1.
		if (!isTouchUp) {
			if (qiu != null) {
				if (Input.touchCount == 0) {
					qiu.transform.FindChild ("jiantou1").gameObject.SetActive (false);
					qiu.transform.FindChild ("line").gameObject.SetActive (false);
					isClickArea = false;
					refreshEmitCount ();
					emitVector = -(pos - touchBegan);
					qiu.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (emitVector.x, emitVector.y) * Mathf.Lerp (0, qiu.GetComponent<emitBallControl> ().power, 1 / maxLengh));
					totalScore += qiu.GetComponent<emitBallControl> ().score;
					refreshScore ();
					qiu.GetComponent<CircleCollider2D> ().isTrigger = false;
					qiu.GetComponent<emitBallControl> ().isemit = true;
					qiu.GetComponent<Rigidbody2D> ().gravityScale = 1;
					qiu.transform.FindChild ("canying").gameObject.SetActive (true);
					isTouchUp = true;
				}

			}
		}
		#endregion

		// Out of shots after success: the win screen follows two seconds later, and _isFrist makes
		// this happen only once.
		if (isSuccess &&int.Parse (emit_count.text) == 0&&_isFrist) {
			
			_isFrist = false;
			Invoke ("showWin", 2);
		}
		// Out of shots with no star: game over follows four seconds later. showGameOver checks
		// isTargetSuccess again, so if a star is reached during the delay the loss never shows.
		if (!isTargetSuccess && !_isFail && int.Parse (emit_count.text) == 0) {
			
			_isFail = true;
			Invoke ("showGameOver", 4);
		}

		//-----------手指控制小球未球框部分-------------------------------------------
		#region 手指控制小球未球框部分

		if (GameState.m_currentState == GameState._currentState.PlayGame) {
			if (Input.touchCount > 0) {
				// A new touch first launches any spawned but unlaunched ball along the previous
				// emitVector, then spawns a fresh ball only if the touch is in the click area and
				// the game is not paused.
				if (Input.touches [0].phase == TouchPhase.Began) {
					if (qiu) {
						if (!qiu.GetComponent<emitBallControl> ().isemit) {
						qiu.transform.FindChild ("jiantou1").gameObject.SetActive (false);
						qiu.transform.FindChild ("line").gameObject.SetActive (false);
						totalScore += qiu.GetComponent<emitBallControl> ().score;
						refreshScore ();
						qiu.GetComponent<CircleCollider2D> ().isTrigger = false;
						qiu.GetComponent<emitBallControl> ().isemit = true;
						qiu.GetComponent<Rigidbody2D> ().gravityScale = 1;
						qiu.transform.FindChild ("canying").gameObject.SetActive (true);
						qiu.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (emitVector.x, emitVector.y) * Mathf.Lerp (0, qiu.GetComponent<emitBallControl> ().power, 1 / maxLengh));
						} 
					}
					if (isClickArea&&!isPause) {

						isTouchUp = false;
						Vector3 worldPos = CameraToWorld (Input.mousePosition);
						touchBegan = new Vector3 (worldPos.x, worldPos.y, 0);
						// The ball appears at the touch point in world space, and the counter for
						// its type is incremented.
						qiu = (GameObject)Instantiate (qiuPrefab [qiuId], touchBegan, Quaternion.Euler (0, 0, 0));
						switch (qiuId) {
						case 0:
							qiu_1_count++;
							break;
						case 1:
							qiu_2_count++;
							break;
						case 2:
							qiu_3_count++;
							break;
						case 3:
							qiu_4_count++;
							break;
						}

					}
				}
				if (Input.touches [0].phase == TouchPhase.Moved) {
					if (isClickArea&&!isPause) {
						// While the guide preference is 1, the first drag hides guide panel 6.
						if (PlayerPrefs.GetInt ("yindao") == 1) {
							ui_panel [6].SetActive (false);
						}
						pos = CameraToWorld (Input.mousePosition);
						RotateTo ();

						// The arrow sprite depends on d - 10, where d is the drag distance. For
						// example, d = 10.1 gives jiantou1, d = 10.3 gives jiantou2 and d = 10.6
						// gives jiantou3.
						if (Vector3.Distance (touchBegan, pos) - 10 <= 0.2f) {
							qiu.transform.FindChild ("jiantou1").GetComponent<SpriteRenderer> ().sprite = jiantou1;
						} else if (Vector3.Distance (touchBegan, pos) - 10 > 0.2f && Vector3.Distance (touchBegan, pos) - 10 < 0.5f) {
							qiu.transform.FindChild ("jiantou1").GetComponent<SpriteRenderer> ().sprite = jiantou2;
						} else {
							qiu.transform.FindChild ("jiantou1").GetComponent<SpriteRenderer> ().sprite = jiantou3;
						}
						// The line's x scale is Lerp(0, 0.6, (d - 10) / 0.5), with the factor
						// clamped. For example, d = 10.25 gives 0.3, and any d of 10.5 or more
						// gives 0.6.
						qiu.transform.FindChild ("line").transform.localScale = new Vector3 (Mathf.Lerp (0, 0.6f, (Vector3.Distance (touchBegan, pos) - 10) / 0.5f), qiu.transform.FindChild ("line").transform.localScale.y, 0);
					}
				}
				// Release launches the ball. emitVector is begin minus end, so the ball flies
				// opposite the drag, scaled by Lerp(0, power, d * 5 / maxLengh). With maxLengh =
				// 1, a drag of 0.1 gives half power and a drag of 0.2 or more gives full power.
				if (Input.touches [0].phase == TouchPhase.Ended) {
					if (isClickArea&&!isPause) {
						isTouchUp = true;
						soundControl.getInstance ().playAddFouce ();
						qiu.transform.FindChild ("jiantou1").gameObject.SetActive (false);
						qiu.transform.FindChild ("line").gameObject.SetActive (false);

						isClickArea = false;
						refreshEmitCount ();
						RotateTo ();
						touchEnded = new Vector3 (pos.x, pos.y, 0);
						emitVector = -(touchEnded - touchBegan);
						totalScore += qiu.GetComponent<emitBallControl> ().score;
						refreshScore ();
						qiu.GetComponent<CircleCollider2D> ().isTrigger = false;
						qiu.GetComponent<emitBallControl> ().isemit = true;
						qiu.GetComponent<Rigidbody2D> ().gravityScale = 1;
						qiu.transform.FindChild ("canying").gameObject.SetActive (true);
						qiu.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (emitVector.x, emitVector.y) * Mathf.Lerp (0, qiu.GetComponent<emitBallControl> ().power, Vector3.Distance (touchBegan, touchEnded) * 5 / maxLengh));
					}
				}
			}
		}
		#endregion
	}
	private Vector3 CameraToWorld(Vector3 _cameraPos){
		return Camera.main.ScreenToWorldPoint (_cameraPos);
	}
	private void RotateTo() {
		// Turns the ball so its local down axis points along the drag (from touchBegan toward the
		// finger). Only the z angle is kept, so the ball stays flat in 2D.
		Quaternion quaternion = Quaternion.FromToRotation(-Vector2.up, pos - touchBegan);
		qiu.transform.rotation = Quaternion.Euler(0f, 0f, quaternion.eulerAngles.z);
	}
	//获取单例
	public static playgame getInstance(){
		return _playgame;
	}
	//更新发射次数
	public  void refreshEmitCount(){
		// Decrements the shot count shown in the label. At 1 or below it sets "0" and pauses, so
		// no further ball can be spawned.
		if (int.Parse (emit_count.text) > 1) {
			emit_count.text = (int.Parse (emit_count.text) - 1).ToString ();
		} else {
			emit_count.text = "0";

			isPause = true;
		}
	}

	//刷新分数
	public void refreshScore(){
		// isLose freezes the score display and the star state once the level has ended either way.
		if(!isLose){

			getScore.text = totalScore.ToString ();
			// Up to three passes, so a single large change can cross several thresholds. With
			// thresholds 30/50/90 and a total of 60 starting from scoreID 1: pass one reaches 2
			// stars' state (target 50), pass two reaches 3 (target 90), and pass three stops
			// because 60 is not below 50.
			for (int i = 0; i < 3; i++) {
				if (totalScore >= int.Parse (targetScore.text) && scoreID < 4) {
					scoreID++;

					// Case 1 cannot occur here, because scoreID has just been raised to at least
					// 2. Case 4 leaves targetScore unchanged, since there is no fourth threshold.
					switch (scoreID) {
					case 1:
						targetScore.text = starScores [scoreID - 1].ToString ();
						break;
					case 2:
						targetScore.text = starScores [scoreID - 1].ToString ();
						xing [0].GetComponent<UISprite> ().spriteName = "yx_xing";
						// The first star starts the countdown that Update runs.
						isTargetSuccess = true;

						daojishi.SetActive (true);
						soundControl.getInstance ().playAddStar ();
						soundControl.getInstance ().playDaojishi ();
						break;
					case 3:
						targetScore.text = starScores [scoreID - 1].ToString ();
						xing [1].GetComponent<UISprite> ().spriteName = "yx_xing";
						soundControl.getInstance ().playAddStar ();
						break;
					case 4:
						xing [2].GetComponent<UISprite> ().spriteName = "yx_xing";
						soundControl.getInstance ().playAddStar ();
						break;
					}
				
				}else if(scoreID >= 2) {
					// When the total falls below the threshold of the star just earned, that star
					// is taken back. Dropping back to 1 cancels the countdown, resets its label to
					// "3" and hides the next-level button.
					if (totalScore < starScores [scoreID - 2]) {
						scoreID--;
						switch (scoreID) {
						case 1:
							targetScore.text = starScores [scoreID - 1].ToString ();
							xing [0].GetComponent<UISprite> ().spriteName = "yx_xing_1";
							nextLevel.SetActive (false);
							_time = 0;
							daojishi.GetComponent<UILabel> ().text = "3";
							daojishi.SetActive (false);
							soundControl.getInstance().stopDaojishi();
							isTargetSuccess = false;
							isSuccess = false;

							break;
						case 2:
							targetScore.text = starScores [scoreID - 1].ToString ();
							xing [1].GetComponent<UISprite> ().spriteName = "yx_xing_1";
							break;
						case 3:
							targetScore.text = starScores [scoreID - 1].ToString ();
							xing [2].GetComponent<UISprite> ().spriteName = "yx_xing_1";
							break;

						}


					}
				}else {
					// With no star and the target not yet met, no countdown may run.
					isTargetSuccess = false;
				}
			}


		}
	}
	//游戏成功退回
	public void winGoMenu(){
		// The level's end calls LSclosedMusic, so leaving for the menu turns the background music
		// back on if it was off.
		if (soundControl.getInstance ().backgroundMusicTurnOff) {
			soundControl.getInstance ().openMusic ();
		}
		UseAndroidMethod.closeBanner ();
		showAdmob ();
		Application.LoadLevel ("mainmenu");
	}
	//菜单返回
	public void back(){
		if (GameState.m_currentState == GameState._currentState.PlayGame || GameState.m_currentState == GameState._currentState.Dead) {


			if (soundControl.getInstance ().backgroundMusicTurnOff) {
				soundControl.getInstance ().openMusic ();
			}

		}
		UseAndroidMethod.closeBanner ();
		showAdmob ();

		Application.LoadLevel ("mainmenu");
	}
	//游戏失败退回
	public void gameoverBack(){
		UseAndroidMethod.closeBanner ();
		showAdmob ();
		Application.LoadLevel ("mainmenu");
	}
	//游戏失败重继
	public void gameoverRestart (){
		// Plays the game-over panel backwards; when it finishes, gameoverClose reloads the scene.
		// showGameOver removes this handler before it plays the panel forward, so the opening
		// animation never triggers a reload.
		ui_panel [3].GetComponent<TweenPosition> ().enabled = true;
		ui_panel [3].GetComponent<TweenPosition> ().PlayReverse ();
		EventDelegate.Add (ui_panel [3].GetComponent<TweenPosition> ().onFinished, gameoverClose);//点击关闭
	}
	//重继
	public void restart(){
		showAdmob ();
		if (soundControl.getInstance ().backgroundMusicTurnOff) {
			soundControl.getInstance ().openMusic ();
		}
		Application.LoadLevel ("playgame");
	}
	//提示框点击关闭
	public void tishi_back(){
		ui_panel [2].SetActive (false);
	}
	//胜利后 下一关
	public void btn_win_NextLevel(){
		if (soundControl.getInstance ().backgroundMusicTurnOff) {
			soundControl.getInstance ().openMusic ();
		}

		// "level" holds the highest unlocked level. When replaying an older level, only useLevel
		// advances; otherwise the next level is unlocked and selected. On the last level (60) the
		// player returns to the menu.
		if (maxLevel != PlayerPrefs.GetInt ("useLevel")) {
			if (PlayerPrefs.GetInt ("level") > PlayerPrefs.GetInt ("useLevel")) {
				PlayerPrefs.SetInt ("useLevel", PlayerPrefs.GetInt ("useLevel") + 1);

			} else {
				PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("useLevel") + 1);
				PlayerPrefs.SetInt ("useLevel", PlayerPrefs.GetInt ("level"));
			}

			Application.LoadLevel ("playgame");
		} else {
			Application.LoadLevel ("mainmenu");
		}
	}

	public void btn_nextLevel(){

		// Outside the Win state this tries showWin, which only acts once isSuccess is set.
		if (GameState.m_currentState == GameState._currentState.Win) {
			btn_win_NextLevel ();
		} else {
			showWin ();
		}

	}
	public void unityAD(){
		noDestroy.Button_ShowAds ();
	}
	//继续游戏
	public void pause_Countine(){
		// The panel slides back, and close hides it when the tween ends; showPause removes close
		// before playing forward, so the panel stays visible while it opens.
		isPause = false;
					ui_panel [1].GetComponent<TweenPosition> ().enabled = true;
		ui_panel [1].GetComponent<TweenPosition> ().PlayReverse ();
		EventDelegate.Add (ui_panel [1].GetComponent<TweenPosition> ().onFinished, close);//点击关闭
	}
	//显示提示框
	public void showGameOver(){
		// isGameOverOne makes this run at most once per level, and a reached star blocks it
		// entirely.
		if (!isTargetSuccess && !isGameOverOne) {
			GameState.m_currentState = GameState._currentState.Dead;
			isGameOverOne = true;
			showAdmob ();
			UseAndroidMethod.failLevel (PlayerPrefs.GetInt ("useLevel").ToString());
			soundControl.getInstance().LSclosedMusic();
			soundControl.getInstance ().playLose ();
			isPause = true;
			isLose = true;
			if (maxLevel != PlayerPrefs.GetInt ("useLevel")) {

				// The btn_ad button appears only when failing the newest unlocked level, and never
				// on levels 21 and 42. On level 60 its state is left as it is.
				if (PlayerPrefs.GetInt ("level") == PlayerPrefs.GetInt ("useLevel")) {
					if (PlayerPrefs.GetInt ("useLevel") != 21&& PlayerPrefs.GetInt ("useLevel") !=42) {
						ui_panel [3].gameObject.transform.FindChild ("Sprite/btn_ad").gameObject.SetActive (true);
					} else {
						ui_panel [3].gameObject.transform.FindChild ("Sprite/btn_ad").gameObject.SetActive (false);
					}
				} else {
					ui_panel [3].gameObject.transform.FindChild ("Sprite/btn_ad").gameObject.SetActive (false);
				}
			}

			ui_panel [3].SetActive (true);
			ui_panel [3].GetComponent<TweenPosition> ().enabled = true;
			ui_panel [3].GetComponent<TweenPosition> ().PlayForward ();
			EventDelegate.Remove (ui_panel [3].GetComponent<TweenPosition> ().onFinished, gameoverClose);//点击关闭

		}
	}
	public void showWin(){
		// Only after the countdown has finished, and only once per level through isSuccessFrist.
		if (isSuccess && !isSuccessFrist) {
			GameState.m_currentState = GameState._currentState.Win;
			showAdmob ();
			// Stars are saved per level under "level_N" only when they improve, and maxStarCount
			// is changed by the difference. For example, a previous 1 star improved to 3 (scoreID
			// 4) adds 3 - 1 = 2.
			if (PlayerPrefs.GetInt ("level_" + PlayerPrefs.GetInt ("useLevel").ToString ()) <scoreID-1) {
				if (PlayerPrefs.GetInt ("level_" + PlayerPrefs.GetInt ("useLevel").ToString ()) >= 0) {
					PlayerPrefs.SetInt ("maxStarCount",PlayerPrefs.GetInt ("maxStarCount")-PlayerPrefs.GetInt ("level_" + PlayerPrefs.GetInt("useLevel").ToString ())+ scoreID-1);
				}
				PlayerPrefs.SetInt ("level_" + PlayerPrefs.GetInt ("useLevel").ToString (), scoreID-1);
			}


			if (PlayerPrefs.GetInt ("maxStarCount") < 47) {
				if (PlayerPrefs.GetInt ("useLevel") == 21) { 
					Application.LoadLevel ("mainmenu");
					return;
				}
			} else {
				PlayerPrefs.SetInt ("two", 1);
				if (PlayerPrefs.GetInt ("level") < 22) {
					PlayerPrefs.SetInt ("level", 22);
					

				}	
			}
		if (PlayerPrefs.GetInt ("maxStarCount") < 105) {
			if (PlayerPrefs.GetInt ("useLevel") == 42) {
				Application.LoadLevel ("mainmenu");
				return;
			}
		} else {
			PlayerPrefs.SetInt ("three", 1);
			if (PlayerPrefs.GetInt ("level") < 43) {
				PlayerPrefs.SetInt ("level", 43);
			}	

		}

		
				
		// Finishing the newest unlocked level unlocks the next one.
		if (PlayerPrefs.GetInt ("level") == PlayerPrefs.GetInt ("useLevel")) {
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("useLevel") + 1);
		}
			isLose = true;
			isSuccessFrist = true;
			soundControl.getInstance ().LSclosedMusic ();
			soundControl.getInstance ().playSuccess ();
			UseAndroidMethod.finishLevel (PlayerPrefs.GetInt ("useLevel").ToString ());
			ui_panel [4].SetActive (true);
		}


	}
	private void gameoverClose(){
		isPause = false;
		if (soundControl.getInstance ().backgroundMusicTurnOff) {
			soundControl.getInstance ().openMusic ();
		}
		Application.LoadLevel ("playgame");
	}
	//显示暂停
	public void showPause(){
		if (GameState.m_currentState == GameState._currentState.PlayGame) {
			isPause = true;
			ui_panel [1].SetActive (true);
			ui_panel [1].GetComponent<TweenPosition> ().enabled = true;
			ui_panel [1].GetComponent<TweenPosition> ().PlayForward ();
			EventDelegate.Remove (ui_panel [1].GetComponent<TweenPosition> ().onFinished, close);//点击关闭
		}
	}
	//暂停界面关闭
	public void close(){
		ui_panel [1].SetActive (false);
	}
	public void closeHelp(){
		ui_panel [0].SetActive(false);
	}
	public void pause_Help(){
		ui_panel [0].SetActive(true);
	}
	//选择发射球
	public void selectQiu(int id){
		if (GameState.m_currentState == GameState._currentState.PlayGame) {
			for (int i = 0; i < 4; i++) {
				btn_qiu [i].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 0.3f);
				btn_qiu[i].transform.FindChild("Sprite").gameObject.SetActive(false);
			}

			btn_qiu [id].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 1);
			btn_qiu [id].transform.FindChild("Sprite").gameObject.SetActive(true);
			qiuId =id;
			PlayerPrefs.SetInt ("qiuid", qiuId);
		}
	}
	public void showAdmob(){
		// Each call counts once. When the count reaches 3 and isshowad is set, an interstitial is
		// shown, the count resets and isshowad is cleared; noDestroy is responsible for setting it
		// again.
		noDestroy._getInstance.admobCount++;
		if (noDestroy._getInstance.admobCount >= 3 && noDestroy._getInstance.isshowad == true) {
			UseAndroidMethod.DisplayInterstitial (UseAndroidMethod.OTHER);
			noDestroy._getInstance.isStartTime = true;
			noDestroy._getInstance.isshowad = false;
			noDestroy._getInstance.admobCount = 0;
		}
	}

	//音乐界面
	public void clickOption(){
		ui_panel [5].SetActive (true);
		// In the saved preference 0 means on and 1 means off. The toggle knob sits at x = 24 for
		// on and x = -24 for off.
		int temp_sound = PlayerPrefs.GetInt ("sound");
		switch (temp_sound) {
		case 0:
			sound.GetComponent<UIButton> ().normalSprite = "on";
			sound.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (24, 0, 0);
			isOpenSound = true;
			break;
		case 1:
			sound.GetComponent<UIButton> ().normalSprite = "off";
			sound.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (-24, 0, 0);
			isOpenSound = false;
			break;
		}
		int temp_music = PlayerPrefs.GetInt ("music");
		switch (temp_music) {
		case 0:
			backgroundMusic.GetComponent<UIButton> ().normalSprite = "on";
			backgroundMusic.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (24, 0, 0);
			isOpenMusic = true;
			break;
		case 1:
			backgroundMusic.GetComponent<UIButton> ().normalSprite = "off";
			backgroundMusic.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (-24, 0, 0);
			isOpenMusic = false;
			break;
		}

	}
	public void closedOption(){
		ui_panel [5].SetActive (false);
	}
	//音效
	public void btn_sound(){


		// Flips the state first, then saves it in the inverse encoding (off as 1, on as 0) and
		// applies it through soundControl.
		isOpenSound = !isOpenSound;
			switch (isOpenSound) {
			case false:
				sound.GetComponent<UIButton> ().normalSprite = "off";
				sound.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (-24, 0, 0);
				isOpenSound = false;
				PlayerPrefs.SetInt ("sound",1);
				soundControl.getInstance ().closedSound ();
				break;
			case true:
				sound.GetComponent<UIButton> ().normalSprite = "on";
				sound.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (24, 0, 0);
				isOpenSound = true;
				PlayerPrefs.SetInt ("sound",0);
				soundControl.getInstance ().openSound ();
				break;
		}
			
	}
	public void btn_backtroundMusic(){
		isOpenMusic = !isOpenMusic;

			switch (isOpenMusic) {
			case false:
				backgroundMusic.GetComponent<UIButton> ().normalSprite = "off";
				backgroundMusic.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (-24, 0, 0);
				isOpenMusic = false;
				PlayerPrefs.SetInt ("music",1);
				soundControl.getInstance ().closedMusic ();
				break;
			case true:
				backgroundMusic.GetComponent<UIButton> ().normalSprite = "on";
				backgroundMusic.transform.FindChild ("Sprite").transform.localPosition = new Vector3 (24, 0, 0);
				isOpenMusic = true;
				PlayerPrefs.SetInt ("music",0);
				soundControl.getInstance ().openMusic ();
				break;
		}
	}
	/// <summary>
	/// A timed highlight that runs across the ball buttons: 0.1–0.3 s lights button 0, then each
	/// later window fades the previous button and lights the next, until everything is faded after
	/// 1.6 s and isAlpha turns off.
	/// </summary>
	public void alphajishi(){
		_alphaTime += Time.deltaTime;
		if (_alphaTime> 0.1f && _alphaTime <= 0.3f) {
			btn_qiu [0].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 1);
		} else if (_alphaTime > 0.3f && _alphaTime <= 0.6f) {
			btn_qiu [0].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 0.3f);
			btn_qiu [1].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 1);
		}else if (_alphaTime > 0.6f && _alphaTime <= 1.1f) {
			btn_qiu [1].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 0.3f);
			btn_qiu [2].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 1);
		}else if (_alphaTime > 1.1f && _alphaTime <= 1.6f) {
			btn_qiu [2].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 0.3f);
			btn_qiu [3].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 1);
		}
		else if (_alphaTime > 1.6f){
			btn_qiu [3].GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1, 0.3f);
			isAlpha = false;
		}




	}
	public void closedRedTips(){
		// Closes a tip panel opened in Start and lets launching resume; closed_13 and closed_25 do
		// the same for panels 8 and 9.
		isPause = false;
		ui_panel [7].SetActive (false);
	}
	public void closed_13(){
		isPause = false;
		ui_panel [8].SetActive (false);
	}
	public void closed_25(){
		isPause = false;
		ui_panel [9].SetActive (false);
	}
	public void qiushow(){
		// Shrinks the win panel back from full scale over 0.3 s, then re-activates it one second
		// later through Invoke by method name.
		ui_panel [4].GetComponent<TweenScale> ().from = new Vector3 (1, 1, 1);
		ui_panel [4].GetComponent<TweenScale> ().duration = 0.3f;
		ui_panel [4].GetComponent<TweenScale> ().PlayReverse ();
		Invoke ("active", 1);
	}
	public void active(){
		ui_panel [4].SetActive (true);
	}
	public void noAD_back(){
		ui_panel [11].SetActive (false);

	}
}
