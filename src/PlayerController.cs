/*
 * Controls the player character, which moves only by the recoil of a fire extinguisher. While the
 * left mouse button is held and ammo, canMove and isMoving allow it, Update aims the particle
 * system at the cursor, pushes the body the opposite way and updates facing in the Animator. A
 * 240-second countdown and an empty extinguisher both lead to a fade and a load of the GameOver
 * scene. Trigger contacts handle pickups, card doors, ID cards, buttons and story messages through
 * DialogueManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Added to the velocity on each frame of spraying and not scaled by deltaTime, so more frames
    /// per second give more pushes per second.
    /// </summary>
    public float speed = 0.02f;

    private Vector2 movVector = Vector2.zero;
    private float speedMax;

    private float angle;
    
    private Vector3 mousePos;
    
    private Rigidbody2D rb;

    private Animator animator;

    public int extinguisherAmmo;
    public bool hasBackpack;
    public float animMoveX;
    public float animMoveY;
    
    public ParticleSystem fireExtinguisher;
    public AudioSource extinguisherSound;
    public bool shooting;

    private float particleSystemZ;

    private float timeTotal = 240f;

    /// <summary>
    /// Names of collected card doors in pickup order, one slot per CardDoor pickup; the array has
    /// ten slots.
    /// </summary>
    private string[] cardDoors;
    private int idCards;

    /// <summary>
    /// Next free slot in cardDoors.
    /// </summary>
    private int indexLastAppendedCardDoors;

    public DoorController[] doors;

    private DialogueManager dialogueManager;

    public bool isMoving;

    /// <summary>
    /// Private and set true only in Start; a Flame collision clears it, and nothing in this class
    /// sets it back.
    /// </summary>
    private bool canMove;

    public float timeRemaining;
    
    public bool timerIsRunning;

    FadeInFadeOut fade;

    public bool exhausted;
    void Start()
    {
        fade = FindObjectOfType<FadeInFadeOut>();
        cardDoors = new string[10];
        indexLastAppendedCardDoors = 0;
        extinguisherAmmo = getMaxExtinguisherAmmo();
        rb = gameObject.GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
        dialogueManager = FindObjectOfType<DialogueManager>();

        shooting = false;
        extinguisherSound = gameObject.GetComponent<AudioSource>();
        // Play followed by Pause readies the sound, so the spray branch only has to UnPause and
        // Pause it.
        extinguisherSound.Play();
        fireExtinguisher.Stop();
        extinguisherSound.Pause();
        speedMax = 15;

        hasBackpack = true;
        animator.SetBool("Backpack", hasBackpack);
        animMoveX = 0;
        animMoveY = -1;
        // The particle system's starting z, reused whenever it is moved next to the player.
        particleSystemZ = fireExtinguisher.gameObject.transform.position.z;

        isMoving = true;
        canMove = true;

        timeRemaining = timeTotal;
        timerIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {

        // Once the timer reaches zero, this branch runs on every later frame, each time calling
        // FadeIn and scheduling another scene load one second later.
        if(timeRemaining > 0) {
            timeRemaining -= Time.deltaTime;
        } else {
            timerIsRunning = false;
            timeRemaining = 0;
            fade.FadeIn();
            Invoke("FadeToGameOver", 1f);
        }

        // exhausted makes the five-second check get scheduled once each time the ammo runs out.
        if (extinguisherAmmo <= 0 && !exhausted){
            exhausted = true;
            Invoke("deathOnExhaustion", 5f);
        }
         // PlayerStartPoint clears isMoving until its opening message closes, and touching a flame
         // clears canMove.
         if (Input.GetMouseButton(0) && extinguisherAmmo > 0 && canMove && isMoving)
         {
             exhausted = false;
            fireExtinguisher.gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, particleSystemZ);
            // One unit per frame: the full 10000 lasts 10000 frames of spraying, about 167 seconds
            // at 60 frames per second.
            extinguisherAmmo--;
            extinguisherSound.UnPause();

            shooting = true;
             fireExtinguisher.gameObject.SetActive(true);
             
             
             mousePos = Input.mousePosition;
             mousePos = Camera.main.ScreenToWorldPoint(mousePos);
             // Angle from the player to the cursor in degrees; Atan2 keeps it between -180 and
             // 180.
             Vector2 lookDir = mousePos - transform.position;
             angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
             

             // The push points away from the cursor: aiming right (angle 0) moves the player left.
             movVector = new Vector2(-lookDir.x, -lookDir.y);
             movVector.Normalize();


            // Facing by sector: -45 to 45 right, above 45 up to 135 up, beyond 135 either way
            // left, between -135 and -45 down. Example: a cursor straight above gives 90, so up.
            if (angle >= -45 && Mathf.Abs(angle) <= 45 ){
                animMoveX = 1;
                animMoveY = 0;
            }else if (angle > 45 && angle <= 135) {
                animMoveX = 0;
                animMoveY = 1;
            } else if ( (( angle > 135) && (angle < 182)) || ((angle <= -135) && (angle > -182))) {
                animMoveX = -1;
                animMoveY = 0;
            } else if (angle > -135 && angle < -45) {
                animMoveX = 0;
                animMoveY = -1;
                // When aiming down, the particle system sits a little lower and its z sign is
                // flipped.
                fireExtinguisher.gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 0.15f, -particleSystemZ);
            }

            fireExtinguisher.gameObject.transform.rotation = Quaternion.Euler(-180f + angle, -90f, 90f);

            

             Vector2 velVector = rb.velocity + new Vector2(movVector.x * speed , movVector.y * speed);
             // If the added push would take the speed above speedMax (15), the whole push is
             // skipped this frame and the velocity stays as it was.
             if (velVector.magnitude <= speedMax){
                 rb.velocity = velVector;
             }
             
             animator.SetFloat("MoveX", animMoveX);
             animator.SetFloat("MoveY", animMoveY);
            
         }
         else
         {
             // Releasing the button, running out of ammo or being blocked all stop the spray and
             // its sound.
             extinguisherSound.Pause();
             fireExtinguisher.gameObject.SetActive(false);

             shooting = false;
         }
    }

    /// <summary>
    /// Runs 5 seconds after the ammo ran out; a refill during that time avoids the game over and
    /// clears exhausted.
    /// </summary>
    void deathOnExhaustion() {
        if (extinguisherAmmo <= 0){
            FindObjectOfType<FadeInFadeOut>().FadeIn();
            Invoke("FadeToGameOver", 2f);    
        } else{ 
            exhausted = false;
        }
    }

    void FadeToGameOver(){
        SceneManager.LoadScene("GameOver");
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.collider.gameObject.tag == "Flame"){
            // Shows the player's second child and stops the extinguisher from working.
            rb.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            canMove = false;
        }
    }

    void OnTriggerEnter2D(Collider2D collision){
        // Refills to the full charge; the pickup's sound child is detached so it keeps playing
        // after the pickup is destroyed, and it is removed after 2 seconds.
        if (collision.tag == "Extinguisher"){
            extinguisherAmmo = getMaxExtinguisherAmmo();
            Transform child = collision.transform.GetChild(0);
            child.parent = null;
            child.gameObject.GetComponent<AudioSource>().Play();
            Destroy(collision.gameObject);
            Destroy(child.gameObject, 2);
        }
        if (collision.tag == "CardDoor"){
            cardDoors[indexLastAppendedCardDoors] = collision.GetComponent<CardController>().nameCard;
           
            Destroy(collision.gameObject);
            dialogueManager.ShowTimeBox("Unlocked Door to " + cardDoors[indexLastAppendedCardDoors] + " !", 2.5f);
            // Every door whose nameDoor matches the card's name plays its open sound and is
            // destroyed.
            for (int i = 0; i < doors.Length; i++){
                if (cardDoors[indexLastAppendedCardDoors] == doors[i].nameDoor){
                    doors[i].openSound.Play();
                    Destroy(doors[i].gameObject);
                } 
            }
            indexLastAppendedCardDoors += 1;
        }

        if (collision.tag == "Card"){
            // The third Card opens every door named B7; the first two only show their own message.
            idCards += 1;
            
            Destroy(collision.gameObject);
            if (idCards == 3){
                dialogueManager.ShowTimeBox("You collected all ID cards, you can now go to the Area B7.", 2.5f);
                for (int i = 0; i<doors.Length; i++){
                    if (doors[i].nameDoor == "B7"){
                        Destroy(doors[i].gameObject);
                    }
                }
            } else  {
                dialogueManager.ShowTimeBox(collision.GetComponent<CardController>().message, 2.5f);
            }

        }
        
        if (collision.tag == "RedButton"){
            RedButtonController redButton = collision.GetComponent<RedButtonController>();
            // A red button works once and removes the doors named by doorName for good.
            if (!redButton.isPressed){
                redButton.isPressed = true;
                redButton.changeColor();
                for (int i =0; i < doors.Length; i++){
                        if (doors[i].nameDoor == redButton.doorName){
                            Destroy(doors[i].gameObject);
                        }
                    }
                dialogueManager.ShowTimeBox(redButton.message, 2.5f);
            }
        }

        if (collision.tag == "BlueButton"){
            BlueButtonControll blueButton = collision.GetComponent<BlueButtonControll>();
            // A blue button can't be pressed again until its own timer clears isPressed.
            if (!blueButton.isPressed){
                blueButton.changeSettings();
                dialogueManager.ShowTimeBox(blueButton.message, 2f);
            }
        }

        // Reacts only once all three ID cards are held.
        if (collision.tag == "CardHolder" && idCards == 3){
            collision.GetComponent<CardHoldersController>().setCards();
            collision.GetComponent<AudioSource>().Play();
            Debug.Log(collision.GetComponent<AudioSource>());
            dialogueManager.ShowTimeBox("Congratulations, helped save the spaceship in time!", 2.5f);
        }

        if (collision.tag == "Gloves"){
            dialogueManager.ShowTimeBox("These gloves seem like mine, but what they are doing here? I have been never on this spaceship before.", 4f);
        }

        if (collision.tag == "Picture"){
            dialogueManager.ShowTimeBox("I found a burnt photo with a group of smiling people. They look familiar to me, but it feels like very long time ago.", 4f);
        }

    }
    
    /// <summary>
    /// The full charge, set in Start and on refill.
    /// </summary>
    public int getMaxExtinguisherAmmo(){
        return 10000;
    }

    public int getCurrentExtinguisherAmmo(){
        return extinguisherAmmo;
    }
}
