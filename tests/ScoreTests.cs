using System;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class ScoreTests
{
    [Fact]
    public void MTurnsTheMusicOffAndOn()
    {
        var s = new Session();
        Assert.Equal("ThemeA", AudioMixerSnapshot.current.name);
        Assert.Contains("Audio: Off\nNormal Time", s.Keys("M"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("NoMusic", AudioMixerSnapshot.current.name);
        Assert.Contains("Audio: On\nNormal Time", s.Keys("M"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("ThemeA", AudioMixerSnapshot.current.name);
    }

    [Fact]
    public void HalfTheTargetScoreBringsDoubleTime()
    {
        var s = new Session(targetScore: 2001);
        s.ClearRow();
        Assert.Contains("Audio: On\nDouble Time", s.Screen);
        Assert.All(GameObject.FindGameObjectsWithTag("Alien"), a => Assert.Equal(2, Math.Abs(a.GetComponent<Rigidbody2D>().velocity.x)));
        s.ToTheEdge();
        s.Until(() => GameObject.FindWithTag("Ship") != null);
        s.Keys("wait 0.1");
        Assert.Equal(8, Math.Abs(GameObject.FindWithTag("Ship").GetComponent<Rigidbody2D>().velocity.x));
        s.Until(() => !s.Invade.invade);
        s.Keys("wait 0.1");
        Assert.Equal("ThemeB", AudioMixerSnapshot.current.name);
        var at = Session.At(Session.Piece);
        s.Keys("wait 1.1");
        Assert.Equal((at.x, at.y - 2), Session.At(Session.Piece));
    }

    [Fact]
    public void ReachingTheTargetWinsAndRaisesTheTarget()
    {
        var s = new Session(targetScore: 1000);
        s.ClearRow();
        Assert.StartsWith("== Winner ==", s.Screen);
        Assert.Contains("You scored over 1000 points", s.Screen);
        Assert.Equal(51000, PlayerPrefs.GetInt("Target Score"));
        s.Keys("Q");
        Assert.True(Application.hasQuit);
        Assert.Contains("Target Score: 51000", s.Keys("Escape", "wait 0.1"));
    }
}
