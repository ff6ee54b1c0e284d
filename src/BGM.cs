using UnityEngine;


/// <summary>
/// Kept across scene loads; a saved "BGM" of 1 mutes it and 0 plays at half volume.
/// </summary>
public class BGM : MonoBehaviour {
    

    void Start()
    {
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
