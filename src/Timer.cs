using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
    string level;
    public static float time, multiplier;
    public Text timer;
    float sec, min;
    public static bool isOn;
	// Use this for initialization
	void Start () {
        timer = GameObject.FindWithTag("Timer").GetComponent<Text>();
        // multiplier scales the clock; Underwater sets it to 2 while game time runs at half speed.
        multiplier = 1;
        level = Application.loadedLevelName;
        time = 0;
        isOn = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (isOn == true)
        {
            time = time + Time.deltaTime * multiplier;
            // The text shows the values computed in the previous frame, e.g. time 125 shows 02:05.
            timer.text = min.ToString("00") + ":" + sec.ToString("00");

            sec = (int)(time % 60.0f);

            min = (time-(time%60))/60;
            
        }
	}
}
