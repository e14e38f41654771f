/*
 * Start seeds default garage ownership (item 0 of bikes, outfits, wheels and engines, plus wheel
 * 1) and control layout 1 once, while the FirstTime pref reads 0. A coroutine then waits 1.25
 * seconds, calls the inherited ShowBan and loads the Menu scene.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FirstTimeSetup : HideAds{

	// Use this for initialization
	void Start () {
        StartCoroutine(Splashy());
        FirstTime();
	}
    private void FirstTime()
    {
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetInt("Bike0Owned", 1);
            PlayerPrefs.SetInt("Outfit0Owned", 1);
            PlayerPrefs.SetInt("Wheel0Owned", 1);
            PlayerPrefs.SetInt("Wheel1Owned", 1);
            PlayerPrefs.SetInt("Engine0Owned", 1);
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("ControlLayout", 1);
        }
    }
    IEnumerator Splashy()
    {
        yield return new WaitForSeconds(1.25f);
        ShowBan();
        SceneManager.LoadScene("Menu");
    }
}
