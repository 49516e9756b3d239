/*
 * On the death screen, shows the last score that changeScore stored in its static finalscore
 * field.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeScoreDeath : MonoBehaviour
{
    public Text final;
    changeScore changeScore;

    void Awake() {
     changeScore = FindObjectOfType<changeScore>();
 }
    
     void Start() { 
        final.text = changeScore.finalscore; 
         }
}
