/*
 * Runs the game-wide loop for a round. It resets the shared Invade fields at start and on Cancel,
 * and loads the high and target scores from PlayerPrefs. Each frame it handles pause, the quit
 * prompt, the clock, the score totals and the win check. It also sets Time.timeScale alongside
 * BlockScript, so several scripts decide together whether time runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManage : MonoBehaviour
{
    public Invade Invade;
    public Text scoreUI;
    public GameObject TetrisBG;
    private GameObject gameOver;
    private GameObject quit;
    private GameObject bg;
    private bool quitter;
    // Start is called before the first frame update
    void Start()
    {   
        StartUp();
        scoreUI = GetComponent<Text>();
        // Without a stored key, the current value is kept.
        Invade.highScore = PlayerPrefs.GetInt("High Score", Invade.highScore);
        // On first run the target is 50000 and is saved at once.
        if (PlayerPrefs.HasKey("Target Score"))
        {
            Invade.targetScore = PlayerPrefs.GetInt("Target Score", Invade.targetScore);
        }
        else {
            Invade.targetScore = 50000;
            PlayerPrefs.SetInt("Target Score", Invade.targetScore);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Invade.gameOver) 
        {
            gameOver.SetActive(true);
        }
        // Submit toggles pause only outside invade mode; during invade mode it returns early and
        // skips the rest of this frame.
        if(Input.GetButtonUp("Submit"))
        {
            if(!Invade.invade)
            {
                Invade.isPaused = !Invade.isPaused;
            }
            else if (Invade.invade)
            {
                return;
            }
        }
        if(!Invade.isPaused && !Invade.gameOver)
        {
            Time.timeScale = 1;
        }
        // Cancel resets the shared state and clears the board before reloading the scene, since
        // static and shared values outlive the reload.
        if(Input.GetButtonUp("Cancel"))
        {
            StartUp();
            BlockSpawner.ClearBoard();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        // Seconds become mm:ss, so 125.4 shows as 02:05.
        string minutes = Mathf.Floor(Invade.time / 60).ToString("00");
        string seconds = Mathf.Floor(Invade.time%60).ToString("00");
        Invade.timer = string.Format("{0}:{1}", minutes, seconds);
        Invade.overallScore = Invade.score+Invade.totalScore;
        // A new high score is saved as soon as it is passed, not at game end.
        if(Invade.overallScore>Invade.highScore)
        {
            Invade.highScore = Invade.overallScore;
            PlayerPrefs.SetInt("High Score", Invade.highScore);
        }
        // Winning raises the stored target by 50000 for the next game, so 50000 becomes 100000.
        if(Invade.overallScore >= Invade.targetScore)
        {
            Invade.gameOver = true;
            PlayerPrefs.SetInt("Target Score", Invade.targetScore + 50000);
            SceneManager.LoadScene("Winner");
        }
        // Invade mode freezes time and blanks the score text.
        if(Invade.invade)
        {
            Time.timeScale = 0;
            GetComponent<Text>().color = Color.black;
            scoreUI.text = " ";
        }
        if(!Invade.invade)
        {
            if(!Invade.isPaused && !Invade.gameOver) {Time.timeScale = 1;}
            // deltaTime is scaled, so the clock also stops while timeScale is 0.
            Invade.time+=Time.deltaTime;
            GetComponent<Text>().color = Color.white;
            scoreUI.text = "High Score: " + Invade.highScore.ToString() + "\nScore: " + Invade.overallScore.ToString() + "\nTime: " + Invade.timer;
        }
        // Q shows the quit prompt; Y then quits and N hides it and unpauses.
        if(Input.GetKeyDown(KeyCode.Q))
        {
            quit.SetActive(true);
            quitter = true;
        }
        if(quitter && Input.GetKeyDown(KeyCode.Y))
        {
            Application.Quit();
        }
        if(quitter && Input.GetKeyDown(KeyCode.N))
        {
            quit.SetActive(false);
            quitter = false;
            Invade.isPaused = false;
        }
    }
    /// <summary>
    /// Called from Start and before a Cancel reload; sets every shared field back to its starting
    /// value and spawns a fresh TetrisBG.
    /// </summary>
    public void StartUp()
    {
        Invade.invade = false;
        Invade.isPaused = false;
        Invade.gameOver = false;
        Invade.bonus = false;
        Invade.died = false;
        Invade.doubleTime = false;
        Invade.countdown = 30f;
        Invade.initcountdown = 30f;
        Invade.fallTime = 1f;
        Invade.count = 0;
        Invade.blocksCleared = 0;
        Invade.rowsCleared = 0;
        Invade.aliensKilled = 0;
        Invade.shipsKilled = 0;
        Invade.score = 0;
        Invade.invaderScore = 0;
        Invade.totalScore = 0;
        Invade.overallScore = 0;
        Invade.time = 0;
        Invade.timer = "0";
        Instantiate(TetrisBG, new Vector3(0, 0, 1), Quaternion.identity);

        // Panels are found while still active and kept in fields, because a tag lookup does not
        // find inactive objects later.
        gameOver = GameObject.FindWithTag("GameOver");
        if (gameOver != null) 
        {
            gameOver.SetActive(false);
        }
        quit = GameObject.FindWithTag("Quit");
        if(quit != null)
        {
            quit.SetActive(false);
        }
        bg = GameObject.FindWithTag("BG");
        if (bg != null) 
        {
            Destroy(bg);
        }
    }
}
