using UnityEngine;

/// <summary>
/// UI handlers that flip the stored music and sound flags between 1 and 0.
/// </summary>
public class musicmanager : MonoBehaviour {


	/// <summary>
	/// Called from the "enabled" button, so it turns the flag off; it writes only when the flag is
	/// currently 1.
	/// </summary>
	public	 void music_enabled()
	{
		float temp = PlayerPrefs.GetFloat("backgroundmusic");
		if(temp == 1)
		{
			temp = 0;
			PlayerPrefs.SetFloat("backgroundmusic",temp);
		}
	}

	/// <summary>
	/// Turns music back on; it writes only when the flag is currently 0, which includes an unset
	/// key.
	/// </summary>
	public	 void music_disabled()
	{
		float temp = PlayerPrefs.GetFloat("backgroundmusic");
		if(temp == 0)
		{
			temp = 1;
			PlayerPrefs.SetFloat("backgroundmusic",temp);
		}
	}

	public void sound_enabled()
	{
		float temp = PlayerPrefs.GetFloat("sounds");
		if(temp == 1)
		{
			temp = 0;
			PlayerPrefs.SetFloat("sounds",temp);
		}
	}


	public	 void sound_disabled()
	{
		float temp = PlayerPrefs.GetFloat("sounds");
		if(temp == 0)
		{
			temp = 1;
			PlayerPrefs.SetFloat("sounds",temp);
		}
	}
}
