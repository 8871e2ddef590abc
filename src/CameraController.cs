/*
 * Makes the camera trail a target object in x and y while keeping its own z.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject followPlayer;
    private Vector3 position;
    private float speed = 20f;
    void Start()
    {   
    }


    // Update is called once per frame
    void Update()
    {
        
        position = new Vector3(followPlayer.transform.position.x, followPlayer.transform.position.y, transform.position.z);
        // With speed 20 at 60 frames per second, t is about 0.33, so a third of the remaining gap
        // closes each frame.
        transform.position = Vector3.Lerp(transform.position, position, speed * Time.deltaTime);

    }
}
