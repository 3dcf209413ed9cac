using UnityEngine;
using UnityEngine.UI;

public class Paused : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;

    public Text pausedUI;

    // Start is called before the first frame update
    void Start()
    {
        pausedUI = GetComponent<Text>();
        GetComponent<Text>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Invade.isPaused && !Invade.gameOver)
            GetComponent<Text>().enabled = true;
        else
            GetComponent<Text>().enabled = false;
    }
}
