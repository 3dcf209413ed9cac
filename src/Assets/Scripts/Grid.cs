/*
 * Fills the board, using BlockScript's width and height, with one background prefab per cell
 * parented to this object. Each frame it moves the whole board far off-screen during invade mode
 * and back to the origin otherwise.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
    public Invade Invade;
    public GameObject backgroundPrefab;
    private int width = BlockScript.width;
    private int height = BlockScript.height; 
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < width; i++) 
        {
            for(int j = 0; j < height; j++)
            {
                // Cell (i, j) is placed at world (i, j), matching BlockScript's rounded grid
                // indices.
                GameObject background = Instantiate(backgroundPrefab,new Vector3(i,j,0), Quaternion.identity);
                background.transform.parent = transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Invade.invade)
        {
            transform.position = new Vector3(1000,1000,1000);
        }
        if(!Invade.invade)
        {
            transform.position = new Vector3(0,0,0);
        }
    }
}
