/*
 * Lets particle hits put out a fire: each hit costs one health and shrinks it a little, and when
 * health drops below zero its sound child is detached and played before the fire is destroyed.
 */
using UnityEngine;

public class FireBehavior : MonoBehaviour
{
    private int health = 50;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnParticleCollision(GameObject other){
        health--;
        // Starting at 50, the 51st hit destroys it, by which point its scale has dropped by 0.51
        // in x and y.
        if (health < 0){
            Transform child = gameObject.transform.GetChild(0);
            child.parent = null;
            child.gameObject.GetComponent<AudioSource>().Play();
            Destroy(gameObject);
            Destroy(child.gameObject, 2);
        }
        transform.localScale -= new Vector3(0.01f, 0.01f, 0);
    }
}
