/*
 * A UI button handler that reads the shared "Guage" value from PlayerPrefs. Below 3 it only plays
 * a click and briefly shows AccelButton. At exactly 3 it plays both sounds, empties the gauge and
 * sets "BoosterGo" to start the boost. Values above 3 do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Accel : MonoBehaviour
{

    public GameObject AccelButton;
    public AudioClip BoosterSfx;
    public AudioClip ClickSfx;
    private AudioSource source;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    public void OnClick()
    {
        if (PlayerPrefs.GetInt("Guage") <= 2)
        {
            source.PlayOneShot(ClickSfx, 1f); //이펙트 사운드 플레이
            AccelButton.SetActive(true); //가속모드 이미지 보내기
            StartCoroutine(ButtonDisappear());
        }
        // Checked after the first branch, which leaves the gauge unchanged, so only one branch
        // runs per click.
        if (PlayerPrefs.GetInt("Guage") == 3)
        {
            source.PlayOneShot(ClickSfx, 1f); //버튼 사운드
            source.PlayOneShot(BoosterSfx, 1f); //가속 사운드
            PlayerPrefs.SetInt("Guage", 0); //게이지 초기화
            PlayerPrefs.SetInt("BoosterGo", 1); //부스터시간 On
        }
    }

    private IEnumerator ButtonDisappear()
    {
        // The button reappears on each click below 3, so rapid clicks start overlapping hide
        // timers.
        yield return new WaitForSeconds(0.8f); //0.8초간 대기 후
        AccelButton.SetActive(false);
    }
}
