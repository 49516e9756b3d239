/*
 * Thin wrapper over a UI Slider that shows liver HP; SetMaxLiver also fills the slider to the new
 * maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLiver : MonoBehaviour
{
    public Slider liver;
    public void SetMaxLiver(int liverHP) {
        liver.maxValue = liverHP;
        liver.value = liverHP;
    }

    public void SetLiverHP(int liverHP) {
        liver.value = liverHP;
    }
}
