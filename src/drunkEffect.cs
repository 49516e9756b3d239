/*
 * Applies the camera disturbance chosen by beer's effect number, once per frame. Effect 1 spins
 * this object, 2 pulls the orthographic size toward 3 and 5 in turn, and 3 jitters cameraFollow's
 * offset. Any other value, including 0, winds all three back toward normal. Shaking runs on
 * InvokeRepeating and the zoom toggle on a coroutine, and the default branch stops both.
 */
using System.Collections;
using UnityEngine;

public class drunkEffect : MonoBehaviour
{
    public Camera mainCam;
    cameraFollow cameraFollow;
    sleepUnderTable sleepUnderTable;
    public int effect;
    public float speed;
    public float amplitude;
    public float angle;
    public float shakeAmount;
    public bool ZoomActive;
    public float zoomSpeed;

     void Awake() {
        cameraFollow = FindObjectOfType<cameraFollow>();
        sleepUnderTable = FindObjectOfType<sleepUnderTable>();
    }
     void Update()
    {
        switch(effect)
        {
            case 1:
            // Rotates about z at speed degrees per second.
            transform.Rotate(0, 0, speed * Time.deltaTime);
            break;
            case 2: 
            
            // ZoomActive flips on every frame here, so consecutive frames lerp toward 3 and 5 in
            // turn; with zoomSpeed 0.1 and size 5, one step toward 3 gives 4.8.
            ZoomActive = !ZoomActive;
            if (ZoomActive) {
                mainCam.orthographicSize = Mathf.Lerp(mainCam.orthographicSize, 3, zoomSpeed);
            } else {
                mainCam.orthographicSize = Mathf.Lerp(mainCam.orthographicSize, 5, zoomSpeed);
            }
            // Each frame spent in this state starts another CameraZoom coroutine by name.
            StartCoroutine("CameraZoom");
            break;
            case 3:
            // The guard keeps a single repeating shake scheduled, firing every 0.01 seconds.
            if (!IsInvoking("BeginShake")) {
                InvokeRepeating("BeginShake", 0f, 0.01f);
            }
            break;
            default:
            StopCoroutine("CameraZoom");
            mainCam.orthographicSize = Mathf.Lerp(mainCam.orthographicSize, 5, zoomSpeed);
            StopShake();
            transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0f, 0f, 0), speed * Time.deltaTime);
            break;
        }
        // Stores the quaternion's z component, not an angle in degrees.
        angle = transform.rotation.z;
    }

           void BeginShake()
    {
        if (shakeAmount > 0) {
            Vector3 camPos = mainCam.transform.position;
            // Each offset lies in [-shakeAmount, shakeAmount]: with shakeAmount 0.1 and
            // Random.value 0.75, 0.75 * 0.2 - 0.1 = 0.05. Offsets add up until StopShake sets them
            // back to zero.
            float offsetX = Random.value * shakeAmount * 2 - shakeAmount;
            float offsetY = Random.value * shakeAmount * 2 - shakeAmount;
            cameraFollow.offset.x += offsetX;
            cameraFollow.offset.y += offsetY;
            mainCam.transform.position = camPos;
            
            
            
            
        }
    }

    void StopShake()
{
    CancelInvoke("BeginShake");
    cameraFollow.offset.x = 0;
    cameraFollow.offset.y = 0;
}
    IEnumerator CameraZoom() {
         
        yield return new WaitForSeconds (1);
        ZoomActive = !ZoomActive;
        yield return new WaitForSeconds (1);
    }

   
}
