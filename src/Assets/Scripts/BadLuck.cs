/*
 * Shows a loss message and freezes game time while the shared died flag is set; HideText clears
 * died and bonus and restores normal time.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadLuck : MonoBehaviour
{
    public Invade Invade;
    public Text BadLuckUI;
    public GameObject[] player;
    // Start is called before the first frame update
    void Start()
    {
        BadLuckUI = GetComponent<Text>();
        GetComponent<Text>().enabled = false;
        player = GameObject.FindGameObjectsWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if(Invade.died)
        {
            LoseText();
        }
        if(Invade.gameOver){HideText();}
    }
    public void LoseText()
    {
        GetComponent<Text>().enabled = true;
        // Zero timeScale halts physics and scaled-time updates until HideText sets it back to 1.
        Time.timeScale = 0;
        Invoke("HideText", 1.5f);
    }
    public void HideText()
    {
        GetComponent<Text>().enabled = false;
        Invade.bonus = false;
        Invade.died = false;
        Time.timeScale = 1;
    }
}
