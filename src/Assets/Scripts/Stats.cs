using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    public Text statsUI;

    // Start is called before the first frame update
    void Start()
    {
        statsUI = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Invade.invade)
        {
            GetComponent<Text>().color = Color.black;
            statsUI.text = " ";
        }
        if (!Invade.invade)
        {
            GetComponent<Text>().color = Color.white;
            statsUI.text =
            "Target Score: "+ Invade.targetScore.ToString() +
            "\nBlocks Cleared: " + Invade.blocksCleared.ToString() +
            "\nRows Cleared: " + Invade.rowsCleared +
            "\nAliens Killed: " + Invade.aliensKilled +
            "\nMotherships Killed: " + Invade.shipsKilled;
        }
    }
}
