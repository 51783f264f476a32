using UnityEngine;

/// <summary>
/// Shared audio player that also keeps the screen awake and follows the saved "sounds" setting
/// every frame.
/// </summary>
public class SoundEffectManager : MonoBehaviour
{
    public static SoundEffectManager acInstance;
    public AudioSource SoundPlay;
    public AudioClip SoundClip1,SoundClip2;

    void Awake()
    {
        // Only the first instance registers; a later copy, from the scene loading again, is removed.
        if (acInstance==null)
        {
            acInstance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        if (!PlayerPrefs.HasKey("sounds"))
        {
            PlayerPrefs.SetFloat("sounds",1);
        }
  
        
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        float SoundOnOff = PlayerPrefs.GetFloat("sounds");

        // Only a stored value of exactly 1 gives full volume; any other value mutes the source.
        if(SoundOnOff==1){
            SoundPlay.volume = 1;
        }
        else{
            SoundPlay.volume = 0;
        }

    }

    public void BlastSound()
    {
        SoundPlay.PlayOneShot(SoundClip1);
    }

    public void arrowshoot()
    {
        SoundPlay.PlayOneShot(SoundClip2);
    }
}
