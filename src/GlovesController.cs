using UnityEngine;

/// <summary>
/// Contains no behaviour; the gloves message is handled through the player's "Gloves" trigger.
/// </summary>
public class GlovesController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
