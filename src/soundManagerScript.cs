/*
 * Loads nine clips from Resources by name into static fields in Start and plays them through this
 * object's AudioSource. PlaySound is static, so callers need no reference to the script, but Start
 * must have run first to fill the clips and the source.
 */
using UnityEngine;

public class soundManagerScript : MonoBehaviour
{

    public static AudioClip runSound, beerSound, sleepSound, liverSound, deathSound, clickSound, menuMusic, innMusic, deathMusic;
    /// <summary>
    /// Shared by every caller; the AudioSource comes from the GameObject this script sits on.
    /// </summary>
    static AudioSource audioSrc;
    // Start is called before the first frame update
    void Start()
    {
        // Each name must match a clip under a Resources folder; a name that is not found leaves
        // its field null.
        runSound = Resources.Load<AudioClip>("run");
        beerSound = Resources.Load<AudioClip>("beer");
        sleepSound = Resources.Load<AudioClip>("sleep");
        liverSound = Resources.Load<AudioClip>("hurt");
        deathSound = Resources.Load<AudioClip>("death");
        clickSound = Resources.Load<AudioClip>("click");
        menuMusic = Resources.Load<AudioClip>("menu");
        innMusic = Resources.Load<AudioClip>("inn");
        deathMusic = Resources.Load<AudioClip>("deathM");

        

        audioSrc = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void PlaySound (string clip) {
        // Keys mostly match the Resources names, but "hurt" plays liverSound. Unknown keys match
        // no case and play nothing. Music clips also go through PlayOneShot, so they play once
        // without looping.
        switch (clip) {
            
            case "run":
            audioSrc.PlayOneShot(runSound);
            break;
            case "beer":
            audioSrc.PlayOneShot(beerSound);
            break;
            case "sleep":
            audioSrc.PlayOneShot(sleepSound);
            break;
            case "hurt":
            audioSrc.PlayOneShot(liverSound);
            break;
             case "death":
            audioSrc.PlayOneShot(deathSound);
            break;
             case "click":
            audioSrc.PlayOneShot(clickSound);
            break;
            case "menu":
            audioSrc.PlayOneShot(menuMusic);
            break;
            case "inn":
            audioSrc.PlayOneShot(innMusic);
            break;
            case "deathM":
            audioSrc.PlayOneShot(deathMusic);
            break;
        }
    }


}
