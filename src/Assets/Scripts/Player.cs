/*
 * Moves the invasion player one unit per arrow key press and fires when space is pressed, while
 * fewer than three Laser-tagged shots exist. A trigger from any object not tagged Player kills it.
 * Death swaps the sprite, plays a sound and calls Dead one second later. Dead restores the main
 * game the same way Invaders.Invasion does when invade is false.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    public GameObject projectile;
    public Transform SpawnTransform;
    private GameObject[] numproj;
    private AudioSource explode;
    public Sprite explosion;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Screen corners converted to world space, used only to clamp the player once it steps
        // past the x limits below.
        Vector3 MinScreenBounds = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        Vector3 MaxScreenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        //Player Movement
        if (Invade.invade && !Invade.died)
            if (Input.GetKeyDown("left"))
            {
                transform.position += new Vector3(-1, 0, 0);
                // Only at x of -9 or less is the position clamped to one unit inside the left
                // screen edge; 17 plays the same role on the right.
                if (transform.position.x <= -9)
                {
                    transform.position = new Vector3(Mathf.Clamp(transform.position.x, MinScreenBounds.x + 1f, MaxScreenBounds.x - 1f), transform.position.y, 0);
                }
            }
        if (Invade.invade && !Invade.died)
            if (Input.GetKeyDown("right"))
            {
                transform.position += new Vector3(1, 0, 0);
                if (transform.position.x >= 17)
                {
                    transform.position = new Vector3(Mathf.Clamp(transform.position.x, MinScreenBounds.x + 1f, MaxScreenBounds.x - 1f), transform.position.y, 0);
                }
            }
        //Player Projectiles
        if (Invade.invade && !Invade.died)
            if (Input.GetKeyDown("space"))
            {
                numproj = GameObject.FindGameObjectsWithTag("Laser");
                // Player shots share the Laser tag, so this caps them at three in flight.
                if (numproj.Length < 3)
                {
                    Instantiate(projectile, transform.position, SpawnTransform.rotation);
                }
            }
        //Destroy Invaders Scene if player dies
        if (!Invade.invade)
            Destroy(gameObject);

        //Victory Points
        if (Invade.countdown == 0)
            Invade.invaderScore += 1000;
    }

    //Player Death
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player")
        {
            Destroy(other.gameObject);
            // Setting died blocks every movement and firing check above while the explosion plays.
            Invade.died = true;
            GetComponent<SpriteRenderer>().sprite = explosion;
            explode = GetComponent<AudioSource>();
            explode.Play();
            Invoke("Dead", 1);
        }
    }
    void Dead()
    {
        Destroy(gameObject, 1);
        // With invade false, Update destroys this object on its next frame, ahead of the one
        // second delay.
        Invade.invade = false;
        Destroy(GameObject.FindWithTag("BG"));
        Time.timeScale = 1; //back to regular time!
        Invade.countdown = Invade.initcountdown;
        Invade.totalScore = Invade.invaderScore + Invade.totalScore; //Add invader score to normal game score
        Invade.count = 0;
    }
}
