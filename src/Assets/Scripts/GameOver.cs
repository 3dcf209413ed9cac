using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public Invade Invade;
    public Text gameOverUI;
    // Start is called before the first frame update
    void Start()
    {
        gameOverUI = GetComponent<Text>();
        gameOverUI.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Invade.gameOver) 
        {
            gameOverUI.enabled = true;
        }   
    }
}
