/*
 * Drives one falling piece. Each frame it moves or rotates the piece with the arrow keys and drops
 * it one unit on a timer. When a drop is blocked, it records the piece's children in a static grid
 * shared by every piece, clears full rows, disables itself and asks BlockSpawner for the next
 * piece. Pause, game over, invade mode, fall time and scores all live in fields on Invade, which
 * this script both reads and writes.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour
{
    public Invade Invade;
    public Vector3 rotationPoint;
    private float previousTime;
    public static int height = 20;
    public static int width = 10;
    /// <summary>
    /// Indexed [x, y] by rounded world position, so cell (3, 0) holds the block at world (3, 0);
    /// static so settled blocks from earlier pieces block later ones.
    /// </summary>
    private static Transform[,] grid = new Transform[width,height];
    // Start is called before the first frame update
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        // Index 0 plays on a blocked move and index 1 on a row clear, so the object needs at least
        // two AudioSource components.
        AudioSource[] audio = GetComponents<AudioSource>();

        void AddToGrid()
        {
            if(!Invade.invade)
            {
                foreach(Transform child in transform)
                {
                    // Rounding absorbs the small drift that rotation leaves in child positions.
                    int roundX = Mathf.RoundToInt(child.transform.position.x);
                    int roundY = Mathf.RoundToInt(child.transform.position.y);
                    grid[roundX, roundY] = child;
                    CheckEndGame();
                }   
            }
        }
        bool ValidMove()
        {
            foreach(Transform child in transform)
            {
                int roundX = Mathf.RoundToInt(child.transform.position.x);
                int roundY = Mathf.RoundToInt(child.transform.position.y);
                // Bounds are checked before the grid lookup so an off-board child rejects the move
                // instead of indexing out of range.
                if(roundX < 0 || roundX >= width || roundY < 0 || roundY >= height)
                {
                    if(!Invade.invade){audio[0].Play();}
                    return false;
                }
                if(grid[roundX, roundY] != null)
                {
                    if(!Invade.invade){audio[0].Play();}
                    return false;
                }
            }
            return true;
        }
        void CheckRow()
        {
            for(int i = height - 1; i >= 0; i--)
            {
                if(RowComplete(i))
                {
                    audio[1].Play();
                    ClearRow(i);
                }
            }
        }
        bool RowComplete(int i)
        {
            for(int j = 0; j < width; j++)
            {
                if(grid[j,i] == null)
                {
                    return false;
                }
            }
            return true;
        }
        // Each of the 10 cells adds 100, so a full row is worth 1000; rowsCleared uses integer
        // division, so 25 cleared blocks count as 2 rows.
        void ClearRow(int i)
        {
            for(int j = 0; j < width; j++)
            {
                Destroy(grid[j,i].gameObject);
                grid[j,i] = null;
                Invade.score+=100;
                Invade.count++;
                Invade.blocksCleared++;
                Invade.rowsCleared = Invade.blocksCleared/width;
            }    
            // Moves every settled block above the cleared row down one cell, in the grid and in
            // world space, so the two stay in step.
            for(int y = i; y < height; y++)
            {
                for(int j = 0; j < width; j++)
                {
                    if(grid[j,y] != null)
                    {
                        grid[j,y-1] = grid[j,y];
                        grid[j,y] = null;
                        grid[j,y-1].transform.position-=new Vector3(0,1,0);
                    }
                }
            }
        }
        // Any settled block in row height - 5 (row 15 of 20) ends the game.
        void CheckEndGame()
        {
            for(int j = 0; j < width; j++)
            {
                if(grid[j,height - 5] != null)
                {
                    Invade.gameOver = true;
                }
            }
        }
        // Game over freezes time and skips all input and falling below.
        if(Invade.gameOver) {Time.timeScale = 0;}
        if(!Invade.gameOver)
        {
            ColourChange.ChangeSprite();
            // Once the overall score reaches half the target (25000 of 50000), fall time halves
            // from 1 to 0.5 seconds; 1000 during invade mode stops pieces falling in practice.
            if(Invade.overallScore >= Invade.targetScore/2){Invade.doubleTime = true;}
            if(Invade.invade) {Invade.fallTime = 1000;}
            if(!Invade.doubleTime && !Invade.invade) {Invade.fallTime = 1f;}
            if(Invade.doubleTime && !Invade.invade) {Invade.fallTime = .5f;}
            if (Invade.isPaused) {Time.timeScale = 0;}
            if (!Invade.isPaused) {Time.timeScale = 1;}
            if (!Invade.gameOver && !Invade.isPaused && Input.GetKeyDown(KeyCode.LeftArrow))
            {
                transform.position += new Vector3(-1,0,0);
                if(!ValidMove())
                {
                    transform.position -= new Vector3(-1,0,0);
                }
            }
            else if(!Invade.gameOver && !Invade.isPaused && Input.GetKeyDown(KeyCode.RightArrow))
            {
                transform.position += new Vector3(1,0,0);
                if(!ValidMove())
                {
                    transform.position -= new Vector3(1,0,0);
                }
            }
            else if(!Invade.gameOver && !Invade.isPaused && Input.GetKeyDown(KeyCode.UpArrow))
            {
                // rotationPoint is local, so it is converted to world space; a rejected turn is
                // undone by rotating -90 about the same point.
                transform.RotateAround(transform.TransformPoint(rotationPoint), new Vector3(0,0,1), 90);
                if(!ValidMove())
                {
                    transform.RotateAround(transform.TransformPoint(rotationPoint), new Vector3(0,0,1), -90);
                }
            }
            if(!Invade.gameOver && !Invade.isPaused)
            {
                // Holding Down divides the interval by 15, so a 1 second drop becomes about 0.067
                // seconds.
                if(Time.time - previousTime > (Input.GetKey(KeyCode.DownArrow) ? Invade.fallTime/15 : Invade.fallTime))
                {
                transform.position += new Vector3(0,-1,0);

                // A blocked drop means the piece has landed: it steps back up, is locked in, and
                // disabling this script stops it from reading input again.
                if(!ValidMove())
                {
                    transform.position -= new Vector3(0,-1,0);
                    AddToGrid();
                    CheckRow();
                    this.enabled = false;
                    FindObjectOfType<BlockSpawner>().NewBlock();
                }
                previousTime = Time.time;
                }
            }
        }
    }
}
