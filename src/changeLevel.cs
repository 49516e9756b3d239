using UnityEngine;
using UnityEngine.UI;

public class changeLevel : MonoBehaviour
{
    public Text changeText;
    sleepUnderTable sleepUnderTable;
void Awake() {
     sleepUnderTable = FindObjectOfType<sleepUnderTable>();
 }
    /// <summary>
    /// Shows the level only when called. Nothing here polls for changes.
    /// </summary>
    public void TextChange() {
        string bleh = sleepUnderTable.level.ToString();
        changeText.text = bleh;
    }
}
