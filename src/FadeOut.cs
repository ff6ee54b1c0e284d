/*
 * Fades a full-screen sprite out at scene start. Awake makes it visible with alpha 1, and Fadeout
 * lowers alpha by 0.1 after each short wait and restarts itself until alpha reaches 0 and fadeG is
 * switched off.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

    public SpriteRenderer fade;
    public GameObject fadeG;
    float fades;

    bool fadeDone;

    void Awake()
    {
        fadeG.SetActive(true);
        fadeDone = false;

        fades = 1;

        fade.color = new Color(255, 255, 255, 1);

    }
	// Use this for initialization
	void Start () {

        StartCoroutine(Fadeout());
	}
	

    IEnumerator Fadeout()
    {

        yield return new WaitForSeconds(0.01f);

        if (fades > 0 && !fadeDone)
        {

            fades -= 0.1f;

            fade.color = new Color(255, 255, 255, fades);

            StartCoroutine(Fadeout());
        }


        // Checked in the same pass as the decrement, so the step that brings fades to 0 or below
        // also ends the fade.
        if(fades <= 0)
        {
            fadeDone = true;

          
            fadeG.SetActive(false);
            fade.color = new Color(255, 255, 255, 0);
            StopCoroutine(Fadeout());
        }


    }

}
