/*
 * Drives the in-game HUD and panels each frame from the static flags in globalvariables. It
 * applies pause through Time.timeScale, shows the arrow count and ends the game when arrows run
 * out or balloons escape, saving a higher score to PlayerPrefs. It also counts the shown score up
 * toward points and drains the shared power-up timer. Its public methods are button handlers that
 * flip ispause and isplaying, reload scenes or quit, and all but exit first call
 * Admanager.Instance.showvideo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pausepanel : MonoBehaviour {
	public GameObject panel,panel_gameover,exitpanel,timerpanel;
	public Image timerimg;
	public Text timertext,arrowtext,highscore,scoretext,scoreboard;
	private float defaultval;
	int point;

	// Use this for initialization
	void Start () {
		
		// Both coroutines wait about one frame, then set ispause true and hide the pause and
		// game-over panels, so a freshly loaded scene starts in play.
		StartCoroutine(pause(0.0001f));
		StartCoroutine(gameover(0.0001f));
		exitpanel.SetActive(false);
		timerpanel.SetActive(false);

		// defaultval is never assigned, so the first run stores 0 as the high score.
		if(!PlayerPrefs.HasKey("highscore"))
		{
			PlayerPrefs.SetFloat ("highscore", defaultval);
		}

	}
	
	// Update is called once per frame
	void Update () {

		


		pausefunction();
		if(globalvariables.arrowpoints >= 0)
		{
			arrowtext.text = ""+globalvariables.arrowpoints;
		}
		// The game ends with no arrows left or once 20 balloons have escaped.
		if(globalvariables.arrowpoints == 0 || globalvariables.bcounter>= 20 )
		{
			globalvariables.ispause = false;
			globalvariables.isplaying = false;


			panel_gameover.SetActive(true);
			panel.SetActive(false);
			// This runs every frame while the end condition holds; the stored high score is
			// replaced only when points is larger.
			float temp = PlayerPrefs.GetFloat("highscore",0);
			if(globalvariables.points>temp)
			{
				temp = globalvariables.points;
				PlayerPrefs.SetFloat("highscore",temp);
			}
			highscore.text =temp.ToString("f0");

		}

		// The shown score climbs by one per frame until it reaches points, so a jump from 0 to 5
		// takes five frames to display; it never counts down.
		if(point != globalvariables.points)
		{
			if(point<globalvariables.points)
			{
				
			point ++;
			}
		}
		scoretext.text = ""+point;
		scoreboard.text = point+"";

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			exitpanel.SetActive(true);
		}


		// The power-ups all share globalvariables.timer, which counts down once a frame however many
		// are active; each one's flag clears when it runs out.
		if(globalvariables.istimer)
		{
			globalvariables.timer-=Time.deltaTime;

			if(globalvariables.timer >0)
			{
				timerpanel.SetActive(true);
				// The fill assumes a 10-second run, so a timer of 7.5 fills 0.75 of the image.
				timerimg.fillAmount= globalvariables.timer/10;
				globalvariables.point3x = true;
				timertext.text = "3X power Running....";
			}
			if(globalvariables.timer <0)
			{
				timerpanel.SetActive(false);
				globalvariables.point3x = false;
				globalvariables.istimer = false;
			}
		}


		if(globalvariables.istimer2x)
		{
			// The timer only drains here when the 3X block has not already drained it this frame,
			// so it runs at one rate however many power-ups are active.
			if(!globalvariables.istimer) globalvariables.timer-=Time.deltaTime;

			if(globalvariables.timer >0)
			{
				timerpanel.SetActive(true);
				timerimg.fillAmount= globalvariables.timer/10;
				globalvariables.point2x = true;
				timertext.text = "2X power Running....";
			}
			if(globalvariables.timer <0)
			{
				timerpanel.SetActive(false);
				globalvariables.point2x = false;
				globalvariables.istimer2x = false;
			}
		}



		if(globalvariables.isunlimitedarrow)
		{
			if(!globalvariables.istimer && !globalvariables.istimer2x) globalvariables.timer-=Time.deltaTime;

			if(globalvariables.timer >0)
			{
				timerpanel.SetActive(true);
				timerimg.fillAmount= globalvariables.timer/10;
				globalvariables.unlimitedarrowpower = true;
				globalvariables.arrowdecrease = false;
				timertext.text = "Throw unlimited arrows...";
			}
			if(globalvariables.timer <0)
			{
				timerpanel.SetActive(false);
				globalvariables.arrowdecrease = true;
				globalvariables.unlimitedarrowpower = false;
				globalvariables.isunlimitedarrow = false;
			}
		}
	}




	public   void pausefunction()
	{

		// Called every frame, so ispause alone sets the time scale; ispause true means running,
		// and it also hides the game-over panel.
		if(!globalvariables.ispause)
		{
			
			Time.timeScale = 0;
		
			
			panel.SetActive(true);

		}
		if(globalvariables.ispause)
		{
			Time.timeScale = 1;
			panel.SetActive(false);
			panel_gameover.SetActive(false);
		

		}

	}

	public  void resume_pause()
	{
		// Toggles between paused (ispause and isplaying false) and running (both true).
		Admanager.Instance.showvideo();
		if(!globalvariables.ispause)
		{
			globalvariables.ispause = true;
			globalvariables.isplaying = true;

		}
		else if(globalvariables.ispause)
		{
			globalvariables.ispause = false;
			globalvariables.isplaying = false;

		}
	}

	public void loadhome()
	{
		Admanager.Instance.showvideo();
		SceneManager.LoadScene(0);
		StartCoroutine(pause(0.001f));		


	}

	public  void replay()
	{
		Admanager.Instance.showvideo();
		SceneManager.LoadScene(Application.loadedLevel);
		StartCoroutine(gameover(0.0001f)); 
		// LoadScene finishes on a later frame, so these resets to 10 arrows, 0 points and 0
		// escaped balloons land before the new scene's scripts start.
		globalvariables.arrowpoints =10;
		globalvariables.ispause = true;
		globalvariables.points = 0;
		globalvariables.bcounter = 0;
	}

	public void exit()
	{
		Application.Quit();
	}
	

	public void no()
	{
		Admanager.Instance.showvideo();
		exitpanel.SetActive(false);
	}

	IEnumerator pause (float tym)
	{

		yield return new WaitForSeconds (tym);

		globalvariables.ispause = true;
		panel.SetActive(false);

	}

	IEnumerator gameover (float tym)
	{

		yield return new WaitForSeconds (tym);

	
		panel_gameover.SetActive(false);

	}



}
