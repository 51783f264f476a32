/*
 * Main-menu button handlers. nxtscreen resets the shared counters and loads scene 1, and the power
 * buttons open and close the power-up panel. Power-ups started here are drained and cleared by
 * pausepanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startpanel : MonoBehaviour {
	public GameObject panel;

	// Use this for initialization
	void Start () {
	
	}
	

	public	 void nxtscreen()
	{
		globalvariables.ispause = true;
		globalvariables.isplaying=true;
		// These are the same starting values pausepanel.replay restores.
		globalvariables.arrowpoints = 10;
		globalvariables.points = 0;
		globalvariables.bcounter = 0;
		Admanager.Instance.showvideo();
		SceneManager.LoadScene(1);
	}

	public void exit()
	{
		Application.Quit();
	}

	public void powerbutton()
	{
		Admanager.Instance.showvideo();
		panel.SetActive(true);
	}

	public void loadhome()
	{
		SceneManager.LoadScene(0);
	}

	public void powerbuttonfalse()
	{
		panel.SetActive(false);
	}

	// The power panel's buttons: each starts its power-up for the 10 seconds of the shared timer.
	public void power3x()
	{
		globalvariables.timer = 10;
		globalvariables.istimer = true;
	}

	public void power2x()
	{
		globalvariables.timer = 10;
		globalvariables.istimer2x = true;
	}

	public void unlimitedarrows()
	{
		globalvariables.timer = 10;
		globalvariables.isunlimitedarrow = true;
	}
}
