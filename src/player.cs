using UnityEngine;

/// <summary>
/// Has no behaviour; Start and Update are left empty.
/// </summary>
public class player : MonoBehaviour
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
