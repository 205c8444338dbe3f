/*
 * Raises a spike once when the player comes near, and hurts the player while they stay inside its
 * trigger. The first time the player is within 2 units on both axes of the spike's starting
 * position, place moves up 0.8 units, and counter blocks any repeat. The stay handler calls Hurt
 * with -1 or 1 depending on which side of that starting x the player is.
 */
using UnityEngine;

public class Spikemovement : MonoBehaviour
{
    public Transform place;
    private Rigidbody2D rid;
    private GameObject player;
    private Vector2 playervelocity;
    private float playerLocationX;
    private float playerLocationY;
    private float counter;
    private float spikeLocationX;
    private float spikeLocationY;
    public int dmg;
    void Start()
    {
        player = GameObject.Find("Player");
        // rid is the player's body and is only read to copy its velocity.
        rid = player.GetComponent<Rigidbody2D>();
        // The spike's position is stored once, so later movement of this object does not change
        // the checks.
        spikeLocationX = transform.position.x;
        spikeLocationY = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        playervelocity = rid.velocity;
        playerLocationX = player.transform.position.x;
        playerLocationY = player.transform.position.y;
        if(counter == 0 && Mathf.Abs(playerLocationX - spikeLocationX) <= 2 && (Mathf.Abs(playerLocationY - spikeLocationY) <= 2)){
            place.Translate(0,0.8f,0);
            counter++;
        
        }
    }

    void OnTriggerStay2D (Collider2D coll){
        if(coll.transform.tag == "Player"){
            // A player level in x with the spike's start is not hurt, because neither branch
            // matches.
            if(playerLocationX < spikeLocationX){
                player.GetComponent<PlayerCon_V2>().Hurt(-1,dmg);
            }
            else if(playerLocationX > spikeLocationX){
                 player.GetComponent<PlayerCon_V2>().Hurt(1,dmg);
            }
        }
    }
    void OnTriggerExit2D(){
        Debug.Log("JEWS");
    }
}
