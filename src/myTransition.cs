/*
 * Runs the sequence between levels. Input is locked and a crossfade plays; while the screen is
 * covered, the player wakes and a new wave of pickups spawns, and the next wave grows by one. Then
 * the crossfade plays again and input returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class myTransition : MonoBehaviour
{

    sleepUnderTable sleepUnderTable;
    PlayerMove PlayerMove;
    spawnBeer spawnBeer;
    public Animator crossfade;
    public Animator animator;

    void Awake() {
        sleepUnderTable = FindObjectOfType<sleepUnderTable>();
        PlayerMove = FindObjectOfType<PlayerMove>();
        spawnBeer = FindObjectOfType<spawnBeer>();
    }

    public void doTransition()
    {
        PlayerMove.IsInputEnabled = false;
        sleepUnderTable.nextLevel = true;
        StartCoroutine("waitForAnimation");
        // StartCoroutine runs the coroutine up to its first yield before returning, so nextLevel
        // is true only during that first synchronous part.
        sleepUnderTable.nextLevel = false;
      
    }

     
    IEnumerator waitForAnimation() {
    crossfade.SetTrigger("Start");
    yield return new WaitForSeconds(1.55f);
    animator.SetBool("sleep", false);
    spawnBeer.spawn();
    // Raised after spawning: a count of 4 spawns 4 beers and 2 livers now, and 5 beers next time.
    spawnBeer.spawnNumber++;
    yield return new WaitForSeconds(0.45f);
    crossfade.SetTrigger("Start");
    PlayerMove.IsInputEnabled = true;
    sleepUnderTable.nextLevel = false;
  }

}
