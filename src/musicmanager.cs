/*
 * Button handlers that flip the "backgroundmusic" and "sounds" PlayerPrefs floats. Each *_enabled
 * method turns 1 into 0 and each *_disabled method turns 0 into 1; a missing key reads as 0.
 */
using UnityEngine;

public class musicmanager : MonoBehaviour {


	public	 void music_enabled()
	{
		if(PlayerPrefs.GetFloat("backgroundmusic") == 1)
		{
			PlayerPrefs.SetFloat("backgroundmusic",0);
		}
	}

	public	 void music_disabled()
	{
		if(PlayerPrefs.GetFloat("backgroundmusic") == 0)
		{
			PlayerPrefs.SetFloat("backgroundmusic",1);
		}
	}

	public void sound_enabled()
	{
		if(PlayerPrefs.GetFloat("sounds") == 1)
		{
			PlayerPrefs.SetFloat("sounds",0);
		}
	}


	public	 void sound_disabled()
	{
		if(PlayerPrefs.GetFloat("sounds") == 0)
		{
			PlayerPrefs.SetFloat("sounds",1);
		}
	}
}
