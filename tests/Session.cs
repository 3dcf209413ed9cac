using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, as Unity's is: one game at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the example host, played with typed keys and its own settings file
public class Session
{
    public readonly Game Game;
    public string Screen = "";
    public Invade Invade => Game.Invade;

    // Starts the program and plays into the Tetris scene
    public Session(int targetScore = 0, string prefs = null)
    {
        PlayerPrefs.path = prefs ?? Path.GetTempFileName();
        if (targetScore > 0) PlayerPrefs.SetInt("Target Score", targetScore);
        Game = new Game();
        UnityEngine.Random.InitState(62); // the first pieces: I, I, O
        Keys("Space", "Space");
    }

    public string Keys(params string[] lines)
    {
        foreach (string line in lines) Screen = Game.Play(line);
        return Screen;
    }

    // Lays I, I and O along the bottom row, which clears it; gives the O
    public GameObject ClearRow()
    {
        Keys("LeftArrow", "LeftArrow", "LeftArrow", "DownArrow 2", "RightArrow", "DownArrow 2");
        GameObject o = Piece;
        Keys("RightArrow", "RightArrow", "RightArrow", "RightArrow", "DownArrow 1.6");
        return o;
    }

    // Takes the player to the right edge, clear of the aliens' columns
    public void ToTheEdge()
    {
        for (int i = 0; i < 13; i++) Keys("RightArrow");
    }

    public void Until(Func<bool> condition)
    {
        for (int i = 0; i < 2000 && !condition(); i++) Keys("wait 0.02");
    }

    // The wave is over: its score joined the total, the board is back and the piece falls again
    public void AssertTetrisGoesOn(int total)
    {
        Keys("wait 0.1");
        Assert.False(Invade.invade);
        Assert.Equal(total, Invade.totalScore);
        Assert.Equal(0, UnityEngine.Object.FindObjectOfType<Grid>().transform.position.x);
        Assert.Equal("TetrisControls", UnityEngine.Object.FindObjectOfType<Control>().GetComponent<Image>().sprite.name);
        (int x, int y) at = At(Piece);
        Keys("wait 1.1");
        Assert.Equal((at.x, at.y - 1), At(Piece));
    }

    public static GameObject Piece => GameObject.FindGameObjectsWithTag("Block").Last();
    public static (int x, int y) At(GameObject g) => (Mathf.RoundToInt(g.transform.position.x), Mathf.RoundToInt(g.transform.position.y));
    public static (int x, int y)[] Squares(GameObject piece) => piece.transform.Cast<Transform>().Select(s => At(s.gameObject)).ToArray();
}
