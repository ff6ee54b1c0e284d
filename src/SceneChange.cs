/*
 * Menu button handlers. Each public method plays the click clip on the AudioSource found in Start,
 * then uses Invoke to run a private method by name 0.1 seconds later, and that method loads one
 * named scene. Game_Start uses the Tutorial1 preference to choose between the tutorial and "Small
 * Car", and Nomore sets that preference to 1.
 */
using UnityEngine;

public class SceneChange : MonoBehaviour
{
    public AudioClip ClickSfx;
    /// <summary>
    /// Filled in Start from this GameObject, so every handler that plays the click needs an
    /// AudioSource on the same object.
    /// </summary>
    AudioSource source;

    void Start ()
    {
        source = GetComponent<AudioSource>();
    }

    public void Game_Start()
    {
        source.PlayOneShot(ClickSfx, 1.0f);

        // GetInt returns 0 for a key that was never set, so a first run goes to the tutorial and a
        // stored 1 goes to "Small Car". Any other stored value only plays the click.
        if (PlayerPrefs.GetInt ("Tutorial1") == 0) 
        {
            // Invoke finds the method from its name string, so if Tutorial or any other loader is
            // renamed without changing its string, the call no longer reaches it.
            Invoke ("Tutorial", 0.1f);
        }

        if (PlayerPrefs.GetInt ("Tutorial1") == 1) 
        {
            Invoke ("Small", 0.1f);
        }

    }

    public void Exit()
    {
        Application.Quit ();
    }

    public void Nomore()
    {
        // Game_Start reads this flag. PlayerPrefs persist, so once it is set, later starts skip
        // the tutorial even after the app restarts.
        PlayerPrefs.SetInt ("Tutorial1", 1);
    }

    void Tutorial()
    {
        Application.LoadLevel ("Tutorial");
    }

    public void Small_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        // Every *_Change method below follows this pattern: click now, scene load 0.1 seconds
        // later, so the clip has that long to begin before the scene is replaced.
        Invoke ("Small", 0.1f);
    }

    void Small()
    {
        Application.LoadLevel ("Small Car");
    }

    public void Normal_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Normal", 0.1f);
    }

    void Normal()
    {
        Application.LoadLevel ("Normal Car");
    }

    public void Benz_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Benz", 0.1f);
    }

    void Benz()
    {
        Application.LoadLevel ("Benz");
    }

    public void BMW_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("BMW", 0.1f);
    }

    void BMW()
    {
        Application.LoadLevel ("BMW");
    }

    public void Bugatti_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Bugatti", 0.1f);
    }

    void Bugatti()
    {
        Application.LoadLevel ("Bugatti");
    }

    public void Lamborghini_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Lamborghini", 0.1f);
    }

    void Lamborghini()
    {
        Application.LoadLevel ("Lamborghini");
    }

    public void Motorcycle_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Motorcycle", 0.1f);
    }

    void Motorcycle()
    {
        Application.LoadLevel ("Motorcycle");
    }

    public void F1_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("F1", 0.1f);
    }

    void F1()
    {
        Application.LoadLevel ("F1");
    }

    public void Nokcha_Change()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Nokcha", 0.1f);
    }

    void Nokcha()
    {
        Application.LoadLevel ("Nokcha");
    }

    public void Coupon()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Coupon_Enter", 0.1f);
    }

    void Coupon_Enter()
    {
        Application.LoadLevel ("Coupon");
    }

    public void Option()
    {
        source.PlayOneShot(ClickSfx, 1.0f);
        Invoke ("Option_Enter", 0.1f);
    }

    void Option_Enter()
    {
        Application.LoadLevel ("Option");
    }
}
