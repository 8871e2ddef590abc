/*
 * Launches a debris body with a random starting velocity and sets it alight when it hits an object
 * tagged Flame.
 */
using Random = UnityEngine.Random;
using UnityEngine;


public class DebrisBehavior : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The integer Range leaves out its maximum, so x and y are each 1 to 4; the z value is
        // dropped for the 2D body.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(Random.Range(1, 5), Random.Range(1, 5), Random.Range(1, 5));
    
    
    }

    private void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.tag == "Flame"){
            GameObject fire = gameObject.transform.GetChild(0).gameObject;
            fire.SetActive(true);
            // Stops the newly shown fire child from colliding with its own debris.
            Physics2D.IgnoreCollision(fire.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        } 
    }

  
}
