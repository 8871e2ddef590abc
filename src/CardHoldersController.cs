/*
 * Shows the cards placed on a holder: setCards activates every entry of cards, and
 * PlayerController calls it once all three ID cards are held.
 */
using UnityEngine;

public class CardHoldersController : MonoBehaviour
{
   
    public GameObject[] cards;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setCards(){
        for (int i=0; i<cards.Length; i++){
            cards[i].gameObject.SetActive(true);
        }
    }
}
