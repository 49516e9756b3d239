/*
 * Scatters a wave of beer and liver pickups across three rectangular zones bounded by marker
 * objects. Each call to spawn makes spawnNumber beers and half as many livers, placing each one at
 * a random point inside a randomly chosen zone. myTransition raises spawnNumber after each wave.
 */
using UnityEngine;

public class spawnBeer : MonoBehaviour
{
    /// <summary>
    /// The starting wave size: 4 gives 4 beers and 2 livers.
    /// </summary>
    public int spawnNumber = 4;
    public GameObject liverPrefab;
    public GameObject beerPrefab;
    /// <summary>
    /// World position of the screen's top-right corner, set in Start with z dropped.
    /// </summary>
    Vector2 barBounds;
 
    /// <summary>
    /// Markers' x positions bound each zone horizontally; zone n spans from leftN to rightN.
    /// </summary>
    public GameObject left1;
    public GameObject left2;
    public GameObject left3;

    public GameObject right1;
    public GameObject right2;
    public GameObject right3;

    /// <summary>
    /// top caps every zone; zone 1 starts at bottom1, and zones 2 and 3 start at bottom2.
    /// </summary>
    public GameObject top;

    public GameObject bottom1;
    public GameObject bottom2;

    void Start() {
         barBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));
    }

    public void spawn() {
    
        for (int i = 0; i < spawnNumber; i++) {
            // Integer Random.Range excludes 4, so each pickup lands in zone 1, 2 or 3 with equal
            // chance.
            int nextspawn = Random.Range(1,4);
            switch(nextspawn)
            {
                case 1:
                var clone1 = Instantiate(beerPrefab);
                // Float Random.Range includes both ends, so a pickup can sit exactly on a marker
                // line.
                clone1.transform.position = new Vector2(Random.Range(left1.transform.position.x, right1.transform.position.x),Random.Range(bottom1.transform.position.y,top.transform.position.y));
                break;
                case 2:
                var clone2 = Instantiate(beerPrefab);
                clone2.transform.position = new Vector2(Random.Range(left2.transform.position.x, right2.transform.position.x),Random.Range(bottom2.transform.position.y,top.transform.position.y));
                break;
                case 3:
                var clone3 = Instantiate(beerPrefab);
                clone3.transform.position = new Vector2(Random.Range(left3.transform.position.x, right3.transform.position.x),Random.Range(bottom2.transform.position.y,top.transform.position.y));
                break;
                
            }
        
        }
        
       // Integer division: spawnNumber 5 still gives 2 livers, and 6 gives 3.
       for (int i = 0; i < spawnNumber / 2; i++) {
            int nextspawn = Random.Range(1,4);
            switch(nextspawn)
            {
                case 1:
                var clone1 = Instantiate(liverPrefab);
                clone1.transform.position = new Vector2(Random.Range(left1.transform.position.x, right1.transform.position.x),Random.Range(bottom1.transform.position.y,top.transform.position.y));
                break;
                case 2:
                var clone2 = Instantiate(liverPrefab);
                clone2.transform.position = new Vector2(Random.Range(left2.transform.position.x, right2.transform.position.x),Random.Range(bottom2.transform.position.y,top.transform.position.y));
                break;
                case 3:
                var clone3 = Instantiate(liverPrefab);
                clone3.transform.position = new Vector2(Random.Range(left3.transform.position.x, right3.transform.position.x),Random.Range(bottom2.transform.position.y,top.transform.position.y));
                break;
                
            }
       }
    }

}
