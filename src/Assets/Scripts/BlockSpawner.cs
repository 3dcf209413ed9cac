/*
 * Spawns a random block prefab at the spawner and picks a random sprite into the static colour
 * field, unless an invasion is running; ClearBoard removes every Block-tagged object.
 */
using UnityEngine;

public class BlockSpawner : MonoBehaviour
{
    public Invade Invade;
    public GameObject[] Blocks;
    public Sprite[] Colours;
    public static Sprite colour;
    // Start is called before the first frame update
    void Start()
    {
        if(!Invade.gameOver && !Invade.invade){NewBlock();}
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void NewBlock()
    {
        if(!Invade.invade){
            Instantiate(Blocks[Random.Range(0,Blocks.Length)],transform.position, Quaternion.identity);
            // Integer Random.Range excludes the max, so any array index can be picked.
            colour = Colours[Random.Range(0,Colours.Length)];
        }
    }
    public static void ClearBoard()
    {
        GameObject[] board = GameObject.FindGameObjectsWithTag("Block");
        foreach (GameObject block in board)
        {
            Destroy(block);
        }
    }
}
