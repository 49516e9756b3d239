/*
 * Holds the player's health, liver HP and score, which pickups change directly, and copies them
 * onto the two sliders and the score text every frame. Reaching 20 health picks a drunk camera
 * effect, and liver HP at or below zero loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class beer : MonoBehaviour
{
    public int maxHealth = 50;
    public int maxLiverHP = 50;
    public int currentHealth;
    public int currentLiverHP;

    public int score;

    public PlayerHealth healthbar;
    public PlayerLiver liverbar;
    Pickup Pickup;
    changeScore changeScore;
    drunkEffect drunkEffect;
 
 /// <summary>
 /// The lookups run in Awake so they are set before any Start runs, including this class's own
 /// Start, which calls changeScore.
 /// </summary>
 void Awake() {
     Pickup = FindObjectOfType<Pickup>();
     changeScore = FindObjectOfType<changeScore>();
     drunkEffect = FindObjectOfType<drunkEffect>();
 }
    void Start () {
        currentHealth = 0;
        currentLiverHP = 50;
        score = 0;
        healthbar.SetMaxHealth(maxHealth);
        liverbar.SetMaxLiver(maxLiverHP);
        healthbar.SetHealth(currentHealth);
        liverbar.SetLiverHP(currentLiverHP);
        changeScore.TextChange();
    }

    void Update() {
        healthbar.SetHealth(currentHealth);
        liverbar.SetLiverHP(currentLiverHP);
        changeScore.TextChange();
        if (currentHealth >= 20 && drunkEffect.effect == 0)  {
            // Integer Random.Range excludes the top value, so effect is 1, 2 or 3; the zero check
            // means a new effect is picked only while none is active.
            drunkEffect.effect = Random.Range(1,4);
        }
        
        if(currentLiverHP <= 0) {
            SceneManager.LoadScene(2);
        
        }
    }
    
  
}
