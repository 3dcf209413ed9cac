using UnityEngine;

public class AlienLaser : MonoBehaviour
{
    public Invade Invade;
    public float Speed = 10f;
    public float Alive = 2f;
    private Rigidbody2D Rigidbody;
    // Start is called before the first frame update
    void Start()
    {
        Rigidbody = GetComponent<Rigidbody2D>();
        transform.position += new Vector3(0, -1, 0);
        Rigidbody.AddForce(Rigidbody.transform.up * Speed);
        Destroy(gameObject, Alive);
    }

    // Update is called once per frame
    void Update()
    {
        if(!Invade.invade){
                Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other){
        if(other.tag == "Laser"){
            Destroy(gameObject,1);
        }
    }
}
