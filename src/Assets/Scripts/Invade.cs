/*
 * Holds the game's shared state as one ScriptableObject asset; each script here reads and writes
 * its flags and counters through a reference to it rather than to each other.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Invade Bool")]
public class Invade : ScriptableObject
{
    public bool invade;
    public bool isPaused;
    public bool gameOver;
    public bool bonus;
    public bool died;
    public bool music;
    public bool doubleTime;
    public float countdown;
    public float initcountdown;
    public float fallTime;
    public int count;
    public int blocksCleared;
    public int rowsCleared;
    public int shipsKilled;
    public int aliensKilled;
    public int height;
    public int width;
    public int score;
    public int invaderScore;
    public int totalScore;
    public int overallScore;
    public int targetScore;
    public int highScore;
    public float time;
    public string timer;
}
