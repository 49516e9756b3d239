/*
 * Lets the player sleep under a table once their health is full, which advances the level. The
 * trigger callbacks track whether any collider is inside this one. Update records full health and
 * a Space press. When all three hold, it stops movement, plays a sound, resets the drunk effect
 * and health, lowers the pickup bonus, updates text, and starts the sleep animation and
 * transition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sleepUnderTable : MonoBehaviour
{
    public bool isUnder;
    public bool isHealthbarFull;
    public bool buttonPressed;
    public bool nextLevel;
    private Pickup pickup;
    private beer playerhealth;
    private changeLevel changeLevel;
    private PlayerMove PlayerMove;
    public int level = 1;

    public myTransition myTransition;
    public drunkEffect drunk;
    public Animator animator;
    private void Awake()
    {
        PlayerMove = FindObjectOfType<PlayerMove>();
        changeLevel = FindObjectOfType<changeLevel>();
        pickup = FindObjectOfType<Pickup>();
        playerhealth = FindObjectOfType<beer>();
    }
    private void Start()
    {
        pickup.healthBonus = 15;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        isUnder = true;
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        isUnder = false;
        // Leaving the trigger cancels a pending Space press, so the player must press again after
        // re-entering.
        buttonPressed = false;
    }

    void Update()
    {
        if ((playerhealth.currentHealth >= playerhealth.maxHealth))
        {
            // This flag stays set until a sleep clears it, even if health later falls.
            isHealthbarFull = true;
        }

        if (Input.GetKeyDown(KeyCode.Space) && isUnder)
        {
            buttonPressed = true;
        }

        if (buttonPressed && isUnder && isHealthbarFull == true)
        {
            PlayerMove.movement.x = 0;
            PlayerMove.movement.y = 0;
            soundManagerScript.PlaySound("sleep");
            drunk.effect = 0;
            level++;
            buttonPressed = false;
            isUnder = false;
            isHealthbarFull = false;
            playerhealth.currentHealth = 0;
            // Starting at 15, the bonus drops to 10, 5, then 0 and stays there, since 0 fails this
            // check.
            if (pickup.healthBonus >= 1)
            {
                pickup.healthBonus -= 5;
            }
            changeLevel.TextChange();
            animator.SetBool("sleep", true);
            myTransition.doTransition();
        }
    }
}
