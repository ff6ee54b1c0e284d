using UnityEngine;


/// <summary>
/// Kept across scene loads; a saved "BGM" of 1 mutes it and 0 plays at half volume.
/// </summary>
public class BGM : MonoBehaviour {
    static BGM kept;
    

    void Start()
    {
        // A copy made when its scene loads again goes at once, so one plays and "BGM" stays.
        if (kept != null && kept != this)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        // Resets "BGM" to 0 at start, so the music always starts unmuted.
        PlayerPrefs.SetInt("BGM", 0);
        DontDestroyOnLoad(gameObject);
    }

	// Update is called once per frame
	void Update () {

        if (PlayerPrefs.GetInt("BGM") == 1)
        {
            GetComponent<AudioSource>().volume = 0;
        }
        
        if (PlayerPrefs.GetInt("BGM") == 0)
        {
            GetComponent<AudioSource>().volume = 0.5f;
        }
	}
}
