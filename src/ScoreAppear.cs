/*
 * Sets the shared Guage key to 3, the top booster charge count checked by PlayerMovement.
 */
using UnityEngine;

public class ScoreAppear : MonoBehaviour
{
    public void OnClick()
    {
        PlayerPrefs.SetInt("Guage", 3);
    }
}
