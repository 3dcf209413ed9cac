/*
 * Flies a mothership across the top of the screen from a random side and fires one laser at a time
 * until Hover runs. A hit from a player Laser ends the whole invasion with a 1000 point bonus.
 */
using UnityEngine;

public class MotherShip : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    public GameObject shipLaser;
    private GameObject[] numShipLaser;
    public float Speed = 5;
    private Rigidbody2D Rigidbody;
    private bool offscreen;

    // Start is called before the first frame update
    void Start()
    {
        float present = 8f;
        offscreen = false;
        // Double time raises speed from 5 to 8 and cuts the firing window from 8 to 6 seconds.
        if (Invade.doubleTime)
        {
            Speed = 8;
            present = 6;
        }

        Rigidbody = GetComponent<Rigidbody2D>();
        // Integer Random.Range excludes its upper bound, so this gives only 1 or 2.
        int sidespawn = Random.Range(1, 3);
        if (sidespawn == 1)
        {
            transform.position = new Vector2(-15, 14);
            Rigidbody.velocity = new Vector2(Speed, 0);
            Invoke("Hover", present);
        }
        if (sidespawn == 2)
        {
            transform.position = new Vector2(30, 14);
            Rigidbody.velocity = new Vector2(-Speed, 0);
            Invoke("Hover", present);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!Invade.invade)
            Destroy(gameObject);

        numShipLaser = GameObject.FindGameObjectsWithTag("ShipLaser");

        // Only one ShipLaser exists at a time; once Hover sets offscreen, firing stops.
        if (numShipLaser.Length < 1 && !offscreen)
        {
            Instantiate(shipLaser, transform.position, Quaternion.identity);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Laser")
        {
            // Performs the same teardown as Invaders.Invasion with invade false, and also counts
            // the kill and sets bonus.
            Invade.invaderScore += 1000;
            Invade.shipsKilled++;
            Invade.bonus = true;
            Invade.invade = false;
            Invade.countdown = Invade.initcountdown;
            Invade.count = 0;
            Invade.totalScore = Invade.invaderScore + Invade.totalScore;
            Time.timeScale = 1; 
            Destroy(GameObject.FindWithTag("BG"));
            Destroy(gameObject, 1); //Laser Destroy by Playerprojectile
        }
    }

    void Hover()
    {
        GetComponent<AudioSource>().Stop();
        offscreen = true;
    }
}
