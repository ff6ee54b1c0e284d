/*
 * Shows one of two backgrounds at start from the saved BGSelect value: 0 or unset gives BG1 and 1
 * gives BG2. BG1V and BG2V only save the choice, which applies on the next Start.
 */
using UnityEngine;

public class BGSelect : MonoBehaviour {

    public GameObject BG1;
    public GameObject BG2;

    void Start()
    {
        if (PlayerPrefs.GetInt("BGSelect") == 0)
        {
            BG1.SetActive(true);
            BG2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BGSelect") == 1)
        {
            BG1.SetActive(false);
            BG2.SetActive(true);
        }
    }


    public void BG1V()
    {
        PlayerPrefs.SetInt("BGSelect", 0);
       
    }
    public void BG2V()
    {
        PlayerPrefs.SetInt("BGSelect", 1);
    }
}
