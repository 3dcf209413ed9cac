using UnityEngine;

public class PlayerProjectile : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;

    public float Speed = 20;
    public float Alive = 2;
    private Rigidbody2D Rigidbody;
    private AudioSource shoot;

    // Start is called before the first frame update
    void Start()
    {
        Rigidbody = GetComponent<Rigidbody2D>();
        transform.position += new Vector3(0, 1, 0);
        Rigidbody.AddForce(Rigidbody.transform.up * Speed, ForceMode2D.Impulse);
        shoot = GetComponent<AudioSource>();
        shoot.Play();
        Destroy(gameObject, Alive);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Invade.invade)
            Destroy(gameObject);
    }

    //kill my hit!
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player" && other.tag != "Laser" && other.tag != "Ship")
        {
            Destroy(other.gameObject, 0.25f);
            Destroy(gameObject);
        }
    }
}
