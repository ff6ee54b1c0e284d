/*
 * Each frame, lights as many of the three gauge objects as the saved Guage value says, filling
 * from Gauge_1 upward, so 2 shows Gauge_1 and Gauge_2 and hides Gauge_3. An unset key reads 0 and
 * hides all three, while a value outside 0 to 3 matches no branch and leaves the last state.
 */
using UnityEngine;

public class BoosterManager : MonoBehaviour {

    public GameObject Gauge_1;
    public GameObject Gauge_2;
    public GameObject Gauge_3;

	// Update is called once per frame
	void Update () {

        //Booster Gauge

        if (PlayerPrefs.GetInt("Guage") == 0)
        {
            Gauge_1.SetActive(false);
            Gauge_2.SetActive(false);
            Gauge_3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Guage") == 1)
        {
            Gauge_1.SetActive(true);
            Gauge_2.SetActive(false);
            Gauge_3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Guage") == 2)
        {
            Gauge_1.SetActive(true);
            Gauge_2.SetActive(true);
            Gauge_3.SetActive(false);
        }

        

        if (PlayerPrefs.GetInt("Guage") == 3)
        {
            Gauge_1.SetActive(true);
            Gauge_2.SetActive(true);
            Gauge_3.SetActive(true);
        }
	}
}
