/*
 * Keeps the whole GameObject alive when a new scene loads.
 */
using UnityEngine;

public class dontDestroy : MonoBehaviour
{

        void Awake() {
        DontDestroyOnLoad(transform.gameObject);
    }
}
