/*
 * Shows the victory message with the target score and mutes its audio when music is off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Winner : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;

    void Start()
    {
        if (!Invade.music)
            GetComponent<AudioSource>().enabled = false;
        GetComponent<Text>().text = "<b>Congratulations!</b>\nYou scored over " + Invade.targetScore + " points and beat the game! \nPress Escape to play again and beat the new target score or quit with Q!";
    }

    void Update()
    {
        // Releasing Cancel reloads the Tetris scene for a new round, and Q quits.
        if (Input.GetButtonUp("Cancel"))
            SceneManager.LoadScene("Tetris");
        if (Input.GetKeyDown(KeyCode.Q))
            Application.Quit();
    }
}
