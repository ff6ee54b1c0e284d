/*
 * While BuyF1 is 1, each frame shows the Chroma picker only if the coupon-set F1Rainbow flag is 1.
 * It also shows the plain or rainbow F1 model to match the saved F1_Chroma, which CarChange reads
 * in Main.
 */
using UnityEngine;

public class F1Chroma : MonoBehaviour {

    public GameObject Chroma;
    public GameObject F1;
    public GameObject F1_Rainbow;

	// Update is called once per frame
	void Update () {

        if (PlayerPrefs.GetInt("BuyF1") == 1)
        {
            if (PlayerPrefs.GetInt("F1Rainbow") == 1)
            {
                Chroma.SetActive(true);
                
            }
            if (PlayerPrefs.GetInt("F1Rainbow") == 0)
            {
                Chroma.SetActive(false);
            }


            if (PlayerPrefs.GetInt("F1_Chroma") == 0)
            {
                //f1 Chroma

                F1.SetActive(true);
                F1_Rainbow.SetActive(false);
            }
            if (PlayerPrefs.GetInt("F1_Chroma") == 1)
            {
                //f1_rainbow Chroma

                F1.SetActive(false);
                F1_Rainbow.SetActive(true);
            }
        }
	}


    /// <summary>
    /// Sets the models at once as well as saving, so the change shows even when Update skips them.
    /// </summary>
    public void OnRed()
    {
        //f1 Chroma
        PlayerPrefs.SetInt("F1_Chroma", 0);
        F1.SetActive(true);
        F1_Rainbow.SetActive(false);
    }
    public void OnRainbow()
    {
        //f1_rainbow Chroma
        PlayerPrefs.SetInt("F1_Chroma", 1);
        F1.SetActive(false);
        F1_Rainbow.SetActive(true);
    }
}
