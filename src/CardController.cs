using UnityEngine;

/// <summary>
/// Data for a pickup; PlayerController reads nameCard and message on contact.
/// </summary>
public class CardController : MonoBehaviour
{
    public string nameCard;
    public string message;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
