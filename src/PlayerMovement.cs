/*
 * Drives the player car's run: a fuel value falls on a timer and on hits, distance climbs on
 * another timer, and pickups add fuel, coins or booster charges. It shares state with other
 * scripts through PlayerPrefs keys: Outlaw carries the wanted level read by PoliceManager and
 * cleared by Police, Guage holds booster charges, BoosterGo and OnOff gate the boost, and
 * CheckScore stops scoring once the car is gone. Awake resets those keys, Start picks the visible
 * handle from the object's name and starts the two self-restarting timers, and Update applies the
 * boost, clamps fuel and position, and destroys the car when fuel runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public AudioClip ExplosionSfx;
    public AudioClip FailureSfx;
    public AudioClip CoinSfx;
    public AudioClip BubbleSfx;

    private AudioSource source;
    private Rigidbody2D rig;
    
    private float speed;
    /// <summary>
    /// Fuel is stored as a negative angle that also drives the gauge needle: -10 is full, and
    /// anything below -77 destroys the car.
    /// </summary>
    private float Fuel;
    /// <summary>
    /// Local count of booster charges, capped at 3 in the pickup handler and mirrored into the
    /// Guage key.
    /// </summary>
    private int Booster;
    private bool isHit;
    

    public GameObject Fuel_Stick;

    public GameObject Idle;

    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

    public Text ScoreText;

    public GameObject Flame;

    public GameObject Normal_Handle;
    public GameObject BMW_Handle;
    public GameObject Lamborghini_Handle;
    public GameObject Benz_Handle;
    public GameObject Bugatti_Handle;
    public GameObject Motorcycle_Handle;
    public GameObject F1_Handle;
    public GameObject Nokcha_Handle;

    public Text CoinText;

    int Score;
    int BestScore;

    /// <summary>
    /// Wanted level; each change is written to the Outlaw key so PoliceManager can show stars and
    /// spawn police at 3.
    /// </summary>
    int Outlaw;

    /// <summary>
    /// Coin is reread from PlayerPrefs before every increment, so each pickup builds on the saved
    /// total.
    /// </summary>
    int Coin;

    bool Die;

    /// <summary>
    /// Resets the shared keys for a fresh run before any Update reads them; Coin and BestScore are
    /// the only values loaded rather than reset.
    /// </summary>
    private void Awake()
    {
        Die = false;
        Outlaw = 0;
        PlayerPrefs.SetInt("Outlaw", Outlaw);
        PlayerPrefs.SetInt("Death", 0);
        PlayerPrefs.SetInt("Guage", 0);
        PlayerPrefs.SetInt("isPoliceSpawn", 0);

        rig = GetComponent<Rigidbody2D>();
        Fuel = -10f;
        Score = 0;
        Booster = 0;

        Outlaw = 0;

        BestScore = PlayerPrefs.GetInt("BestScore");
        // CheckScore 0 lets ScoreCoroutine and BoosterScore keep adding distance; Restart sets it
        // to 1.
        PlayerPrefs.SetInt("CheckScore", 0);

        PlayerPrefs.SetInt("BoosterGo", 0);
        PlayerPrefs.SetInt("OnOff", 0);

        Coin = PlayerPrefs.GetInt("Coin");
        CoinText.text = Coin.ToString();
    }

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("BGM", 1);

        source = GetComponent<AudioSource>();

        // One handle is enabled per recognised object name; F1_Rainbow shares the F1 handle, the
        // first two names both use the normal handle, and an unrecognised name leaves the handles
        // as set in the scene.
        if (gameObject.name == "경차")
        {
            Normal_Handle.SetActive(true);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }

        if (gameObject.name == "중형차")
        {
            Normal_Handle.SetActive(true);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }

        if (gameObject.name == "BMW")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(true);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }
        if (gameObject.name == "람보르기니")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(true);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }
        if (gameObject.name == "벤츠")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(true);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }
        if (gameObject.name == "부가티")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(true);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }
        if (gameObject.name == "오토바이")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(true);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(false);
        }
        if (gameObject.name == "F1")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(true);
            Nokcha_Handle.SetActive(false);
        }
        if (gameObject.name == "F1_Rainbow")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(true);
            Nokcha_Handle.SetActive(false);
        }

        if (gameObject.name == "Nokcha")
        {
            Normal_Handle.SetActive(false);
            BMW_Handle.SetActive(false);
            Lamborghini_Handle.SetActive(false);
            Benz_Handle.SetActive(false);
            Bugatti_Handle.SetActive(false);
            Motorcycle_Handle.SetActive(false);
            F1_Handle.SetActive(false);
            Nokcha_Handle.SetActive(true);
        }

        // Each timer starts itself again at the end of every run, so one call here keeps it going
        // for the car's lifetime.
        Fuel = -10f;
        StartCoroutine("FuelCoroutine");
        StartCoroutine("ScoreCoroutine");
        Flame.SetActive(false);

        // WaitForSeconds in every timer here counts scaled time, so this sets the base rate;
        // boosting raises it to 2.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Adds 1 m every 0.2 s and restarts itself until CheckScore becomes 1. While boosting,
    /// timeScale 2 makes the wait half as long in real time, so the distance rate doubles, and
    /// each tick also starts BoosterScore for its 10 m bonus.
    /// </summary>
    IEnumerator ScoreCoroutine()
    {
        yield return new WaitForSeconds(0.2f);

        if (PlayerPrefs.GetInt("CheckScore") == 0)
        {
            Score += 1;
            ScoreText.text = Score.ToString() + " m";
            PlayerPrefs.SetInt("NowScore", Score);

            if (PlayerPrefs.GetInt("BoosterGo") == 1)
            {
                Time.timeScale = 2f;
                StartCoroutine("BoosterScore");
            }

            StartCoroutine("ScoreCoroutine");
        }
    }

    /// <summary>
    /// Started once per boosted distance tick: after 0.1 s of scaled time it adds 10 m if the run
    /// is still live, and puts timeScale back to 1 once the boost has ended. Example: while
    /// boosting a tick gives 1 + 10 = 11 m every 0.1 real seconds, about 110 m per second against 5
    /// m normally.
    /// </summary>
    IEnumerator BoosterScore()
    {
        yield return new WaitForSeconds(0.1f);

        if (PlayerPrefs.GetInt("CheckScore") == 0)
        {
            Score += 10;
            ScoreText.text = Score.ToString() + " m";
            PlayerPrefs.SetInt("NowScore", Score);
        }
        if (PlayerPrefs.GetInt("BoosterGo") == 0)
        {
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// The boosted block is not an else branch, so a hit while boosting also runs the normal
    /// handling below. Net results: Obstacle and Plus give +10 fuel with Outlaw unchanged,
    /// Obstacle_2 gives +25 fuel, Coin_Car gives 4 coins and +40 fuel, Coin_Car_2 gives 12 coins
    /// and +40 fuel. Any gain above -10 is cut back by the clamp in Update.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll) //OnCollisionEnter2D은 다른 오브젝트를 밀어내고 OnTrigger는 뚫고 지나감
    {
        if (PlayerPrefs.GetInt("BoosterGo") == 1)
        {
            if (coll.gameObject.tag == "Plus")
            {
                Fuel += 20f; //20도 회복
                Outlaw -= 1;
                source.PlayOneShot(ExplosionSfx, 1f);
                PlayerPrefs.SetInt("Outlaw", Outlaw);
            }

            if (coll.gameObject.tag == "Obstacle")
            {
                Fuel += 20f;
                Outlaw -= 1;
                source.PlayOneShot(ExplosionSfx, 1f);
                PlayerPrefs.SetInt("Outlaw", Outlaw);
            }
            if (coll.gameObject.tag == "Obstacle_2")
            {
                Fuel += 40f;
                Outlaw -= 1;
                source.PlayOneShot(ExplosionSfx, 1f);
                PlayerPrefs.SetInt("Outlaw", Outlaw);
            }

            if (coll.gameObject.tag == "Coin_Car")
            {
                Fuel += 40f;
                Coin = PlayerPrefs.GetInt("Coin");
                Coin += 3;
                PlayerPrefs.SetInt("Coin", Coin);
                source.PlayOneShot(CoinSfx, 1f);
                CoinText.text = Coin.ToString();
            }
            if (coll.gameObject.tag == "Coin_Car_2")
            {
                Fuel += 40f;
                Coin = PlayerPrefs.GetInt("Coin");
                Coin += 10;
                PlayerPrefs.SetInt("Coin", Coin);
                source.PlayOneShot(CoinSfx, 1f);
                CoinText.text = Coin.ToString();
            }
        }

        if (coll.gameObject.tag == "Obstacle")
        {
            Fuel -= 10f; //기름이 10 줄어듬
            Outlaw += 1;
            source.PlayOneShot(ExplosionSfx, 1f);
            PlayerPrefs.SetInt("Outlaw", Outlaw);
        }

        if (coll.gameObject.tag == "Plus")
        {
            Fuel -= 10f; //기름이 10 줄어듬
            Outlaw += 1;
            source.PlayOneShot(ExplosionSfx, 1f);
            PlayerPrefs.SetInt("Outlaw", Outlaw);
        }

        if (coll.gameObject.tag == "Obstacle_2")
        {
            Fuel -= 15f; //기름이 15 줄어듬
            Outlaw += 1;
            source.PlayOneShot(ExplosionSfx, 1f);
            PlayerPrefs.SetInt("Outlaw", Outlaw);
        }

        if (coll.gameObject.tag == "Coin_Car")
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin += 1;
            PlayerPrefs.SetInt("Coin", Coin);
            source.PlayOneShot(CoinSfx, 1f);
            CoinText.text = Coin.ToString();
        }
        if (coll.gameObject.tag == "Coin_Car_2")
        {
            Coin = PlayerPrefs.GetInt("Coin");
            Coin += 2;
            PlayerPrefs.SetInt("Coin", Coin);
            source.PlayOneShot(CoinSfx, 1f);
            CoinText.text = Coin.ToString();
        }

        if (coll.gameObject.tag == "FuelItem")
        {
            Fuel += 25f;
            source.PlayOneShot(BubbleSfx, 1f);
        }
        if (coll.gameObject.tag == "BoosterItem")
        {
            // Both the local count and the Guage key must be below 3 to add a charge; both at 3 or
            // more gives fuel only, and if they disagree, for example after ScoreAppear sets Guage
            // to 3, neither branch runs and only the sound plays.
            if (PlayerPrefs.GetInt("Guage") < 3 && Booster < 3)
            {
                 Booster += 1;
                PlayerPrefs.SetInt("Guage", Booster);
                Fuel += 10f;
            }
            else if (PlayerPrefs.GetInt("Guage") >= 3 && Booster >= 3)
            {
                Fuel += 10f;
            }
            source.PlayOneShot(BubbleSfx, 1f);

        }
    }

    /// <summary>
    /// Drains fuel every 0.7 s of scaled time at a rate chosen by object name; a name outside the
    /// list drains nothing. Example: at 0.5 per tick, going from -10 to below -77 takes 135 ticks,
    /// about 94.5 s, or half that in real time while boosting.
    /// </summary>
    IEnumerator FuelCoroutine()
    {
        yield return new WaitForSeconds(0.7f);
        if (this.gameObject.name == "경차")
        {
            Fuel -= 0.7f;
        }
        if (this.gameObject.name == "중형차")
        {
            Fuel -= 0.6f;
        }
        if (this.gameObject.name == "BMW")
        {
            Fuel -= 0.5f;
        }
        if (this.gameObject.name == "람보르기니")
        {
            Fuel -= 0.5f;
        }
        if (this.gameObject.name == "벤츠")
        {
            Fuel -= 0.5f;
        }
        if (this.gameObject.name == "부가티")
        {
            Fuel -= 0.5f;
        }
        if (this.gameObject.name == "오토바이")
        {
            Fuel -= 0.6f;
        }
        if (this.gameObject.name == "F1")
        {
            Fuel -= 0.5f;
        }

        if(this.gameObject.name == "F1_Rainbow")
        {
            Fuel -= 0.5f;
        }

        if (this.gameObject.name == "Nokcha")
        {
            Fuel -= 0.3f;
        }
        StartCoroutine("FuelCoroutine");
    }

    /// <summary>
    /// Only flags the scoring timers to stop; Update destroys the car right after this call.
    /// </summary>
    void Restart()
    {
        PlayerPrefs.SetInt("CheckScore", 1);
    }

    /// <summary>
    /// Called every frame while BoosterGo is 1; the OnOff key lets only one BoosterCoroutine run
    /// per boost.
    /// </summary>
    void Booster_()
    {
        if (PlayerPrefs.GetInt("OnOff") == 0)
        {
            StartCoroutine("BoosterCoroutine");
            PlayerPrefs.SetInt("OnOff", 1);
        }
    }

    /// <summary>
    /// The 10 s wait is scaled, so at timeScale 2 the boost lasts about 5 real seconds. It then
    /// clears BoosterGo and OnOff, hides the flame, restores normal speed and empties the local
    /// charge count.
    /// </summary>
    IEnumerator BoosterCoroutine()
    {
        yield return new WaitForSeconds(10f);
        PlayerPrefs.SetInt("BoosterGo", 0);
        Flame.SetActive(false);
        Time.timeScale = 1f;

        Booster = 0;
        PlayerPrefs.SetInt("OnOff", 0);
    }


    // Update is called once per frame
    void Update()
    {
        CoinText.text = Coin.ToString();

        // Police clears the Outlaw key when it leaves, so the local count follows it back to 0
        // here; otherwise the next hit would restore the old level.
        if(PlayerPrefs.GetInt("Outlaw") == 0)
        {
            Outlaw = 0;
        }

        // Reapplied every frame while BoosterGo is 1, keeping the flame shown and timeScale at 2
        // for the whole boost.
        if (PlayerPrefs.GetInt("BoosterGo") == 1)
        {

            Booster_();
            Flame.SetActive(true);
            Time.timeScale = 2f;
        }

        // Fuel is set back before destruction so the clamp below leaves the needle at -10 for this
        // last frame; Restart stops scoring and Destroy ends this object's coroutines.
        if (Fuel < -77f) //파괴되면
        {
            Fuel = -7f;
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Restart();
            Destroy(gameObject);

        }
        // Caps fuel at full; pickups that would push it above -10 are lost.
        if (Fuel > -10)
        {
            Fuel = -10f;
        }

        // The needle angle in degrees equals Fuel, sweeping from -10 at full to -77 at empty.
        Fuel_Stick.transform.localRotation = Quaternion.Euler(0f, 0f, Fuel);

        // Keeps the car within x -2.1 to 2.1, the same span Police uses for its warning signs.
        if (gameObject.transform.position.x >= 2.1f)
        {
            gameObject.transform.position = new Vector3(2.1f, gameObject.transform.position.y, gameObject.transform.position.z);
        }
        if (gameObject.transform.position.x <= -2.1f)
        {
            gameObject.transform.position = new Vector3(-2.1f, gameObject.transform.position.y, gameObject.transform.position.z);
        }
    }
}
