/*
 * Turns ambient sound objects on and off by comparing the lighting manager's TimeOfDay with fixed
 * windows every frame. Birds and the first deer call start between 6 and 8, and music starts
 * between 8 and 9. More deer calls start around 12 and 16. From 18 to 18.3 birds and music stop,
 * and night sounds and the first howl begin, with more howls later.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private LightingManager s_lightMan;


    public GameObject BirdChirp1;
    public GameObject BirdChirp2;
    public GameObject BirdChirp3;


    public GameObject nightSounds1;
    public GameObject nightSounds2;
    public GameObject nightSounds3;


    public GameObject deerSounds1;
    public GameObject deerSounds2;
    public GameObject deerSounds3;

    public GameObject wolfHowl1;
    public GameObject wolfHowl2;
    public GameObject wolfHowl3;


    public AudioClip woodChopSFX0; //light wood hit sound
    public AudioClip woodChopSFX1;
    public AudioClip woodChopSFX2;

    public GameObject backgroundMusic;
    // Start is called before the first frame update
    void Start()
    {
        // Expects the LightingManager on an object named MasterLogic.
        s_lightMan = GameObject.Find("MasterLogic").GetComponent<LightingManager>();
    }

    // Update is called once per frame
    void Update()
    {
       // Windows use strict bounds and repeat SetActive on every frame inside them. An object
       // stays in its last state after a window ends. Only birds, night sounds and music are ever
       // switched back off here.
       if(s_lightMan.TimeOfDay > 6f && s_lightMan.TimeOfDay < 8)
        {
            BirdChirp1.SetActive(true);
            BirdChirp2.SetActive(true);
            BirdChirp3.SetActive(true);

            nightSounds1.SetActive(false);
            nightSounds2.SetActive(false);
            nightSounds3.SetActive(false);

            deerSounds1.SetActive(true);
        }

        if (s_lightMan.TimeOfDay > 8f && s_lightMan.TimeOfDay < 9f)
        {
            backgroundMusic.SetActive(true);

        }
        if(s_lightMan.TimeOfDay > 12f && s_lightMan.TimeOfDay < 12.5)
        {
            deerSounds2.SetActive(true);
        }
        if (s_lightMan.TimeOfDay > 16f && s_lightMan.TimeOfDay < 16.5)
        {
            deerSounds3.SetActive(true);
        }
        if(s_lightMan.TimeOfDay > 18f && s_lightMan.TimeOfDay < 18.3)
        {
            wolfHowl1.SetActive(true);
            BirdChirp1.SetActive(false);
            BirdChirp2.SetActive(false);
            BirdChirp3.SetActive(false);
            nightSounds1.SetActive(true);
            nightSounds2.SetActive(true);
            nightSounds3.SetActive(true);

            backgroundMusic.SetActive(false);
        }
        if(s_lightMan.TimeOfDay > 20.5 && s_lightMan.TimeOfDay < 21f)
        {
            wolfHowl2.SetActive(true);
        }
        if(s_lightMan.TimeOfDay > 22f && s_lightMan.TimeOfDay < 22.5)
        {
            wolfHowl3.SetActive(true);
        }
    }

}
