/*
 * Each frame, compares the input field's text with fixed codes and grants a code's reward the
 * first time it matches. The rewards are unlocking the rainbow F1 finish, adding coins to the
 * saved Coin total, or unlocking the Nokcha car. A saved flag is set to 1 before each grant, which
 * stops the reward repeating on later frames while the same text stays in the field. Complete then
 * shows for five seconds.
 */
using UnityEngine;

public class Coupon : MonoBehaviour {

    public UnityEngine.UI.InputField CouponPin;

    public GameObject Complete;

    int Coin;

	// Update is called once per frame
	void Update () {

       
       if (CouponPin.text == "2144565411" && PlayerPrefs.GetInt("F1Rainbow") == 0)
       {
           
           PlayerPrefs.SetInt("F1Rainbow" , 1);
            Complete.SetActive(true);
            Invoke("Down", 5);
       }
       if (CouponPin.text == "35354444" && PlayerPrefs.GetInt("CoinCoupon") == 0)
       {

           PlayerPrefs.SetInt("CoinCoupon", 1);
           Coin = PlayerPrefs.GetInt("Coin");
           Coin += 200;
           PlayerPrefs.SetInt("Coin", Coin);
           Complete.SetActive(true);
           Invoke("Down", 5);
       }
       if (CouponPin.text == "78859460" && PlayerPrefs.GetInt("AdminCoupon") == 0)
       {

           PlayerPrefs.SetInt("AdminCoupon", 1);
           Coin = PlayerPrefs.GetInt("Coin");
           Coin += 10000;
           PlayerPrefs.SetInt("Coin", Coin);
           Complete.SetActive(true);
           Invoke("Down", 5);
       }
       if (CouponPin.text == "6243557788" && PlayerPrefs.GetInt("NokchaCoupon") == 0)
       {

           PlayerPrefs.SetInt("NokchaCoupon", 1);
      
            PlayerPrefs.SetInt("BuyNokcha", 1);
           Complete.SetActive(true);
           Invoke("Down", 5);
       }
       // This code shares the AdminCoupon flag with the earlier code, so whichever of the two is
       // entered first pays and the other then never matches.
       if (CouponPin.text == "800800800800800" && PlayerPrefs.GetInt("AdminCoupon") == 0)
       {

           PlayerPrefs.SetInt("AdminCoupon", 1);
           Coin = PlayerPrefs.GetInt("Coin");
           Coin += 800;
           PlayerPrefs.SetInt("Coin", Coin);
           Complete.SetActive(true);
           Invoke("Down", 5);
       }

    }
    void Down()
    {
        Complete.SetActive(false);
    }
}
