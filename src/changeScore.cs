/*
 * Shows beer's score in a UI Text and copies it into the static finalscore, which survives scene
 * loads so the death screen can read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeScore : MonoBehaviour
{
    public Text changeText;
    public static string finalscore;

    beer beer;
void Awake() {
     beer = FindObjectOfType<beer>();
 }
    public void TextChange() {
        string score = beer.score.ToString();
        changeText.text = score;
        finalscore = score;
    }
}
