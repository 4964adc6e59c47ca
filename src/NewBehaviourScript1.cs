/*
 * Drives one level's HUD and outcome. Awake clears shared static and PlayerPrefs state through
 * Reset and finds the two cameras. Start adapts the controls to the stored gameMode, applies the
 * sound setting, routes every button to OnButtonClk, fetches a remote image and starts an
 * elapsed-seconds counter. Update watches GameConstant.winner and the crash PlayerPrefs flag,
 * which this class only ever clears, to show the finish or crash panel and advance the saved
 * level. Time.timeScale survives scene loads, so it is set back to 1 before each load.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Text;

public class NewBehaviourScript1 : MonoBehaviour {

	public GameObject img;
	string package;
	public GameObject _truck;
	public static int score =0;
	public UILabel lapstxt;
	public UILabel _levelText;
	public UILabel _timerTxt;
	public UILabel _currentLvl;
	public GameObject  car;
	public GameObject popup;
	public GameObject checkPoint;	
	public UILabel timer;
	public GameObject PlayBtn;
	public GameObject pauseBtn;
	public static int baseTime;
	public GameObject MoreGames;
	public GameObject mainScreenPanel;
	public GameObject GameOverPanel;
	public GameObject finishPanel;
	public GameObject crashPanel;
	public GameObject ReloadBtn;
	public GameObject MainMenuBtn;
	public GameObject moreGamesBtn2;
	public GameObject NextBtn;
	public GameObject musicBg;
	public GameObject gameOver;

	public UILabel Rank;
	public UILabel BestTime;

	public UILabel Player1Time;
	public UILabel Player2Time;
	public UILabel Player3Time;

	public UILabel Player1Coins;
	public UILabel Player2Coins;
	public UILabel Player3Coins;
	
	private float times;
	
	public GameObject soundoffBtn;
	public GameObject soundonBtn;
	public GameObject mainmenu2;
	
	public GameObject moreGamePause;
	public GameObject Restart;
	
	public  GameObject stearing ;
	public GameObject brk ;
	public GameObject[] levels;
	
	public GameObject[] levelObj;
	int finishShown=0;
	AdmobVNTIS admob;
	AdmobVNTIS_Interstitial admobInterstitial;
	
	void Awake()
	{
		
		Reset();
		firstCam= GameObject.Find("backCam");
		// Looked up while still active because GameObject.Find skips inactive objects, then hidden
		// so backCam starts as the view and the camera button can swap to it later.
		secondCam_2= GameObject.Find(car.name+"/frontCam_2");
		if(secondCam!=null)
		{
			Debug.Log("bac Cam is:: "+secondCam);
			secondCam.SetActive(false);
		}
		if(secondCam_2!=null)
		{
			Debug.Log("secondCam_2 Cam is:: "+secondCam_2);
			secondCam_2.SetActive(false);
		}
		

	}
	
	void  Start ()
	{
        h = 0;
        // gameMode 0 shows the steering control and places the brake at one spot, 1 hides steering
        // and moves the brake, and 3 only hides steering. Any other value leaves the scene layout
        // as it is.
        if (PlayerPrefs.GetInt("gameMode") == 0)
        {
            stearing.SetActive(true);
            brk.transform.localPosition = new Vector3(96.3f, 3.4f, 92f);
        }
        else if (PlayerPrefs.GetInt("gameMode") == 1)
        {
            stearing.SetActive(false);
            brk.transform.localPosition = new Vector3(94f, 3.4f, 92f);
        }
        else if (PlayerPrefs.GetInt("gameMode") == 3)
        {
            stearing.SetActive(false);
        }
        // Replaces the 180 that Reset set in Awake, so timerCount counts elapsed seconds upward
        // from 0.
        baseTime = 0;
		_topSpeed=80;
		_timeLeft=0;
		// levelNo is 1-based: level 1 enables levelObj[0], so it must lie between 1 and the array
		// length.
		levelObj[GameConstant.levelNo-1].SetActive(true);
		_currentLvl.text="Level: "+GameConstant.levelNo.ToString();
		PlayerPrefs.SetFloat("distance",8.47f);
		PlayerPrefs.SetFloat("height",3.91f);
		 PlayerPrefs.SetInt("score",0);
		 
		 finishShown=0;
		 
		 // Snd 0 means muted: the volume drops to 0 and the soundoff button is the one shown.
		 if(PlayerPrefs.GetInt("Snd")==0)
		{
			AudioListener.volume=0;
			soundonBtn.SetActive(false);
			soundoffBtn.SetActive(true);
			
		}
		else
		{
			AudioListener.volume=1;
			soundonBtn.SetActive(true);
			soundoffBtn.SetActive(false);
			
		}

		// The banner is requested only on Android and needs a scene object named AdmobVNTISObject.
		if (Application.platform == RuntimePlatform.Android) {
						admob = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
						admob.showBanner ();
				} 
				

		PlayerPrefs.SetInt("comp",2);
		
		
		// All buttons share one handler, which picks the action by the clicked object's name. A
		// renamed button therefore loses its action, and a name with no matching case does
		// nothing.
		UIEventListener.Get(pauseBtn).onClick+=OnButtonClk;
		UIEventListener.Get(PlayBtn).onClick+=OnButtonClk;
		UIEventListener.Get(MoreGames).onClick+=OnButtonClk;
		UIEventListener.Get(ReloadBtn).onClick+=OnButtonClk;
		UIEventListener.Get(NextBtn).onClick+=OnButtonClk;
		UIEventListener.Get(MainMenuBtn).onClick+=OnButtonClk;
		UIEventListener.Get(moreGamesBtn2).onClick+=OnButtonClk;	
		UIEventListener.Get(soundoffBtn).onClick+=OnButtonClk;
		UIEventListener.Get(soundonBtn).onClick+=OnButtonClk;		
		UIEventListener.Get(mainmenu2).onClick+=OnButtonClk;
		UIEventListener.Get(moreGamePause).onClick+=OnButtonClk;
		UIEventListener.Get(Restart).onClick+=OnButtonClk;
		
		UIEventListener.Get(cameraBtn).onClick+=OnButtonClk;
		
		UIEventListener.Get(img).onClick+=OnButtonClk;
		
		
		// WaitForRequest parses the reply and may then load the image shown on img.
		string url="http://ads.example/ads_xml/xml.php";
		WWW www = new WWW(url);
		StartCoroutine(WaitForRequest(www));
		
		
		
		 times = baseTime;
		 // Started by name. Each run adds one second and then starts the next run, and because
		 // WaitForSeconds uses scaled time, the count freezes while timeScale is 0.
		 StartCoroutine("timerCount");
		 
	}
	
	
	void OnButtonClk(GameObject obj)
	{
		
		
		switch(obj.name)
		{
			
			
		case("reset"):
		Debug.Log("ResetBtnCalled...");
				Time.timeScale=1;
				Application.LoadLevel("GameScene");
				
				break;
		
		
			
    	// Volume is muted here, and restored under PlayBtn, only when the sound setting is on, so
    	// pausing never unmutes a muted game. A timeScale of 0 also halts physics and timerCount.
    	case("PauseBtn"):
			if(PlayerPrefs.GetInt("Snd")==1)
			{
				AudioListener.volume=0;
			}
		PlayBtn.SetActive(true);        
        pauseBtn.SetActive(false);
		Time.timeScale=0f;				
		break;
		case("PlayBtn"):   
		if(PlayerPrefs.GetInt("Snd")==1)
			{
				AudioListener.volume=1;
			}
		PlayBtn.SetActive(false);        
        pauseBtn.SetActive(true);
		Time.timeScale=1;
		break;    
		case("mainmenuBtn"): 
			Reset();
			Time.timeScale=1;
			Application.LoadLevel("_MenuPage");
			Debug.Log("main manu btn clk");
		break; 
		
		// The SoundOff button is the one visible while muted, so clicking it turns sound on and
		// stores Snd=1, and SoundOn does the opposite. Either way the two buttons swap visibility.
		case("SoundOff"): 
		soundoffBtn.SetActive(false);
		soundonBtn.SetActive(true);
		AudioListener.volume=1;
		PlayerPrefs.SetInt("Snd",1);
		break;
		
		case("SoundOn"): 
		AudioListener.volume=0;
		soundoffBtn.SetActive(true);
		soundonBtn.SetActive(false);
		PlayerPrefs.SetInt("Snd",0);
		break;
		
		// Update's finish block has already advanced GameConstant.levelNo, so it names the next
		// level when the loading page opens.
		case("nextBtn"):
		Reset();
		PlayerPrefs.SetInt("only",1);
		PlayerPrefs.SetInt("reload",1);
		Time.timeScale=1;
		Debug.Log("level clicked :"+GameConstant.levelNo);
		Application.LoadLevel("_LoadingPage");
		break;
		case("reloadBtn"):
		Debug.Log("reload");
		Time.timeScale=1;
		PlayerPrefs.SetInt("only",1);
		PlayerPrefs.SetInt("reload",1);
		
		Application.LoadLevel("_LoadingPage");

		break;
		
		case("cameraBtn"):   
		Debug.Log("CemerabtnCalled...");
		
				if(firstCam.activeSelf)
				{
					firstCam.SetActive(false);
					secondCam_2.SetActive(true);
		
				
				}
				else
				{
					firstCam.SetActive(true);
					secondCam_2.SetActive(false);
				}
				break; 
		
		case("MoreGBtn"):
				Application.OpenURL("market://search?q=pub:Sample+Studio");
				break;
				
		case("img"):
		OpenthisUrl();
		break;
			
		}
	}
	
	
	void postStarData()
	{
		// Nine slots, one per level. If starData is empty they stay null and are written back as
		// empty pieces between the pipes.
		string[] stat=new string[9];
		string datas=PlayerPrefs.GetString("starData");
		if(datas!=string.Empty)
		{
			char[] delimiterChars = { '|'};
			stat = datas.Split(delimiterChars);
			Debug.Log(stat.Length);
		}
		
		int bestScore=Mathf.RoundToInt(times);
		string star=string.Empty+UnityEngine.Random.Range(1,3);
		
		
		if(menu.userlevel==1)
		{
			// Random.Range with int arguments excludes the upper bound, so these per-level values
			// are 1 or 2.
			PlayerPrefs.SetInt("l1star",UnityEngine.Random.Range(1,3));	
		
		}
		if(menu.userlevel==2)
		{
			PlayerPrefs.SetInt("l2star",UnityEngine.Random.Range(1,3));	
		
		}
		if(menu.userlevel==3)
		{
			PlayerPrefs.SetInt("l3star",UnityEngine.Random.Range(1,3));			
		}
		if(menu.userlevel==4)
		{
			PlayerPrefs.SetInt("l4star",UnityEngine.Random.Range(1,3));			
		}
		if(menu.userlevel==5)
		{
			PlayerPrefs.SetInt("l5star",UnityEngine.Random.Range(1,3));			
		}
		if(menu.userlevel==6)
		{
			PlayerPrefs.SetInt("l6star",UnityEngine.Random.Range(1,3));			
		}
		if(menu.userlevel==7)
		{
			PlayerPrefs.SetInt("l7star",UnityEngine.Random.Range(1,3));			
		}
		if(menu.userlevel==8)
		{
			PlayerPrefs.SetInt("l8star",UnityEngine.Random.Range(1,3));			
		}
		if(menu.userlevel==9)
		{
			PlayerPrefs.SetInt("l9star",UnityEngine.Random.Range(1,3));			
		}
		
		// A rounded time at or above baseTime gives 1, at least half of it gives 2, and at least a
		// third gives 3. Below a third, the random 1 or 2 from above is kept. Example: with
		// baseTime 90 and a time of 40, the tests give 40<90 and 80<90, then 120>=90, so the star
		// is 3.
		if(bestScore>=baseTime)
		{
			star="1";
		}
		else if((bestScore*2)>=baseTime && bestScore<baseTime)
		{
			star="2";
		}
		else if((bestScore*3)>=baseTime && (bestScore*2)<baseTime)
		{
			star="3";
		}
		
		string result=string.Empty;
		// Rebuilds the pipe-joined string with the slot at userlevel-1 replaced. With nine slots
		// the result holds eight pipes.
		for (int i = 0; i < stat.Length; i++)
		{
			if(i==menu.userlevel-1)
			{
				result+=star;
			}
			else
			{
				result+=stat[i];
			}
			if(i<stat.Length-1)
			{
				result+="|";
			}
			
		}
		Debug.Log("result"+result);
		PlayerPrefs.SetString("starData", result);
		
	}
	// Update is called once per frame
	void Update () {
		
		
		// Music stays off once the level is won, as the level-complete block below turns it off.
		if(PlayerPrefs.GetInt("music")==0 || GameConstant.winner)
		{
			// Checked every frame, so a change to the music setting takes effect at once.
			musicBg.GetComponent<AudioSource>().enabled=false;
		}
		else
		{
			musicBg.GetComponent<AudioSource>().enabled=true;
		}
		// finishShown keeps this block to a single run per level, even though winner stays true on
		// later frames.
		if(GameConstant.winner  && finishShown==0)
		{
			Debug.Log("Called GameFinish PopUP......");
			// Stops timerCount, which freezes the shown time, along with any image download still
			// running.
			StopAllCoroutines();
			finishShown=1;
			
		if(PlayerPrefs.GetInt("Snd")==0)
			{
				gameOver.GetComponent<AudioSource>().enabled=false;
				musicBg.GetComponent<AudioSource>().enabled=false;
			}
			else
			{
				gameOver.GetComponent<AudioSource>().enabled=true;
				musicBg.GetComponent<AudioSource>().enabled=false;
			}
		
		
		
			
			
			// Level 9 is the last one: progress wraps to level 1 and is saved, and only Reload is
			// offered.
			if(GameConstant.levelNo==9)
			{
				_levelText.text="Game Finished\n"+"Tap More Games";
				Debug.Log("Called GameFinish PopUP......");
				
				
				mainScreenPanel.SetActive(false);
				GameOverPanel.SetActive(true);
				finishPanel.SetActive(true);
				ReloadBtn.SetActive(true);
				car.SetActive(false);
				
				GameConstant.levelNo =1;
				PlayerPrefs.SetInt("level",GameConstant.levelNo);
			}
			else
			{
				_levelText.text="Level "+GameConstant.levelNo.ToString()+" Completed";				
				// Saved progress advances only when the finished level equals the saved one.
				// Example: with level 5 saved, finishing level 3 sets levelNo to 4 but keeps 5
				// saved, while finishing level 5 saves 6.
				if(PlayerPrefs.GetInt("level")==GameConstant.levelNo)
				{
					GameConstant.levelNo++;
					PlayerPrefs.SetInt("level",GameConstant.levelNo);
				}
				else
				{
					GameConstant.levelNo++;
				}
				
				mainScreenPanel.SetActive(false);
				GameOverPanel.SetActive(true);
				finishPanel.SetActive(true);
				NextBtn.SetActive(true);
				ReloadBtn.SetActive(false);
				car.SetActive(false);
				
				
			}
			PlayerPrefs.SetInt("doits",0);
			Time.timeScale=1;	
		}
		
		// The flag is cleared at once so the crash panel is set up only once per crash. The car
		// controller stays disabled and time stays frozen until a button sets timeScale back to 1
		// and loads a scene.
		if(PlayerPrefs.GetInt("crash")==1)
		{
			Debug.Log("in code");
			PlayerPrefs.SetInt("crash",0);
			mainScreenPanel.SetActive(false);
			GameOverPanel.SetActive(true);
			crashPanel.SetActive(true);
			ReloadBtn.SetActive(true);
			timeOut=true;
			car.GetComponent<CarControllerV2>().enabled = false;
			Time.timeScale=0;	
		}
	}
	
	static int _timeLeft=0;
	public UILabel _timeLeftLabel;
	 void ShowLeftTime()
	{
		_timeLeft=baseTime;
		Debug.Log("LeftTime is::: "+_timeLeft);
	}
	
	static float _topSpeed=80.0f;
	public UILabel _topSpeedLabel;
	public UILabel _damageLabel;
	public UILabel _timerLeft;
	



	
	
	IEnumerator timerCount()
	{
		
		baseTime++;
		_timerTxt.text=baseTime.ToString();
		yield return new WaitForSeconds(1);
		
		StartCoroutine("timerCount");
		
	}
	
	GameObject firstCam;
	GameObject secondCam;
	
	GameObject secondCam_2;
	public  GameObject cameraBtn;
	
	int h;
	public static bool timeOut;
	
	
	IEnumerator loadScene(string loadscene)
	{
		
		// Time.timeScale is global and survives scene loads, so it is set to 1 to keep the next
		// scene from starting frozen after a pause or crash.
		System.GC.Collect();
        AsyncOperation async = Application.LoadLevelAsync(loadscene);
        Time.timeScale=1;
        yield return async;
		
	}
	
	/// <summary>
	/// Static fields and PlayerPrefs survive scene loads, so this returns the input flags, the
	/// parking and wheel flags, race positions, timers and the crash flag to their start values. It
	/// runs in Awake and before the menu and next-level loads.
	/// </summary>
	public static void Reset()
	{
		
		PlayerPrefs.SetInt("first",0);
		GameConstant.winner=false;
		GameConstant._isParking=false;
		PlayerPrefs.SetInt("nowstop",0);
		PlayerPrefs.SetInt("skid",0);
		PlayerPrefs.SetFloat("speed",0);
		PlayerPrefs.SetInt("speedPressed",0);
		
		PlayerPrefs.SetFloat("back",0);
		PlayerPrefs.SetInt("backPressed",0);
		
		PlayerPrefs.SetFloat("up",0);
		PlayerPrefs.SetInt("upPressed",0);
		
		PlayerPrefs.SetFloat("down",0);
		PlayerPrefs.SetInt("downPressed",0);
		
		PlayerPrefs.SetInt("comp",0);
		PlayerPrefs.SetInt("backss",0);
		PlayerPrefs.SetInt("launch",0);
		cube3.nowreset=false;
		GameFinishScript.comp=false;
		
		PlayerPrefs.SetInt("Player1Time",0);
		PlayerPrefs.SetInt("Player2Time",0);
		PlayerPrefs.SetInt("Player3Time",0);
	PlayerTimer._pos=1;
	PlayerTimer._yourPos=0;
	PlayerTimer._player1Pos=0;
	PlayerTimer._player2Pos=0;
	PlayerTimer._player3Pos=0;
 		
	PlayerTimer._yourTime=null;
	PlayerTimer._player1Time=null;
	PlayerTimer._player2Time=null;
	PlayerTimer._player3Time=null;
	
	baseTime=180;
	_topSpeed=80.0f;
	_timeLeft=0;
	PlayerTimer._damage=0;
	
		timeOut=false;	
		GameConstant.winner=false;
		GameConstant.wl1=false;
		GameConstant.wl2=false;
		GameConstant.wl3=false;
		GameConstant.wl4=false;		
		PlayerPrefs.SetInt("crash",0);		
		
	}
	
	internal void ActivateObject()
	{
	}
	
	public void resetTruckPosition()
	{
	}
	 void EnableRigidbodyComponent()
	{
	}
	IEnumerator WaitForRequest(WWW www)
    {
        yield return www;  

        // check for errors
        string url = null;
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.data);

            // The reply is split on ###. Piece 0 becomes the package name used by OpenthisUrl,
            // piece 1 becomes the image URL, and any later pieces are ignored.
            var result = Regex.Split(www.data, "###");
            for (int i=0; i<result.Length; i++)
            {

                Debug.Log(result[i]);
                if (i == 0)
                {
                    package = result[i];
                }
                if (i == 1)
                {
                    url = result[i];
                }
            }
            Debug.Log("The package name::: "+ package);
            Debug.Log("The package name::: "+url);
			
            StartCoroutine(RealLoadImage(package, url));
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }
	
	
	IEnumerator RealLoadImage(string package, string imageUrl)
	{
		WWW imageURLWWW = new WWW(imageUrl);
		yield return imageURLWWW;
		
		// A download that yields no texture hides img, so the clickable image disappears.
		if(imageURLWWW.texture != null)
		{
			img.GetComponent<UITexture>().mainTexture = imageURLWWW.texture;
		} else {
			img.SetActive (false);
		}
		
		yield return null;
	}
	
	public void OpenthisUrl()
	{
		// The package is escaped so it forms a single query value. Before a reply arrives it is
		// null, so an empty id is sent.
		Application.OpenURL("market://details?id=" + Uri.EscapeDataString(package ?? string.Empty));
	}
	
}
