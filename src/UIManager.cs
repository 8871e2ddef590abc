/*
 * Each frame, copies the player controller's extinguisher ammo and countdown into the UI: a slider
 * and percentage label for ammo, and an mm:ss label for the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Slider ammoBar;
    public Text ammoText, timerText;
    public PlayerController playerController;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ammoBar.maxValue = playerController.getMaxExtinguisherAmmo();
        ammoBar.value = playerController.getCurrentExtinguisherAmmo();
        // The float cast keeps the ratio fractional before it is scaled, so 30 of 40 gives 0.75,
        // then 75, shown as "Ammo: 75 %".
        ammoText.text = "Ammo: " + Mathf.RoundToInt(((float)playerController.getCurrentExtinguisherAmmo() / playerController.getMaxExtinguisherAmmo()) *100).ToString() + " %";

        if (playerController.timerIsRunning)
        {

           
            // 125.7 seconds floors to 2 minutes and 5 seconds, formatted as "02:05".
            float minutes = Mathf.FloorToInt(playerController.timeRemaining / 60);
            float seconds = Mathf.FloorToInt(playerController.timeRemaining % 60);
            timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            // True only in the final minute, when whole minutes have dropped to zero.
            if(minutes < 1)
            {
                timerText.color = Color.red;
            }

        }
        else
        {
            timerText.text = string.Format("{0:00}:{1:00}", 0 , 0);
            timerText.color = Color.red;
        }


      

    }
}
