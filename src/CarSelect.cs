/*
 * Handles the car selection buttons: each one saves a CarType number from 1 to 9 and loads the
 * Main scene, where that number picks the car shown. Normal always goes through. Every other
 * button first reads its own Buy flag and proceeds on 1; on 0 it shows Locked_Text with a click
 * sound for one second. Any other flag value, such as 2, does neither.
 */
using UnityEngine;

public class CarSelect : MonoBehaviour {

	public GameObject Locked_Text;
	public AudioClip ClickSfx;

	private AudioSource source;

	// Use this for initialization
	void Start () {
		// Hidden at start so the locked message appears only after a press on a locked car.
		Locked_Text.SetActive (false);
		source = GetComponent<AudioSource> ();

	}
	
	/// <summary>
	/// Called by name through Invoke one second after a locked press, so renaming it stops the text
	/// from hiding, with no compile error.
	/// </summary>
	void Text_Down()
	{
		Locked_Text.SetActive (false);
	}

	public void Normal()
	{
		PlayerPrefs.SetInt ("CarType", 1);

		Application.LoadLevel ("Main");


	}

    /// <summary>
    /// Repeated locked presses each queue another Text_Down. The first one queued fires one second
    /// after the first press, so the text can vanish sooner than one second after the latest press.
    /// </summary>
    public void Normal_Big()
    {
        if (PlayerPrefs.GetInt("BuyNormal") == 1)
        {
            PlayerPrefs.SetInt("CarType", 2);

            Application.LoadLevel("Main");

        }

        if (PlayerPrefs.GetInt("BuyNormal") == 0)
        {
            Locked_Text.SetActive(true);

            source.PlayOneShot(ClickSfx, 1);

            Invoke("Text_Down", 1);
        }
    }

    public void BMW()
    {
        if (PlayerPrefs.GetInt("BuyBMW") == 1)
        {
            PlayerPrefs.SetInt("CarType", 3);

            Application.LoadLevel("Main");

        }

        if (PlayerPrefs.GetInt("BuyBMW") == 0)
        {
            Locked_Text.SetActive(true);

            source.PlayOneShot(ClickSfx, 1);

            Invoke("Text_Down", 1);
        }
    }

	public void Lamborghini()
	{
		if (PlayerPrefs.GetInt ("BuyLamborghini") == 1)
		{
			PlayerPrefs.SetInt ("CarType", 4);

			Application.LoadLevel ("Main");

		}

		if (PlayerPrefs.GetInt("BuyLamborghini") == 0) {
			Locked_Text.SetActive (true);

			source.PlayOneShot (ClickSfx, 1);

			Invoke("Text_Down" , 1);
		}
	}

	public void Benz()
	{
		if (PlayerPrefs.GetInt ("BuyBenz") == 1)
		{
			PlayerPrefs.SetInt ("CarType", 5);

			Application.LoadLevel ("Main");

		}

		if (PlayerPrefs.GetInt("BuyBenz") == 0) {
			Locked_Text.SetActive (true);

			source.PlayOneShot (ClickSfx, 1);

			Invoke("Text_Down" , 1);
		}
	}

	public void Bugatti()
	{
		if (PlayerPrefs.GetInt ("BuyBugatti") == 1)
		{
			PlayerPrefs.SetInt ("CarType", 6);

			Application.LoadLevel ("Main");

		}

		if (PlayerPrefs.GetInt("BuyBugatti") == 0) {
			Locked_Text.SetActive (true);

			source.PlayOneShot (ClickSfx, 1);

			Invoke("Text_Down" , 1);
		}
	}

    public void Motorcycle()
    {
        if (PlayerPrefs.GetInt("BuyMotor") == 1)
        {
            PlayerPrefs.SetInt("CarType", 7);

            Application.LoadLevel("Main");

        }

        if (PlayerPrefs.GetInt("BuyMotor") == 0)
        {
            Locked_Text.SetActive(true);

            source.PlayOneShot(ClickSfx, 1);

            Invoke("Text_Down", 1);
        }
    }

    public void F1()
    {
        if (PlayerPrefs.GetInt("BuyF1") == 1)
        {
            PlayerPrefs.SetInt("CarType", 8);

            Application.LoadLevel("Main");

        }

        if (PlayerPrefs.GetInt("BuyF1") == 0)
        {
            Locked_Text.SetActive(true);

            source.PlayOneShot(ClickSfx, 1);

            Invoke("Text_Down", 1);
        }
    }
    /// <summary>
    /// BuyNokcha is also set by a code on the coupon screen, so this car can be unlocked without a
    /// purchase.
    /// </summary>
    public void Nokcha()
    {
        if (PlayerPrefs.GetInt("BuyNokcha") == 1)
        {
            PlayerPrefs.SetInt("CarType", 9);

            Application.LoadLevel("Main");

        }

        if (PlayerPrefs.GetInt("BuyNokcha") == 0)
        {
            Locked_Text.SetActive(true);

            source.PlayOneShot(ClickSfx, 1);

            Invoke("Text_Down", 1);
        }
    }
}
