/*
 * Picks which car model the scene shows at start from the saved CarType, which the car selection
 * buttons write. Each value from 1 to 9 activates one of the ten car objects and deactivates the
 * other nine, and value 8 splits further on the saved F1_Chroma: 0 for the plain F1, 1 for the
 * rainbow one. Any other value, including the 0 an unset key reads as, touches none of them, so
 * they keep the active state set in the scene.
 */
using UnityEngine;


public class CarChange : MonoBehaviour {

    /// <summary>
    /// Each branch below sets all ten of these objects, so a new car needs a line in every branch
    /// as well as a branch of its own.
    /// </summary>
    public GameObject Noraml;
    public GameObject Normal_Big;    

	public GameObject BMW;
	public GameObject Lamborghini;
	public GameObject Benz;
	public GameObject Bugatti;
    public GameObject Motorcycle;
    public GameObject F1;
    public GameObject F1_Rainbow;

    public GameObject Nokcha;
    


	// Use this for initialization
	void Start () {
		
		// CarType 1 comes from the Normal button, which needs no purchase; the higher values come
		// from buttons that first check a Buy flag.
		if (PlayerPrefs.GetInt ("CarType") == 1){

			Noraml.SetActive (true);
			Normal_Big.SetActive (false);
			BMW.SetActive (false);
			Lamborghini.SetActive (false);
			Benz.SetActive (false);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);
		}

        // These are separate ifs rather than else-ifs, but at most one can match, since each
        // compares the same saved value with a different number.
        if (PlayerPrefs.GetInt("CarType") == 2)
        {

            Noraml.SetActive(false);
            Normal_Big.SetActive(true);
            BMW.SetActive(false);
            Lamborghini.SetActive(false);
            Benz.SetActive(false);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);
        }

		if (PlayerPrefs.GetInt ("CarType") == 3){
			
			Noraml.SetActive (false);
			Normal_Big.SetActive (false);
			BMW.SetActive (true);
			Lamborghini.SetActive (false);
			Benz.SetActive (false);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);

        }

		if (PlayerPrefs.GetInt ("CarType") == 4){
			
			Noraml.SetActive (false);
			Normal_Big.SetActive (false);
			BMW.SetActive (false);
			Lamborghini.SetActive (true);
			Benz.SetActive (false);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);

        }

		if (PlayerPrefs.GetInt ("CarType") == 5){
			
			Noraml.SetActive (false);
			Normal_Big.SetActive (false);
			BMW.SetActive (false);
			Lamborghini.SetActive (false);
			Benz.SetActive (true);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);

        }
		if (PlayerPrefs.GetInt ("CarType") == 6){

            Noraml.SetActive(false);
            Normal_Big.SetActive(false);
            BMW.SetActive(false);
            Lamborghini.SetActive(false);
            Benz.SetActive(false);
            Bugatti.SetActive(true);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);

        }
        if (PlayerPrefs.GetInt("CarType") == 7)
        {
            Noraml.SetActive(false);
            Normal_Big.SetActive(false);
            BMW.SetActive(false);
            Lamborghini.SetActive(false);
            Benz.SetActive(false);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(true);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(false);

        }
        // F1_Chroma is saved by the F1Chroma picker; if it holds anything but 0 or 1, neither
        // inner branch runs and CarType 8 leaves every car as the scene set it.
        if (PlayerPrefs.GetInt("CarType") == 8)
        {

            if (PlayerPrefs.GetInt("F1_Chroma") == 0)
            {
                Noraml.SetActive(false);
                Normal_Big.SetActive(false);
                BMW.SetActive(false);
                Lamborghini.SetActive(false);
                Benz.SetActive(false);
                Bugatti.SetActive(false);
                Motorcycle.SetActive(false);
                F1.SetActive(true);
                F1_Rainbow.SetActive(false);
                Nokcha.SetActive(false);

            }
            if (PlayerPrefs.GetInt("F1_Chroma") == 1)
            {
                Noraml.SetActive(false);
                Normal_Big.SetActive(false);
                BMW.SetActive(false);
                Lamborghini.SetActive(false);
                Benz.SetActive(false);
                Bugatti.SetActive(false);
                Motorcycle.SetActive(false);
                F1.SetActive(false);
                F1_Rainbow.SetActive(true);
                Nokcha.SetActive(false);

            }



        }
        // CarType 9 is written by the Nokcha button when BuyNokcha is 1, a flag the coupon screen
        // can also set.
        if (PlayerPrefs.GetInt("CarType") == 9)
        {
            Noraml.SetActive(false);
            Normal_Big.SetActive(false);
            BMW.SetActive(false);
            Lamborghini.SetActive(false);
            Benz.SetActive(false);
            Bugatti.SetActive(false);
            Motorcycle.SetActive(false);
            F1.SetActive(false);
            F1_Rainbow.SetActive(false);
            Nokcha.SetActive(true);

        }



    }	

}
