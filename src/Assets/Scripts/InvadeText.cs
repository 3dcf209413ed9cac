/*
 * Shows the invasion message once count reaches 10, pausing time while it is up, provided score is
 * below targetScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvadeText : MonoBehaviour
{
    public Invade Invade;
    public Text InvasionUI;
    // Start is called before the first frame update
    void Start()
    {
        InvasionUI = GetComponent<Text>();
        GetComponent<Text>().enabled = false; 
    }

    // Update is called once per frame
    void Update()
    {
        if(Invade.count>=10 && Invade.count < 99 && Invade.score < Invade.targetScore)
        {
            InvasionText();
        }
        if(Invade.gameOver){
            HideText();
        }
    }
    public void InvasionText()
    {
        GetComponent<Text>().enabled = true;
        Time.timeScale = 0;
        // 99 marks the message as shown, so the 10 to 98 check in Update fails afterwards;
        // Invading sets the same mark to skip it.
        Invade.count = 99;
        Invoke("HideText", 1.5f);
    }
    public void HideText()
    {
        GetComponent<Text>().enabled = false;
        Time.timeScale = 1;
    }
    public void Invading()
    {
        Invade.count = 99;
    }
}
