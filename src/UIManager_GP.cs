/*
 * Drives the gameplay screen's end states and buttons. Start resets the time scale and copies the
 * level number from GameManager. CompleteFun or FailFun then shows its result panel once, and the
 * two flags make whichever comes first win. Completion adds that level's points to the saved total
 * and advances the unlock counter of its ten-level group. The remaining methods load scenes, pause
 * by shrinking the time scale, toggle audio and cycle three cameras.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager_GP : MonoBehaviour
{
    public GameObject CompletePanel;

    public GameObject FailPanel;

    public GameObject PausePanel;

    public GameObject RatingPanel;




    public static UIManager_GP _instance;

    public int[] CompletePoints;

    public int levelno;

    public Text CompletePointsText;

    bool iscomplete;

    bool isfailed;

    public GameObject LoadingPanel;

    public Slider slider;

    public Text ProgressText;

    public float[] Distance;

    public float[] hight;

    public int index;


    public Slider TimeSlider;
    public Text time_text;

    public Text Level_text;

    public Transform CamPivot;
    public bool inParking;
    Vector3 PivotPosOrignal;
    
	public Button soundon;
	public Button soundoff;
	public Camera NewCamera;
	public Camera OldCamera;
    public GameObject[] camera;

	public int index1;
    // Use this for initialization
    void Start()
    {
		if(!_instance)
		{
			_instance = this;
		}


        index1=0;

        
        // Time.timeScale persists across scene loads, so this undoes a pause left over from the
        // previous scene.
        Time.timeScale=1;
        // Relies on GameManager's Start having already set its instance and level.
        levelno=GameManager._instance.levelno;

		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();

    }


    // Update is called once per frame
    void Update()
    {

    }





    public void CompleteFun()
    {
        AudioManagerBG._instance.stopMusic();
        if (iscomplete == false && isfailed==false)
        {

            int pool = 0;

            CompletePanel.SetActive(true);

            print(levelno);
            CompletePointsText.text = CompletePoints[levelno] + "";
            Debug.Log(CompletePoints[levelno]);
            // CompletePoints is indexed by level, so it needs an entry for every level number.
            pool = PlayerPrefs.GetInt("Points") + (CompletePoints[levelno]);

            Debug.Log(pool);

            PlayerPrefs.SetInt("Points", pool);

            Debug.Log(PlayerPrefs.GetInt("Points"));

            // Each group of ten levels keeps its own unlock counter, and it advances only when the
            // finished level reaches it. For example, levelno 4 with Level1 at 5 gives 5 >= 5, so
            // Level1 becomes 6.
            if (levelno>=0  && levelno<10 )
            {
                Debug.Log("1");
                if (levelno + 1 >= PlayerPrefs.GetInt("Level1"))
                {

                    Debug.Log("2");

                    PlayerPrefs.SetInt("Level1", PlayerPrefs.GetInt("Level1") + 1);
                    PlayerPrefs.Save();


                }

            }

            if (levelno >= 10 && levelno < 20)
            {

                Debug.Log("3");

                // The group's first level number is added as an offset. For example, levelno 12
                // with Level2 at 2 gives 13 >= 12, so Level2 becomes 3; replaying level 11 then
                // gives 12 < 13 and leaves it.
                if (levelno + 1 >= (10)+PlayerPrefs.GetInt("Level2"))
                {
                    Debug.Log("4");
                    PlayerPrefs.SetInt("Level2", PlayerPrefs.GetInt("Level2") + 1);
                    PlayerPrefs.Save();


                }

            }

            if (levelno >= 20 && levelno < 30)
            {
                Debug.Log("5");
                if (levelno + 1 >= (20) + PlayerPrefs.GetInt("Level3"))
                {
                    Debug.Log("6");
       
                     PlayerPrefs.SetInt("Level3", PlayerPrefs.GetInt("Level3") + 1);
                    PlayerPrefs.Save();


                }

            }

            if (levelno >= 30 && levelno < 40)
            {
                if (levelno + 1 >= (30) + PlayerPrefs.GetInt("Level4"))
                {
                    Debug.Log(levelno);
                      
                    PlayerPrefs.SetInt("Level4", PlayerPrefs.GetInt("Level4") + 1);
                    PlayerPrefs.Save();



                }

            }

        }

        // This is set outside the guard, so a later FailFun is ignored. The ad call still runs on
        // every call.
        iscomplete = true;
        AdsManager.Instance.ShowUnityAdmobVungle_Ads();


    }

    public void FailFun()
    {


        // A level already completed or failed shows no second panel.
        if (iscomplete == false && isfailed==false)
        { 
            AudioManagerBG._instance.stopMusic();
            FailPanel.SetActive(true);

            isfailed = true;
            
        }

        AdsManager.Instance.ShowUnityAdmobVungle_Ads();
        
    }

    public void HomeFun()
    {
            SceneManager.LoadScene("Splash");
    }

    public void RestartFun()
    {
        SceneManager.LoadScene("GamePlay");
    }


    public void RateUsFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cartgame");
    }

    public void CloseRatingPanel()
    {
        RatingPanel.SetActive(false);
    }

    public void NextFun()
    {
        PlayerPrefs.SetInt("IsNext" , 1);
        PlayerPrefs.Save();
        SceneManager.LoadScene("MainMenu");

    }

    public void PauseFun()
    {
        PausePanel.SetActive(true);

        // A tiny scale rather than zero; ResumeFun restores 1.
        Time.timeScale = 0.000001f;


        AdsManager.Instance.ShowUnityAdmobVungle_Ads();


    }

    public void ResumeFun()
    {
        PausePanel.SetActive(false);

        Time.timeScale = 1f;
    }

    public void CamSt()
    {
        // Cycles 0, 1, 2, 0. Each step enables camera[index1] and disables the previous camera,
        // and wrapping from 2 back to 0 disables camera[2]. The camera array must hold at least
        // three entries.
        index1++;

        if(index1==3)
        {
        index1=0;
        }
        

        if (index1 == 0)
        {
            camera[index1].gameObject.SetActive(true);
            camera[index1+2].SetActive(false);
        }
        else
        {
            camera[index1].gameObject.SetActive(true);
            camera[index1-1].SetActive(false);
        }

    }


	public void SoundOff()
	{
		// Pauses all audio globally and swaps which of the two buttons is visible.
		AudioListener.pause = true;
		soundon.gameObject.SetActive (false);
		soundoff.gameObject.SetActive (true);
	}

	public void SoundOn()
	{
		AudioListener.pause = false;
		soundon.gameObject.SetActive (true);
		soundoff.gameObject.SetActive (false);

	}


    public void AllinOne()
    {

        // Loads the scene at build index 0 rather than by name.
        SceneManager.LoadScene(0);

    }



    public void Timer()
    {

    }



}
