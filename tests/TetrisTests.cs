using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class TetrisTests
{
    [Fact]
    public void TitleBlinksItsPromptThenShowsControlsThenStartsTetrisWithMusic()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        var game = new Game();
        Assert.DoesNotContain("Press Spacebar to Start", game.Play("wait 9"));
        Assert.Contains("Press Spacebar to Start", game.Play("wait 1.5"));
        string controls = game.Play("Space");
        Assert.DoesNotContain("TETRIS INVADERS", controls);
        Assert.Contains("Press Space to play", controls);
        Assert.StartsWith("== Tetris ==", game.Play("Space"));
        Assert.True(game.Invade.music);
    }

    [Fact]
    public void PieceFallsMovesTurnsAndDropsWithinTheWallsAndTheStack()
    {
        var s = new Session();
        GameObject piece = Session.Piece;
        Assert.Equal((4, 18), Session.At(piece));
        s.Keys("wait 1.1");
        Assert.Equal((4, 17), Session.At(piece));
        s.Keys("LeftArrow");
        Assert.Equal((3, 17), Session.At(piece));
        s.Keys("RightArrow");
        Assert.Equal((4, 17), Session.At(piece));
        s.Keys("UpArrow");
        Assert.Single(Session.Squares(piece).Select(p => p.x).Distinct());
        s.Keys("UpArrow", "UpArrow", "UpArrow");
        Assert.Single(Session.Squares(piece).Select(p => p.y).Distinct());
        s.Keys("LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow");
        Assert.Equal(0, Session.Squares(piece).Min(p => p.x));
        int y = Session.At(piece).y;
        s.Keys("DownArrow 0.5");
        Assert.True(Session.At(piece).y <= y - 5);
        s.Keys("DownArrow 2", "LeftArrow", "LeftArrow", "LeftArrow", "DownArrow 2");
        Assert.All(Session.Squares(piece), p => Assert.Equal(0, p.y));
        Assert.Equal(1, Session.Squares(GameObject.FindGameObjectsWithTag("Block")[1]).Min(p => p.y));
    }

    [Fact]
    public void FullRowVanishesTheRowsAboveDropAndTheStatsCount()
    {
        var s = new Session();
        GameObject o = s.ClearRow();
        Assert.Equal(new[] { (8, 0), (9, 0) }, Session.Squares(o).OrderBy(p => p.x));
        Assert.Equal(1000, s.Invade.score);
        s.Until(() => !s.Invade.invade);
        Assert.Contains("Blocks Cleared: 10\nRows Cleared: 1", s.Keys("wait 0.1"));
    }

    [Fact]
    public void StackReachingRow15EndsTheGameAndTheMusic()
    {
        var s = new Session();
        int[] rows = { };
        while (!s.Screen.Contains("Game Over"))
        {
            Assert.DoesNotContain(15, rows);
            s.Keys("LeftArrow", "DownArrow 1");
            rows = GameObject.FindGameObjectsWithTag("Block").SkipLast(1).SelectMany(Session.Squares).Select(p => p.y).ToArray();
        }
        Assert.Equal(15, rows.Max());
        var at = Session.Squares(Session.Piece);
        s.Keys("DownArrow 2", "LeftArrow", "wait 1");
        Assert.Equal(at, Session.Squares(Session.Piece));
        Assert.Equal("NoMusic", AudioMixerSnapshot.current.name);
        Assert.All(Object.FindObjectOfType<Audio>().GetComponents<AudioSource>(), a => Assert.Equal(0, a.volume));
    }

    [Fact]
    public void ReturnPausesAndEscapeRestartsWithNoScoreOnAnEmptyBoard()
    {
        var s = new Session();
        GameObject piece = Session.Piece;
        Assert.Contains("Paused", s.Keys("Return"));
        var at = Session.At(piece);
        s.Keys("wait 2");
        Assert.Equal(at, Session.At(piece));
        Assert.DoesNotContain("Paused", s.Keys("Return", "wait 1.1"));
        Assert.NotEqual(at, Session.At(piece));
        s.ClearRow(); // leaves two squares at the right of the bottom row
        Assert.Contains("Score: 0\nTime: 00:00", s.Keys("Escape"));
        s.Keys("RightArrow", "RightArrow", "RightArrow", "RightArrow", "RightArrow", "RightArrow", "DownArrow 2");
        Assert.Equal(0, Session.Squares(GameObject.FindGameObjectsWithTag("Block")[0]).Min(p => p.y));
    }

    [Fact]
    public void QAsksToQuitNPlaysOnYQuits()
    {
        var s = new Session();
        Assert.Contains("Quit? Y/N", s.Keys("Q"));
        Assert.DoesNotContain("Quit?", s.Keys("N"));
        var at = Session.At(Session.Piece);
        s.Keys("wait 1.1");
        Assert.NotEqual(at, Session.At(Session.Piece));
        Assert.False(Application.hasQuit);
        s.Keys("Q", "Y");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HudShowsScoreAndTimeAndKeepsTheHighScoreForTheNextRun()
    {
        string prefs = Path.GetTempFileName();
        var s = new Session(prefs: prefs);
        Assert.Contains("High Score: 0\nScore: 0\nTime: 00:00", s.Screen);
        Assert.Contains("Time: 00:03", s.Keys("wait 3.1"));
        s.ClearRow();
        s.Until(() => !s.Invade.invade);
        int score = s.Invade.overallScore;
        Assert.True(score >= 1000);
        Assert.Contains($"High Score: {score}\nScore: {score}", s.Keys("wait 0.1"));
        Assert.Contains($"High Score: {score}\nScore: 0", new Session(prefs: prefs).Screen);
    }
}
