/*
 * Moves an invader sideways, stepping it down and reversing at the x bounds, fires at most one
 * delayed laser, and scores when hit by the player's laser. It uses the shared Invade asset:
 * doubleTime sets its speed, and clearing invade removes it.
 */
using UnityEngine;

public class Alien : MonoBehaviour
{
    public Invade Invade;
    public GameObject alienLaser;
    private GameObject[] numEnemyLaser;
    private Rigidbody2D Rigidbody;
    public int Speed = 1;
    private AudioSource explode;
    public Sprite explosion;
    // Start is called before the first frame update
    void Start()
    {   
        // doubleTime forces speed 2 regardless of the inspector value.
        if(Invade.doubleTime){
            Speed = 2;
        }
        Rigidbody = GetComponent<Rigidbody2D>();
        Rigidbody.velocity = new Vector2(Speed, 0);
        // Attack is only scheduled here, so each alien schedules at most one shot.
        Invoke("Attack",1);
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x > 15){
            // The 0.25 nudge back inside the bound stops the next frame from reversing again; e.g.
            // x 15.1 becomes 14.85, one unit lower.
            transform.position = new Vector2(transform.position.x - 0.25f, transform.position.y - 1);
            Speed = -Speed;
            Rigidbody.velocity = new Vector2(Speed, 0);
        }
        else if(transform.position.x < -7){
            transform.position = new Vector2(transform.position.x + 0.25f, transform.position.y - 1);
            Speed = -Speed;
            Rigidbody.velocity = new Vector2(Speed, 0);
        }
        if(!Invade.invade){
                Destroy(gameObject);
        }
    }
    void Attack(){
        float random = Random.Range(0f, 25f);
        Invoke("Fire", random);
    }
    void Fire(){
        numEnemyLaser = GameObject.FindGameObjectsWithTag("EnemyLaser");
        // Shots are skipped while two or more enemy lasers exist.
        if(numEnemyLaser.Length < 2){
            Instantiate(alienLaser, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
        }
    }
    void OnTriggerEnter2D(Collider2D other){
        if(other.tag == "Laser"){
            Invade.invaderScore+=100;
            Invade.aliensKilled++;
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = explosion;
            explode = GetComponent<AudioSource>();
            explode.Play();
        }
    }
}
