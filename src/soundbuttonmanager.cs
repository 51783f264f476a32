/*
 * Each frame reads the "sounds" PlayerPrefs value that musicmanager toggles, and shows the enabled
 * button for 1 and the disabled one for 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundbuttonmanager : MonoBehaviour {

	public Button soundenabled;
	public Button sounddisabled;

	// Use this for initialization
	void Start () {
		sounddisabled.gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
		// A missing key reads as 0, so the disabled button shows until the value is first set.
		float temp= PlayerPrefs.GetFloat("sounds");
		if(temp == 1)
		{
			soundenabled.gameObject.SetActive(true);
			sounddisabled.gameObject.SetActive(false);
		}
		else if(temp == 0)
		{
			sounddisabled.gameObject.SetActive(true);
			soundenabled.gameObject.SetActive(false);
		}
	
	}
}
