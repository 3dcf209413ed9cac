using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class InvasionTests
{
    static float Countdown() => float.Parse(UnityEngine.Object.FindObjectOfType<Timer>().timerUI.text.Split('\n')[0].Substring(6));

    [Fact]
    public void ClearedRowCallsInTheWave()
    {
        var s = new Session();
        s.ClearRow();
        Assert.Contains("Invasion!", s.Screen);
        Assert.Equal(1000, UnityEngine.Object.FindObjectOfType<Grid>().transform.position.x);
        Assert.Equal("InvaderControls", UnityEngine.Object.FindObjectOfType<Control>().GetComponent<Image>().sprite.name);
        Assert.Equal(40, GameObject.FindGameObjectsWithTag("Alien").Length);
        Assert.Equal((4, 1), Session.At(GameObject.FindWithTag("Player")));
        Assert.Contains(" Score: 0", s.Screen);
        float start = Countdown();
        Assert.True(start >= 29);
        s.Keys("wait 2");
        Assert.Equal(start - 2, Countdown());
        Assert.Equal("NoMusic", AudioMixerSnapshot.current.name);
        Assert.All(UnityEngine.Object.FindObjectOfType<Audio>().GetComponents<AudioSource>(), a => Assert.False(a.isPlaying));
    }

    [Fact]
    public void PlayerMovesAndShootsWhileAliensMarchAndFireUntilALaserHitsThePlayer()
    {
        var s = new Session();
        s.ClearRow();
        GameObject player = GameObject.FindWithTag("Player");
        GameObject alien = GameObject.FindGameObjectsWithTag("Alien").OrderBy(a => a.transform.position.x).Last();
        int row = Session.At(alien).y;
        s.Keys("LeftArrow");
        Assert.Equal((3, 1), Session.At(player));
        s.Keys("RightArrow", "Space", "Space", "Space", "Space");
        Assert.Equal((4, 1), Session.At(player));
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Laser").Length);
        s.Keys("wait 1");
        Assert.True(s.Invade.aliensKilled > 0);
        Assert.Equal(100 * s.Invade.aliensKilled, s.Invade.invaderScore);
        s.Keys("wait 2");
        Assert.Equal(row - 1, Session.At(alien).y); // stepped down at the right edge and turned
        Assert.True(alien.GetComponent<Rigidbody2D>().velocity.x < 0);
        s.Until(() => GameObject.FindWithTag("EnemyLaser") != null);
        Assert.NotNull(GameObject.FindWithTag("EnemyLaser"));
        s.Until(() => s.Invade.died);
        Assert.Equal("Explosion", player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("Bad Luck", s.Screen);
        s.Keys("wait 1");
        s.AssertTetrisGoesOn(100 * s.Invade.aliensKilled);
    }

    [Fact]
    public void KillingEveryAlienGivesTheBonus()
    {
        var s = new Session();
        s.ClearRow();
        foreach (GameObject alien in GameObject.FindGameObjectsWithTag("Alien")) UnityEngine.Object.Destroy(alien);
        Assert.Contains("Bonus!", s.Keys("wait 0.1"));
        s.AssertTetrisGoesOn(1000);
    }

    [Fact]
    public void ShootingTheMothershipGivesTheBonus()
    {
        var s = new Session();
        s.ClearRow();
        s.ToTheEdge();
        bool fired = false;
        for (int i = 0; i < 2000 && s.Invade.invade; i++)
        {
            GameObject ship = GameObject.FindWithTag("Ship");
            fired |= GameObject.FindWithTag("ShipLaser") != null;
            bool aimed = ship != null && Math.Abs(ship.transform.position.x + ship.GetComponent<Rigidbody2D>().velocity.x * 0.6f - 17) < 0.3f;
            s.Keys(aimed ? "Space" : "wait 0.02");
        }
        Assert.True(fired);
        Assert.Equal(1, s.Invade.shipsKilled);
        Assert.Contains("Bonus!", s.Screen);
        s.AssertTetrisGoesOn(1000);
        Assert.Contains("Motherships Killed: 1", s.Screen);
    }

    [Fact]
    public void OutlastingTheCountdownGivesAThousand()
    {
        var s = new Session();
        s.ClearRow();
        s.ToTheEdge();
        s.Until(() => !s.Invade.invade);
        s.AssertTetrisGoesOn(1000);
    }
}
