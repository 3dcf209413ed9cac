/*
 * Drives the background music from the shared Invade flags every frame: doubleTime picks the theme
 * snapshot, M toggles music, invasions pause it and game over silences it.
 */
using UnityEngine;
using UnityEngine.Audio;
public class Audio : MonoBehaviour
{
    public Invade Invade;
    public AudioMixerSnapshot ThemeA;
    public AudioMixerSnapshot ThemeB;
    public AudioMixerSnapshot NoMusic;
    // Start is called before the first frame update
    void Start()
    {
        ThemeA.TransitionTo(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Expects at least two AudioSource components on this object, indexed 0 and 1.
        AudioSource[] music = GetComponents<AudioSource>();
        if(!Invade.gameOver){
            if(Invade.music && !Invade.doubleTime) {ThemeA.TransitionTo(0);}
            if(Invade.music && Invade.doubleTime) {ThemeB.TransitionTo(0);}
            if (Input.GetKeyDown(KeyCode.M))
            {
                Invade.music = !Invade.music;
            }
            // During an invasion the snapshot fades out over half a second and both tracks pause.
            if(Invade.invade){
                NoMusic.TransitionTo(0.5f);
                music[0].Pause();
                music[1].Pause();
            }
            if(!Invade.invade && Invade.music){
                Invade.music = true;
                music[0].UnPause();
                music[1].UnPause();
            }
            if(!Invade.music){NoMusic.TransitionTo(0.5f);}
        }
        if(Invade.gameOver){
            NoMusic.TransitionTo(0);
            music[0].volume = 0;
            music[1].volume = 0;
        }
        // Listener volume is global, so turning music off mutes every sound, alien explosions too.
        if(Invade.music){AudioListener.volume = 1;}
        if(!Invade.music){AudioListener.volume = 0;}
    }
}
