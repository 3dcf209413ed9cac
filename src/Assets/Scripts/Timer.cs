using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    public Text timerUI;

    // Start is called before the first frame update
    void Start()
    {
        timerUI = GetComponent<Text>();
        timerUI.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (Invade.invade)
        {
            Invade.countdown -= Time.deltaTime;
            string seconds = (Invade.countdown % 60).ToString("00");
            if (Invade.countdown > 0 && Invade.countdown < Invade.initcountdown)
                timerUI.text = "Time: "+ seconds +"\n Score: " + Invade.invaderScore;
            else
            {
                Invade.countdown = 0;
                timerUI.text = "";
            }
        }
        else
            timerUI.text = "";
    }
}
