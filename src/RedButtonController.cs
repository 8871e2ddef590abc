using UnityEngine;

/// <summary>
/// Permanent door opener; PlayerController sets isPressed and removes the door matching doorName.
/// </summary>
public class RedButtonController : MonoBehaviour
{
    public string doorName;
    public string message;
    public bool isPressed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void changeColor(){
        gameObject.GetComponent<SpriteRenderer>().color = Color.magenta;
    }
}
