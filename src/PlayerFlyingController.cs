/*
 * Pulls the player toward the space object while the player is inside this trigger: it moves the
 * transform at speed units per second and turns the player's up axis toward the target. Leaving
 * the trigger resets the rotation.
 */
using UnityEngine;

public class PlayerFlyingController : MonoBehaviour
{
    [SerializeField]
    public GameObject space;

    public GameObject player;

    [SerializeField]
    public float speed = 7f;

    private bool isPlayerInsideArea = false;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlayerInsideArea){
            // MoveTowards never passes the target: with speed 7 at 60 frames per second, each step
            // is about 0.12 units, or less once the target is closer.
            player.transform.position = Vector2.MoveTowards(player.transform.position, space.transform.position, speed*Time.deltaTime);
            player.transform.up = space.transform.position - player.transform.position;
        }

    }

    void OnTriggerEnter2D(Collider2D other){
        if (other.tag == "Player") {
            isPlayerInsideArea = true;
        }
    }

    void OnTriggerExit2D(Collider2D other){
        if (other.tag == "Player"){
            isPlayerInsideArea = false;
            player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }
}
