/*
 * Reads the Horizontal and Vertical axes each frame into movement, flips the sprite to face
 * horizontal input and drives the animator's Speed, then applies movement through the rigidbody in
 * FixedUpdate. IsInputEnabled gates the reading; the level transition clears it and later restores
 * it. Touching beer and liver pickups plays a sound, and beer also plays a half-second drinking
 * animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PlayerMove : MonoBehaviour
{
    public float moveSpeed = 5f;

    public Animator animator;
    myTransition myTransition;

    public bool IsInputEnabled;

    sleepUnderTable sleepUnderTable;
    soundManagerScript soundManagerScript;

    public Rigidbody2D rb;
    public Vector2 movement;
    void Awake() {
        myTransition = FindObjectOfType<myTransition>();
        sleepUnderTable = FindObjectOfType<sleepUnderTable>();
        soundManagerScript = FindObjectOfType<soundManagerScript>();
    }

    void Start() {
        IsInputEnabled = true;
    }
    void Update() {
      // While input is disabled, movement keeps its last value and FixedUpdate still applies it.
      if (IsInputEnabled == true) {
         movement.x = Input.GetAxisRaw("Horizontal");
         Vector3 theScale = transform.localScale;
         //Enabling character flipping.
            if (movement.x < 0f) 
            { 
            theScale.x = -6f;  
             } 
            if (movement.x > 0f) 
            { 
            theScale.x = 6f; 
            } 
            transform.localScale = theScale; 
         movement.y = Input.GetAxisRaw("Vertical");
         // Horizontal magnitude takes priority; vertical input drives Speed only when there is no
         // horizontal input.
         if (movement.x != 0) {
             animator.SetFloat("Speed", Mathf.Abs(movement.x));
         } else {
            animator.SetFloat("Speed", Mathf.Abs(movement.y));
         }
      }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("beer")) {
            soundManagerScript.PlaySound("beer");
 
            animator.SetBool("isDrinking", true);
            StartCoroutine ("stopDrinking");
        }

        if (other.CompareTag("liver")) {
            soundManagerScript.PlaySound("hurt");
        }
    }


    /// <summary>
    /// Started by name from the beer trigger; clears isDrinking half a second later.
    /// </summary>
    IEnumerator stopDrinking() {
        yield return new WaitForSeconds(.5f);
        animator.SetBool("isDrinking", false);
       
        
    }
        void FixedUpdate() {
        // Input is not normalised: movement (1,1) at moveSpeed 5 covers about 7.07 units per
        // second.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
        }
    }
