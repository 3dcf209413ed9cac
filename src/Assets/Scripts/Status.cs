using UnityEngine;
using UnityEngine.UI;

public class Status : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    public Text statusUI;

    // Start is called before the first frame update
    void Start()
    {
        statusUI = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Text>().color = Color.white;
        if (Invade.music && !Invade.doubleTime)
            statusUI.text = "Audio: On\nNormal Time";
        else if (!Invade.music && !Invade.doubleTime)
            statusUI.text = "Audio: Off\nNormal Time";
        if (Invade.music && Invade.doubleTime)
            statusUI.text = "Audio: On\nDouble Time";
        else if (!Invade.music && Invade.doubleTime)
            statusUI.text = "Audio: Off\nDouble Time";
    }
}
