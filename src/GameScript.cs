/*
 * Runs one level's HUD and outcome flow: each frame Update copies the player's health into the
 * slider, counts the timer down and ends the level as failed when health drops below 1 or time
 * runs out, or as a success once no enemy is left. Success, failure and pause share one guard on
 * the static flags, so only the first of them takes effect. BtnOk must be called before any of
 * them acts. The Btn_ methods set the time scale back to 1 and reload scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public enum TouchPosition
{
	Top, Middle, Bottom,
	TopLeft, TopRight,
	MiddleLeft, MiddleRight,
	BottomLeft, BottomRight
}

struct casthit
{
	public int index;
	public float distance;
	public string name;


}// end of struct

public class UIScript : MonoBehaviour {
	
	private int score;
	private int gameTime;
	

	
	public Text timeText;
	public Text ScoreText;
	public Text mainTimeText;
	
	
	public Text timeText2;
	
	public GameObject objective;
	
	public GameObject sliderobj;
	
	public Slider slider;
	
	public bool chkslide;
	
	public GameObject dia_pause;
	public GameObject dia_success;
	public GameObject dia_failed;
	
	public GameObject loading;
	
	public GameObject timebar;
	public GameObject btn_pause;
	
	public GameObject[] hideAll;
	
	/// <summary>
	/// These are static so other scripts can read the game state without a reference, and because
	/// statics outlive scene loads, Start resets them.
	/// </summary>
	public static bool isGameStart;
	public static bool isGameOver;
	public static bool isGamePaused;
	
	private bool isAdCalledPaused;
	public bool checktotalscore;
	public GameObject[] enemies;
	
	/// <summary>
	/// This counts down in seconds; gameTime holds its truncated int copy for the texts, so 19.7
	/// shows as 19.
	/// </summary>
	public float gametime = 20f;

	void Awake(){

		AdsTest.LoadChartboostGameOver ();
	}
	void Start () {
		isAdCalledPaused = false;
		PlayerPrefs.SetInt ("RateUs", 1);
		sliderobj = GameObject.FindGameObjectWithTag("Slider");
		slider = GameObject.FindGameObjectWithTag("Slider").GetComponent<Slider>();
		
	    isGamePaused = false;
		isGameOver = false;
		isGameStart = false;
		
		objective.SetActive(true);
		
		checktotalscore = false;
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// The slider mirrors the player's health, and any value below 1 counts as death.
		slider.value = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().health;
		if(slider.value < 1)
		{
			Dia_Failed();
		}
		
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		// With no enemy left, success is scheduled every frame, but once isGameOver is set the
		// guard in Dia_Success turns each later call into a no-op.
		if (enemies.Length == 0) 
		{
			Invoke("Dia_Success",3f);
		}
		
		// The texts show gameTime from the previous frame, because it is only refreshed further
		// down.
		mainTimeText.text = gameTime.ToString();
		timeText.text = gameTime.ToString();
				
		ScoreText.text = (score + GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score).ToString();
		
		timeText2.text = gameTime.ToString();
		
		
		gameTime = (int)gametime;
		
		// The countdown runs only after BtnOk has started the game, and only while it is neither
		// paused nor over; below 0 the level fails.
		if(!isGamePaused && !isGameOver && isGameStart)
		{
		if(gametime >= 0)
		{
			gametime -= Time.deltaTime;
		}
		else
		{
			Dia_Failed();
		}
		

		 
		}
	
	
	}

	
	public void Dia_Success()
	{
		// The level is finished only while it is running, so a failure recorded first blocks a
		// success.
		if(!isGamePaused && !isGameOver && isGameStart)
		{
			 AdsTest._ShowAdmobIntertitial();
		
		
		// Progress is stored as the scene index minus 2 and only ever raised: finishing scene 5
		// stores 3 unless 3 or more is already saved.
		if(PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel - 2)
		{
			PlayerPrefs.SetInt("unlockedLevels", Application.loadedLevel - 2);
		}
			
			
			
			// With timeScale at 0, Time.deltaTime is 0, so the countdown stops. Btn_Resume
			// and the scene buttons set it back to 1.
			Time.timeScale = 0f;
			
			dia_success.SetActive(true);
			
			isGameOver = true;
			
			DeactiveActiveAll(false);

			// This level's ScoreManager score is added to the persisted running total.
			PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore")
			                                 + GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score);
			
			
			GameObject.FindGameObjectWithTag("gunfalse").SetActive(false);
			GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>().enabled = false;
			
			sliderobj.SetActive(false);
		}
	}

public void Dia_Failed(){
		if(!isGamePaused && !isGameOver && isGameStart)
		{
			AdsTest._ShowAdmobIntertitial();
			Time.timeScale = 0f;
			
			isGameOver = true;
			
			dia_failed.SetActive(true);
			
			DeactiveActiveAll(false);

			
			GameObject.FindGameObjectWithTag("gunfalse").SetActive(false);
			GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>().enabled = false;
			sliderobj.SetActive(false);
		}
	}
	
	
	public void Dia_Paused()
	{
		if(!isGamePaused && !isGameOver && isGameStart)
		{
			isGamePaused = true;
			
			Time.timeScale = 0f;
			
			dia_pause.SetActive(true);
			
			GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			
			DeactiveActiveAll(false);
		}
	}
	public void Btn_MainMenu()
	{
		loading.SetActive(true);
		// Time.timeScale is global and stays at 0 across scene loads unless it is reset here.
		Time.timeScale = 1f;
		Application.LoadLevel(1);
	}
	public void Btn_Paused()
	{
		
		if(isAdCalledPaused == false)
		{
			AdsTest._ShowChartboostIntertitial ();
		}
		else
		{
			AdsTest._ShowAdmobIntertitial ();
		}
		
		Dia_Paused();
      
		
	}
	public void Btn_Restart()
	{
		Time.timeScale = 1f;
		loading.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	
	public void Btn_Resume()
	{
		isGamePaused = false;
		
		Time.timeScale = 1f;
		
		dia_pause.SetActive(false);

		DeactiveActiveAll(true);
		
		GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = true;
		
	}
	public void Btn_Next()
	{
		loading.SetActive(true);
		
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	private void DeactiveActiveAll(bool active)
	{
		foreach (GameObject m_gObj in hideAll)
		{
			m_gObj.SetActive(active);
		}
	}
	/// <summary>
	/// This dismisses the objective panel and starts the game, which unlocks the timer and the
	/// outcome guards.
	/// </summary>
	public void BtnOk()
	{
		objective.SetActive(false);
		
		isGameStart = true;
		DeactiveActiveAll(true);
	}
	
	public void BtnLevels()
	{
		loading.SetActive(true);
		Time.timeScale = 1f;
		Application.LoadLevel(2);
	}

}
