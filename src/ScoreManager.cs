/*
 * Shows the end-of-run score board and restarts play. Every frame, Update polls PlayerPrefs. While
 * CheckScore is 1, it raises BestScore if NowScore beats it, writes both to the texts, shows the
 * board and plays the failure clip once. While CheckScore is 0, it hides the board. Restart clears
 * CheckScore, shows a sprite overlay and fades it in through FadeIn, which then loads "Small Car".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour 
{
    public AudioClip FailureSfx;
    AudioSource source;

    int Scorei;
    int Bestscorei;

    public Text NowScore;
    public Text BestScore;

    public GameObject ScoreBoard;

    public SpriteRenderer fade;
    public GameObject fadeG;
    float fades;

    bool fadeDone;
    /// <summary>
    /// Set after the failure clip plays, so the clip sounds once per instance even though Update
    /// sees CheckScore 1 on every frame.
    /// </summary>
    bool Die;

    void Awake()
    {
        // The overlay starts hidden with alpha 0. Restart shows it, and FadeIn raises the alpha
        // from this 0.
        fadeG.SetActive(false);
        fadeDone = false;
        fades = 0;
        fade.color = new Color(255f, 255f, 255f, 0);
        Die = false;
    }

	void Start () 
    {
        source = GetComponent<AudioSource>();
	}

    void Update()
    {
        Bestscorei = PlayerPrefs.GetInt("BestScore");
        Scorei = PlayerPrefs.GetInt("NowScore");

        if (PlayerPrefs.GetInt("CheckScore") == 1)
        {
            Bestscorei = PlayerPrefs.GetInt("BestScore");
            Scorei = PlayerPrefs.GetInt("NowScore");

            // Best only rises: with a best of 12, a score of 15 saves 15, while a score of 9
            // leaves 12.
            if (Scorei > Bestscorei)
            {
                Bestscorei = Scorei;
                PlayerPrefs.SetInt ("BestScore", Scorei);
            }

            NowScore.text = Scorei.ToString();
            BestScore.text = Bestscorei.ToString();

            ScoreBoard.SetActive(true);

            if (Die == false)
            {
                source.PlayOneShot(FailureSfx, 1.0f);
                Die = true;
            }
        }

        if (PlayerPrefs.GetInt ("CheckScore") == 0) 
        {
            ScoreBoard.SetActive(false);
        }
    }

    public void Restart()
    {
        // Clearing CheckScore first means the next Update hides the board.
        PlayerPrefs.SetInt("CheckScore", 0);
        fadeG.SetActive(true);
        StartCoroutine(FadeIn());

        PlayerPrefs.SetInt ("BGM", 0);
    }

    /// <summary>
    /// Each pass adds 0.1 alpha after a short wait, so about ten passes reach 1 and load "Small
    /// Car". After that, fadeDone blocks further steps.
    /// </summary>
    IEnumerator FadeIn()
    {
        yield return new WaitForSeconds(0.001f);

        if (fades < 1 && fadeDone == false)
        {
            fades += 0.1f;
            fade.color = new Color(255f, 255f, 255f, fades);
            // Each step starts a fresh coroutine instead of looping, so the steps chain one per
            // wait.
            StartCoroutine(FadeIn());
        }

        if (fades >= 1)
        {
            fadeDone = true;
            Application.LoadLevel("Small Car");
            StopCoroutine(FadeIn());
        }
    }
}
