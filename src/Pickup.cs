/*
 * Handles beer and liver pickups. When the player touches one, it removes itself and changes the
 * shared player state held in beer, updating the matching slider first. Beer adds healthBonus to
 * both health and score, and liver subtracts liverDamage from liver HP.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pickup : MonoBehaviour
{
    beer playerhealth;
    PlayerHealth healthbar;
    PlayerLiver liverbar;
    sleepUnderTable sleepUnderTable;

    public int healthBonus = 1;
    public int liverDamage = 10;
    public int methanolDamage = 2;

    private void Awake() {
        playerhealth = FindObjectOfType<beer>();
        healthbar = FindObjectOfType<PlayerHealth>();
        liverbar = FindObjectOfType<PlayerLiver>();
        sleepUnderTable = FindObjectOfType<sleepUnderTable>();
    }

    void Start() {
        if (healthBonus >= 1) {
            // The bonus shrinks as the level rises: level 3 gives 15 - 3 = 12 per beer.
            healthBonus = 15 - sleepUnderTable.level;
            }
        else {
            healthBonus = 1;
        }
    }

void OnTriggerEnter2D(Collider2D other) {
    if (other.CompareTag("Player")) {
        // Destroy takes effect at the end of the frame, so the tag checks below still run.
        Destroy(gameObject);
        if (gameObject.tag == "beer") {
            healthbar.SetHealth(playerhealth.currentHealth + healthBonus);
            playerhealth.currentHealth += healthBonus;
            playerhealth.score += healthBonus;
        }
        if (gameObject.tag == "liver") {
            
            liverbar.SetLiverHP(playerhealth.currentLiverHP - liverDamage);
            playerhealth.currentLiverHP -= liverDamage;
            
        }
    }
}

}
