/*
 * Writes sleepUnderTable's current level into a UI Text only when TextChange is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeLevel : MonoBehaviour
{
    public Text changeText;
    sleepUnderTable sleepUnderTable;
void Awake() {
     sleepUnderTable = FindObjectOfType<sleepUnderTable>();
 }
    public void TextChange() {
        changeText.text = sleepUnderTable.level.ToString();
    }
}
