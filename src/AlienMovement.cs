/*
 * Drives a wandering creature that switches between walking in one of four random directions and
 * standing still, and freezes it after enough particle hits. Update runs a two-phase cycle on
 * isWalking, timed by walkTimeCounter and waitTimeCounter, and sets the Rigidbody2D velocity and
 * the Animator parameters each frame. An optional collider limits the walk: crossing its bounds on
 * the axis of travel ends the walk early. OnParticleCollision counts warmth down and, at zero,
 * stops movement through moveEnable until unFreeze runs five seconds later.
 */
using UnityEngine;

public class AlienMovement : MonoBehaviour
{
    public bool moveEnable;
    /// <summary>
    /// Particle hits left before the creature freezes; unFreeze resets it to 30.
    /// </summary>
    private int warmth = 30;

    public float speed;
    private Rigidbody2D rb;

    public bool isWalking;
    public float walkTime;
    public float waitTime;

    private float walkTimeCounter;
    private float waitTimeCounter;

    /// <summary>
    /// 0 up, 1 right, 2 down, 3 left, as the switch in Update reads it.
    /// </summary>
    private int walkDirection;

    public Collider2D walkArea;
    /// <summary>
    /// Copied from walkArea's world bounds in Start and read only when hasArea is true.
    /// </summary>
    private Vector2 minWalkPoint;
    private Vector2 maxWalkPoint;
    private bool hasArea;

    private Animator animator;
    private float animMoveX;
    private float animMoveY;
    /// <summary>
    /// Last facing, kept so the idle pose keeps pointing where the last walk went.
    /// </summary>
    private float animLastMoveX;
    private float animLastMoveY;

    private AudioSource brrSound;
    /// <summary>
    /// The counters start full, so the first phase lasts a whole walkTime or waitTime, depending on
    /// the isWalking value set in the Inspector. The area bounds are copied once, so moving
    /// walkArea later does not change the limits.
    /// </summary>
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();

        walkTimeCounter = walkTime;
        waitTimeCounter = waitTime;

        ChooseDirection();

        if (walkArea != null){
            minWalkPoint = walkArea.bounds.min;
            maxWalkPoint = walkArea.bounds.max;
            hasArea = true;
        }

        moveEnable = true;
        
        brrSound = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // While frozen, the body is held still and the idle pose kept; neither counter advances,
        // so the cycle resumes where it stopped once unFreeze runs.
        if (!moveEnable) {
            rb.velocity = Vector2.zero;
            animator.SetFloat("LastMoveX", animLastMoveX);
            animator.SetFloat("LastMoveY", animLastMoveY);
            animator.SetBool("IsMoving", false);
            return;
        } 
        
        // Example with walkTime 2 and waitTime 1: the creature walks for about 2 seconds, stands
        // for about 1, then picks a new direction and walks again.
        if (isWalking)
        {
            walkTimeCounter -= Time.deltaTime;

            switch (walkDirection)
            {
                case 0: // up
                    rb.velocity = new Vector2(0, speed);
                    animMoveX = 0;
                    animMoveY = 1;
                    animLastMoveX = 0;
                    animLastMoveY = 1;
                    // Leaving the area ends the walk at once instead of waiting for
                    // walkTimeCounter; the velocity set above stays until the wait branch zeroes
                    // it on the next frame.
                    if (hasArea && transform.position.y > maxWalkPoint.y){
                        isWalking = false;
                        waitTimeCounter = waitTime;
                        animator.SetBool("IsMoving", isWalking);
                    }
                    break;
                case 1: // right
                    rb.velocity = new Vector2(speed, 0);
                    animMoveX = 1;
                    animMoveY = 0;
                    animLastMoveX = 1;
                    animLastMoveY = 0;
                    if (hasArea && transform.position.x > maxWalkPoint.x){
                        isWalking = false;
                        waitTimeCounter = waitTime;
                        animator.SetBool("IsMoving", isWalking);
                    }
                    break;
                case 2: // down
                    rb.velocity = new Vector2(0, -speed);
                    animMoveX = 0;
                    animMoveY = -1;
                    animLastMoveX = 0;
                    animLastMoveY = -1;
                    if (hasArea && transform.position.y < minWalkPoint.y){
                        isWalking = false;
                        waitTimeCounter = waitTime;
                        animator.SetBool("IsMoving", isWalking);
                    }
                    break;
                case 3: // left
                    rb.velocity = new Vector2(-speed, 0);
                    animMoveX = -1;
                    animMoveY = 0;
                    animLastMoveX = -1;
                    animLastMoveY = 0;
                    if (hasArea && transform.position.x < minWalkPoint.x){
                        isWalking = false;
                        waitTimeCounter = waitTime;
                        animator.SetBool("IsMoving", isWalking);
                    }
                    break;
            }

            // The walk timing out; this runs after the switch, so this frame's velocity is already
            // set.
            if (walkTimeCounter < 0)
            {
                isWalking = false;
                waitTimeCounter = waitTime;
            }
        }
        else
        {
            waitTimeCounter -= Time.deltaTime;
            rb.velocity = Vector2.zero;
            animator.SetFloat("LastMoveX", animLastMoveX);
            animator.SetFloat("LastMoveY", animLastMoveY);
            animator.SetBool("IsMoving", isWalking);

            if (waitTimeCounter < 0)
            {
                // The direction is random each time, so the same one can repeat, including one
                // that points further out of the area.
                ChooseDirection();
                isWalking = true;
                walkTimeCounter = walkTime;
            }
        }
        // Written every frame in both phases so the Animator always has the current move and
        // facing values.
        animator.SetFloat("LastMoveX", animLastMoveX);
        animator.SetFloat("LastMoveY", animLastMoveY);
        animator.SetFloat("MoveX", animMoveX);
        animator.SetFloat("MoveY", animMoveY);
        animator.SetBool("IsMoving", isWalking);
    }

    private void OnParticleCollision(GameObject other)
    {
        // Held at zero, so more hits while frozen leave it at 0.
        if (warmth > 0){
            warmth--;
        }
        
        // moveEnable stops a second freeze while already frozen, so the sound, the blue tint and
        // the scheduled unFreeze happen once per freeze.
        if (moveEnable && warmth == 0){
            brrSound.Play();
            Debug.Log("Frozen");
            moveEnable = false;
            gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);
            Invoke("unFreeze", 5);
        }
    }

    /// <summary>
    /// Called by name through Invoke; restores the white tint, movement and a full 30 hits of
    /// warmth.
    /// </summary>
    void unFreeze(){
         gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
         moveEnable = true;
         warmth = 30;
    }

    public void ChooseDirection()
    {
        // The integer Range leaves out its upper bound, so the result is 0 to 3.
        walkDirection = Random.Range(0, 4);
    }
}
