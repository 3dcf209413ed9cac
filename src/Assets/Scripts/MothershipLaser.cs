using UnityEngine;

public class MothershipLaser : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;

    public float Speed = 10;
    public float Alive = 2;
    private Rigidbody2D Rigidbody;
    private AudioSource shoot;

    // Start is called before the first frame update
    void Start()
    {
        Rigidbody = GetComponent<Rigidbody2D>();
        transform.position += new Vector3(0, -1, 0);
        Rigidbody.AddForce(Rigidbody.transform.up * Speed);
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
}
