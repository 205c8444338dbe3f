/*
 * Runs a large slime that hops toward a nearby player and splits into smaller slimes when its
 * health runs out. Trigger contacts with layer 8 mark it grounded and restart moveTimer from zero;
 * leaving that layer clears both. Update adds an upward and a sideways impulse once it has been
 * grounded for movementWait seconds. Hurt lowers health and, at zero or below, spawns numspawn
 * copies of slimeprefab around KingLoc and destroys the object held in Slime.
 */
using UnityEngine;
using System.Diagnostics;

public class KingScript : MonoBehaviour
{
    public GameObject player;
    public GameObject Slime;
    
    public float speed = 3.0f;
    public float jumpHeight = 6.0f;

    public float detectionRangeX = 10f;
    public float detectionRangeY = 10f;

    public float direction = 1.0f;

    public float movementWait = 1f;
    public float damageWait = 1f;
    public float numspawn;
    public float testX;
    public float testY;
    public float slimeX;
    public float slimeY;
    public float playerX;
    public float playerY;
    public long time1;

    public Stopwatch moveTimer;
    public bool isGrounded;

    private Rigidbody2D rBody;
    private Rigidbody2D playerBody;
    private Vector2 smallslime;
    private float randomX;
    private float randomY;

    public int dmg;

    public float health;
    public GameObject King;
    public Transform KingLoc;
    public GameObject slimeprefab;
    public GameObject Slimeclone;
    private bool spawning;
    private float Stimer;
    private float Sdelay = 0.3f;
    void Start()
    {
        rBody = GetComponent<Rigidbody2D>();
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
            // With speed on both sides, the tests reduce to velocity.x <= 3 and velocity.y <= 2.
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

        // A player within the detection box on both axes sets the hop direction toward them. A
        // player level in x counts as to the right.
        if(Mathf.Abs(deltaX) <= detectionRangeX && Mathf.Abs(deltaY) <= detectionRangeY){
            if(player.transform.position.x >= transform.position.x){
                direction = 1;
            }
            if(player.transform.position.x < transform.position.x){
                direction = -1;
            }
        }

        else if(!isGrounded){
            // The integer Range(0, 2) returns 0 or 1, which maps to -1 or 1. This gives a random
            // heading each airborne frame while the player is out of range.
            direction = UnityEngine.Random.Range(0,2) * 2 - 1;
        }

        // These public fields mirror velocity, timer and positions each frame; nothing in this
        // file reads them back.
        testX = rBody.velocity.x;
        testY = rBody.velocity.y;
        time1 = moveTimer.ElapsedMilliseconds;
        slimeX = transform.position.x;
        slimeY = transform.position.y;
        playerX = player.transform.position.x;
        playerY = player.transform.position.y;

        if(spawning){
            Stimer = Sdelay;
            if(Stimer > 0){

            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll){
        if(coll.gameObject.layer == 8){
            // Landing zeroes velocity. Because Reset on exit also stops the stopwatch, the restart
            // here times the wait from the moment of landing.
            rBody.velocity = Vector2.zero;
            isGrounded = true;

            if(!moveTimer.IsRunning){
                moveTimer.Start();
            }
        }

        if ( coll.gameObject.layer == 9 ){
            // Flipping the sign of speed reverses the sideways impulse, on top of whatever
            // direction holds.
            speed *= -1;
        }

        if(coll.gameObject.tag == "Player"){
            UnityEngine.Debug.Log("SLIME HIT PLAYER!!" );
            // Later contacts between the player's collider and this one are ignored, so the player
            // is hurt once.
            Physics2D.IgnoreCollision(player.GetComponent<Collider2D>(), GetComponent<Collider2D>());
            rBody.velocity = Vector2.zero;
            // direction is passed along with the damage, so the player receives -1 or 1 from the
            // side the slime faced.
            player.GetComponent<PlayerCon_V2>().Hurt(direction, dmg);
        }
        if(coll.gameObject.tag == "Mob"){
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
            spawning = true;
            smallslime = KingLoc.transform.position;
            // The loop compares an int against a float, so a numspawn of 2.5 spawns three slimes.
            for(int i = 0; i < numspawn; i++){
                // The integer overloads give randomX from -1 to 5 and randomY from 1 to 8. With
                // KingLoc at (10, 0), rolls of 2 and 4 place a slime at (12, 4).
                randomX = Random.Range(-1,6);
                randomY = Random.Range(1,9);
                smallslime = new Vector2(KingLoc.transform.position.x + randomX, KingLoc.transform.position.y + randomY);
                Spawn();
            }
            
            Destroy(Slime);
        }
    }

    void Spawn(){
        // Slimeclone is overwritten on each call and ends up holding only the last spawned slime.
        Slimeclone = Instantiate(slimeprefab, smallslime, KingLoc.rotation);
    }


    
}
