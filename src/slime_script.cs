/*
 * Runs a slime that hops toward a nearby player and hurts them on contact. Trigger contacts with
 * layer 8 mark it grounded and restart moveTimer from zero; leaving that layer clears both. Update
 * adds an upward and a sideways impulse once it has been grounded for movementWait seconds, and
 * aims that impulse at the player when they are within the detection box. Hurt lowers health,
 * plays the hurt animation and destroys the object held in Slime at zero or below.
 */
using UnityEngine;
using System.Diagnostics;

public class slime_script : MonoBehaviour
{
    public GameObject player;
    public GameObject Slime;
    private Animation anim;

    public float speed = 3.0f;
    public float jumpHeight = 6.0f;

    public float detectionRangeX = 10f;
    public float detectionRangeY = 10f;

    public float direction = 1.0f;

    public float movementWait = 1f;
    public float damageWait = 1f;
    public float testX;
    public float testY;
    public float slimeX;
    public float slimeY;
    public float playerX;
    public float playerY;

    public long time;

    public Stopwatch moveTimer;
    public bool isGrounded;

    private Rigidbody2D rBody;
    private Rigidbody2D playerBody;

    public int dmg;

    public float health;
    // Start is called before the first frame update
    void Start()
    {
        rBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animation>();
        player = GameObject.Find("Player");
        playerBody = player.GetComponent<Rigidbody2D>();

        
        moveTimer = new Stopwatch();
        moveTimer.Start();
    }

    // Update is called once per frame
    void Update()
    {
        //movement up/down and left/right
        if(isGrounded && moveTimer.ElapsedMilliseconds >= movementWait * 1000 ){
            // With speed on both sides, these tests reduce to velocity.x <= 3 and velocity.y <= 2.
            // Once the hop lifts the body past either limit, no further impulse is added.
            if(rBody.velocity.x + speed <= speed + 3){
                if(rBody.velocity.y + jumpHeight <= jumpHeight + 2){
                rBody.AddForce(Vector2.up * jumpHeight, ForceMode2D.Impulse);
                rBody.AddForce(Vector2.right * speed * direction, ForceMode2D.Impulse);
                }
            }
        }
        
        float deltaX = player.transform.position.x - transform.position.x;
        float deltaY = player.transform.position.y - transform.position.y;

        if(Mathf.Abs(deltaX) <= detectionRangeX && Mathf.Abs(deltaY) <= detectionRangeY){
            if(player.transform.position.x >= transform.position.x){
                direction = 1;
            }
            if(player.transform.position.x < transform.position.x){
                direction = -1;
            }
        }

        else if(!isGrounded){
            // The integer Range(0, 2) yields 0 or 1, which becomes -1 or 1. This gives a random
            // heading each airborne frame while the player is out of range.
            direction = UnityEngine.Random.Range(0,2) * 2 - 1;
        }

        // These public fields mirror velocity, timer and positions each frame; nothing in this
        // file reads them back.
        testX = rBody.velocity.x;
        testY = rBody.velocity.y;
        time = moveTimer.ElapsedMilliseconds;
        slimeX = transform.position.x;
        slimeY = transform.position.y;
        playerX = player.transform.position.x;
        playerY = player.transform.position.y;
    }

    void OnTriggerEnter2D(Collider2D coll){
        if(coll.gameObject.layer == 8){
            // Landing zeroes velocity. Because Reset on exit also stops the stopwatch, the restart
            // below times the wait from the moment of landing.
            rBody.velocity = Vector2.zero;
            isGrounded = true;

            if(!moveTimer.IsRunning){
                moveTimer.Start();
            }
        }

        if ( coll.gameObject.layer == 9 ){
            // Flipping the sign of speed reverses the sideways impulse, on top of direction.
            speed *= -1;
        }

        if(coll.gameObject.tag == "Player"){
            UnityEngine.Debug.Log("SLIME HIT PLAYER!!" );
            // Further contacts between the player's collider and this one are ignored, so one
            // touch hurts the player once.
            Physics2D.IgnoreCollision(player.GetComponent<Collider2D>(), GetComponent<Collider2D>());
            rBody.velocity = Vector2.zero;
            player.GetComponent<PlayerCon_V2>().Hurt(direction, dmg);
        }
        if(coll.gameObject.tag == "Mob"){
            // Other mobs stop registering contact with this slime after the first touch.
            Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        }
    }

    void OnTriggerExit2D(Collider2D coll){
        //Depending on the state of the tile, reset the timer
        if(coll.gameObject.layer == 8){
            moveTimer.Reset();
            isGrounded = false;
        }
    }
    public void Hurt(int damage){
        health -= damage;
        this.gameObject.GetComponent<Animation>().Play("A_hurt");
        if(health <= 0){
           
            // Slime must refer to the object to remove, usually this slime's own object.
            Destroy(Slime);
        }
    }
}
