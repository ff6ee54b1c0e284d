/*
 * Runs a vehicle shop page whose balance and ownership flags live in PlayerPrefs, so they persist
 * between sessions. Every frame, Update writes the cached balance to the label and shows or hides
 * each vehicle's lock and button pair from its "Buy..." flag. Each buy method checks the cached
 * balance against a fixed price, deducts the price from the stored balance, saves it, sets that
 * vehicle's flag to 1 and hides its pair at once. It then shows a confirmation object for one
 * second. Reset clears all flags and sets a large balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShoppingSystem : MonoBehaviour
{
    /// <summary>
    /// Cached balance, read from PlayerPrefs "Coin" on Awake, after each purchase and on Reset; an absent key
    /// reads as 0, so a fresh install starts with no coins until Reset runs.
    /// </summary>
    private int Coin;
    public Text CoinText;
    /// <summary>
    /// Lock overlays, one per vehicle; each is active only while its flag reads 0.
    /// </summary>
    public GameObject NormalLock;
    public GameObject BMWLock;
    public GameObject BenzLock;
    public GameObject BugattiLock;
    public GameObject LamborghiniLock;
    public GameObject MotorcycleLock;
    public GameObject F1Lock;
    public GameObject NokchaLock;
    /// <summary>
    /// Objects paired with the locks above; Update and the buy methods always switch each one
    /// together with its lock.
    /// </summary>
    public GameObject NormalB;
    public GameObject BMWB;
    public GameObject BenzB;
    public GameObject BugattiB;
    public GameObject LamborghiniB;
    public GameObject MotorcycleB;
    public GameObject F1B;
    public GameObject NokchaB;
    /// <summary>
    /// Confirmation shown after a purchase and hidden again by TextDown one second later.
    /// </summary>
    public GameObject DonePurchase;
    void Awake()
    {
        Coin = PlayerPrefs.GetInt("Coin");
        // Starts hidden so the confirmation appears only after a purchase.
        DonePurchase.SetActive(false);
    }

    void Update()
    {
        // Reads the cached field rather than PlayerPrefs, so the label changes only when a
        // purchase, Awake or Reset refreshes Coin.
        CoinText.text = "" + Coin;

        // A missing key reads as 0, so every vehicle starts locked. Any flag value other than 0 or
        // 1 matches neither branch and leaves that pair as it was.
        if (PlayerPrefs.GetInt("BuyNormal") == 0)
        {
            NormalB.SetActive(true);
            NormalLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyNormal") == 1)
        {
            NormalB.SetActive(false);
            NormalLock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyBMW") == 0)
        {
            BMWB.SetActive(true);
            BMWLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyBMW") == 1)
        {
            BMWB.SetActive(false);
            BMWLock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyBenz") == 0)
        {
            BenzB.SetActive(true);
            BenzLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyBenz") == 1)
        {
            BenzB.SetActive(false);
            BenzLock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyBugatti") == 0)
        {
            BugattiB.SetActive(true);
            BugattiLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyBugatti") == 1)
        {
            BugattiB.SetActive(false);
            BugattiLock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyLamborghini") == 0)
        {
            LamborghiniB.SetActive(true);
            LamborghiniLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyLamborghini") == 1)
        {
            LamborghiniB.SetActive(false);
            LamborghiniLock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyMotor") == 0)
        {
            MotorcycleB.SetActive(true);
            MotorcycleLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyMotor") == 1)
        {
            MotorcycleB.SetActive(false);
            MotorcycleLock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyF1") == 0)
        {
            F1B.SetActive(true);
            F1Lock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyF1") == 1)
        {
            F1B.SetActive(false);
            F1Lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyNokcha") == 0)
        {
            NokchaB.SetActive(true);
            NokchaLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BuyNokcha") == 1)
        {
            NokchaB.SetActive(false);
            NokchaLock.SetActive(false);
        }
    }

    public void BuyNormal()
    {
        // The price check uses the cached Coin. The next line reloads the stored balance before
        // subtracting, so the saved value is the stored balance minus the price. For example, 850
        // stored leaves 50.
        if (Coin >= 100)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 100;
            PlayerPrefs.SetInt("Coin", Coin);
            // Ownership must be saved here, or Update would re-lock this vehicle on the next
            // frame.
            PlayerPrefs.SetInt("BuyNormal", 1);
            NormalB.SetActive(false);
            NormalLock.SetActive(false);
            DonePurchase.SetActive(true);
            // Invoke finds TextDown by its name string, so renaming that method stops the
            // confirmation from hiding. Each purchase schedules its own call, so a second purchase
            // within one second is hidden by the first timer.
            Invoke("TextDown", 1f);
        }
    }
    
    public void BuyBMW()
    {
        // BMW, Benz, Bugatti and Lamborghini cost 800 each. The motorcycle costs 2000, F1 2500 and
        // Nokcha 3000. Each method follows the same steps as BuyNormal.
        if (Coin >= 800)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 800;
            PlayerPrefs.SetInt("Coin", Coin);
            PlayerPrefs.SetInt("BuyBMW", 1);
            BMWB.SetActive(false);
            BMWLock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }
    public void BuyBenz()
    {
        if (Coin >= 800)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 800;
            PlayerPrefs.SetInt("Coin", Coin);
            PlayerPrefs.SetInt("BuyBenz", 1);
            BenzB.SetActive(false);
            BenzLock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }
    public void BuyBugatti()
    {
        if (Coin >= 800)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 800;
            PlayerPrefs.SetInt("Coin", Coin);
            PlayerPrefs.SetInt("BuyBugatti", 1);
            BugattiB.SetActive(false);
            BugattiLock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }
    public void BuyLamborghini()
    {
        if (Coin >= 800)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 800;
            PlayerPrefs.SetInt("Coin", Coin);
            PlayerPrefs.SetInt("BuyLamborghini", 1);
            LamborghiniB.SetActive(false);
            LamborghiniLock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }
    public void BuyMotorcycle()
    {
        if (Coin >= 2000)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 2000;
            PlayerPrefs.SetInt("Coin", Coin);
            // The motorcycle flag key is "BuyMotor", not "BuyMotorcycle"; Update and Reset use the
            // same key.
            PlayerPrefs.SetInt("BuyMotor", 1);
            MotorcycleB.SetActive(false);
            MotorcycleLock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }
    public void BuyF1()
    {
        if (Coin >= 2500)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 2500;
            PlayerPrefs.SetInt("Coin", Coin);
            PlayerPrefs.SetInt("BuyF1", 1);
            F1B.SetActive(false);
            F1Lock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }
    public void BuyNokcha()
    {
        if (Coin >= 3000)
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin -= 3000;
            PlayerPrefs.SetInt("Coin", Coin);
            PlayerPrefs.SetInt("BuyNokcha", 1);
            NokchaB.SetActive(false);
            NokchaLock.SetActive(false);
            DonePurchase.SetActive(true);
            Invoke("TextDown", 1f);
        }
    }

    /// <summary>
    /// Clears every ownership flag and sets the balance to 100000, re-reading the cached Coin so
    /// that the page shows the new balance at once.
    /// </summary>
    public void Reset()
    {
        // Only the saved flags change here. The lock and button objects come back on the next
        // Update, when each flag reads 0.
        PlayerPrefs.SetInt("BuyNormal", 0);
        PlayerPrefs.SetInt("BuyBMW", 0);
        PlayerPrefs.SetInt("BuyBenz", 0);
        PlayerPrefs.SetInt("BuyLamborghini", 0);
        PlayerPrefs.SetInt("BuyBugatti", 0);
        PlayerPrefs.SetInt("BuyMotor", 0);
        PlayerPrefs.SetInt("BuyF1", 0);
        PlayerPrefs.SetInt("BuyNokcha", 0);
        PlayerPrefs.SetInt("Coin", 100000);
        Coin = PlayerPrefs.GetInt("Coin");
    }

    private void TextDown()
    {
        // Called by name through Invoke one second after each purchase.
        DonePurchase.SetActive(false);
    }
}
