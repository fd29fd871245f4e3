/*
 * Sets up a gameplay scene from the saved level and car choice. Start reads both from PlayerPrefs,
 * points the RCC camera at the chosen car and picks background music by level range. It then shows
 * only the matching level object and places the car at that level's start point. Levels 30 to 39
 * also turn on the car's headlight, swap in the first skybox and blacken ambient light.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager _instance;

    public GameObject[] levels;

    public Transform[] PlayerStartings;

    public GameObject[] Car;

    public int levelno;

    
    Transform Carposition;
    public int CarNum;

    public static  int num;
    public GameObject[] Headlight;

    public GameObject	ActiveCar;

    public Material[] SkyBoxes;
    // Use this for initialization
    void Start()
    {
		// Keeps the first instance; a later one does not replace it.
		if(!_instance)
		{
			_instance = this;
		}

        levelno=PlayerPrefs.GetInt("level",0);
        PlayerPrefs.Save();

        CarNum=PlayerPrefs.GetInt("CarNo",0);
        PlayerPrefs.Save();


        // Car, Headlight and PlayerStartings are indexed by the saved car and level numbers, so
        // each must cover every stored value.
        RCC_Camera._instance.playerCar=Car[CarNum].gameObject.transform;

        num=levelno;

        if (levelno >= 0 && levelno < 10)
        { 
            AudioManagerBG._instance.playModeOne();
        } 
        else if (levelno >= 10 && levelno < 20)
        {  
            AudioManagerBG._instance.playModeTwo();
        }
        else
        { 
            AudioManagerBG._instance.playModeThree();
        }


        if(levelno>=30 && levelno<40)
        {
        Headlight[CarNum].SetActive(true);

        Debug.Log(levelno);
       
            SkyBoxFun(0);
            EnvFun();
        }

        for (int i = 0; i < levels.Length; i++)
        {
            Debug.Log(levelno);

            Debug.Log(i);

            if (i == levelno)
            {

                levels[i].SetActive(true);
                Debug.Log("level "+i);
                
            }
            else
            {
                levels[i].SetActive(false);

                        Debug.Log("else level "+i);
            }
        }

        Car[CarNum].SetActive(true);

        Carposition=PlayerStartings[levelno];

        // The car is lifted one unit above its start point, so a start at y 0 puts it at y 1.
        Car[CarNum].transform.position=new Vector3(Carposition.position.x,Carposition.position.y+1,Carposition.position.z);
        Car[CarNum].transform.rotation=Carposition.transform.rotation;


       ActiveCar=Car[CarNum];
    }

    // Update is called once per frame
    void Update()
    {

    }





    public void ChangeCont()
    {
        // Alternates between steering-wheel control and neither accelerometer nor wheel. A stored
        // 0 turns the wheel on and writes 1; the next call turns both off and writes 0.
        if(PlayerPrefs.GetInt("ChangeControl")==0)
        {
        RCC_Settings.instance.useAccelerometerForSteering = false;

        RCC_Settings.instance.useSteeringWheelForSteering = true;
        PlayerPrefs.SetInt("ChangeControl",1);
        }
        else
        {
        print("yes");


        RCC_Settings.instance.useAccelerometerForSteering = false;

        RCC_Settings.instance.useSteeringWheelForSteering = false;
        PlayerPrefs.SetInt("ChangeControl",0);

        }

    }

    public void SkyBoxFun(int x)
    {

        RenderSettings.skybox=SkyBoxes[x];

    }

    public void EnvFun()
    {

    RenderSettings.ambientLight = Color.black;
    }




}
