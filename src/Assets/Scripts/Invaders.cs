/*
 * Runs the invasion mini-game on top of the main game, driven by the shared Invade state. Each
 * frame it decides whether to start an invasion, end it when countdown hits exactly 0, try a
 * mothership once countdown drops below a random time, or award a clear bonus when no Alien-tagged
 * objects remain. Invasion() picks its branch from Invade.invade, so callers set that flag first.
 * Starting pauses the main game and spawns the background, player and alien grid. Ending removes
 * the background and adds invaderScore to totalScore.
 */
using UnityEngine;

public class Invaders : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    public GameObject InvadersBG;
    public GameObject Player;
    public GameObject[] Aliens;
    public GameObject Ship;
    private GameObject[] numship;
    private GameObject[] numaliens;
    /// <summary>
    /// Random delay between 8 and 15, picked again at each invasion start; MotherShip() is tried on
    /// every frame once countdown falls below it.
    /// </summary>
    private float spawntime;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Recounted every frame so the victory check below sees aliens destroyed since the last
        // frame.
        numaliens = GameObject.FindGameObjectsWithTag("Alien");

        //invasion start
        if (Invade.score >= 1000 && Invade.score < Invade.targetScore && Invade.count == 99)
        {
            this.enabled = true;
            // Moving count off 99 stops this branch from firing again next frame; count is set to
            // 0 whenever an invasion ends.
            Invade.count++;
            // Must be set before Invasion(), which chooses start or teardown from this flag.
            Invade.invade = true;
            Invasion();
        }
        //invasion end
        else if (Invade.countdown == 0)
        {
            // Reaching exactly 0 ends the invasion as a loss; died also freezes player movement
            // and firing.
            Invade.invade = false;
            Invade.died = true;
            Invasion();
        }
        else
        {
            if (Invade.countdown < spawntime)
            {
                MotherShip();
            }

            //Player Victory
            if (Invade.invade & numaliens.Length == 0)
            {
                // Clearing all 40 aliens earns 1000, and bonus also blocks MotherShip() from
                // spawning any further ship.
                Invade.invaderScore += 1000; //bonus!
                Invade.invade = false;
                Invade.bonus = true;
                Invasion();
            }
        }

    }

    //Start Invasion and Spawn objects
    public void Invasion()
    {

        if (Invade.invade)
        {

            Instantiate(InvadersBG, new Vector3(0, 0, 1), Quaternion.identity);
            // Zero time scale freezes the main game underneath; the teardown branch puts it back
            // to 1.
            Time.timeScale = 0; // and just kind of pause the previous scene
            // Starts each invasion's score from 0 so that only this round is added to totalScore.
            Invade.invaderScore = 0; //reset
            GameObject instance = Instantiate(Player, new Vector3(4, 1, 0), Quaternion.identity);
            instance.transform.parent = this.transform;
            spawntime = Random.Range(8f, 15f);

            //Spawns number of each alien
            Alien();
        }
        else if (!Invade.invade)
        {
            Destroy(GameObject.FindWithTag("BG"));
            Time.timeScale = 1; //back to regular time!
            Invade.countdown = Invade.initcountdown;
            // Invader points reach the main total here, before count is cleared.
            Invade.totalScore = Invade.invaderScore + Invade.totalScore; //Add invader score to normal game score
            Invade.count = 0;
        }
    }

    public void MotherShip()
    {
        numship = GameObject.FindGameObjectsWithTag("Ship");
        // At most one Ship-tagged object at a time, and none once bonus is set by a cleared grid
        // or a killed mothership.
        if (numship.Length < 1 && !Invade.bonus)
        {
            // This spawn position is replaced in MotherShip.Start, which moves the ship to one
            // side of the screen.
            Instantiate(Ship, new Vector3(5, -10, 0), Quaternion.identity);
        }
    }
    /// <summary>
    /// Builds 4 rows of 10 aliens, x from -5 to 13 in steps of 2 and y at 12, 10, 8 and 6.
    /// Aliens[0] fills the top row, Aliens[1] the middle two and Aliens[2] the bottom, so the array
    /// needs at least 3 prefabs.
    /// </summary>
    public void Alien()
    {
        //Row 1
        Instantiate(Aliens[0], new Vector3(-5, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(-3, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(-1, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(1, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(3, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(5, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(7, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(9, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(11, 12, 0), Quaternion.identity);
        Instantiate(Aliens[0], new Vector3(13, 12, 0), Quaternion.identity);

        //Row 2
        Instantiate(Aliens[1], new Vector3(-5, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(-3, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(-1, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(1, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(3, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(5, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(7, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(9, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(11, 10, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(13, 10, 0), Quaternion.identity);

        //Row 3
        Instantiate(Aliens[1], new Vector3(-5, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(-3, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(-1, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(1, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(3, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(5, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(7, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(9, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(11, 8, 0), Quaternion.identity);
        Instantiate(Aliens[1], new Vector3(13, 8, 0), Quaternion.identity);

        //Row 4
        Instantiate(Aliens[2], new Vector3(-5, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(-3, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(-1, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(1, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(3, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(5, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(7, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(9, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(11, 6, 0), Quaternion.identity);
        Instantiate(Aliens[2], new Vector3(13, 6, 0), Quaternion.identity);
    }
}
