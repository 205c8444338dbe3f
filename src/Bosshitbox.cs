/*
 * Knocks the player up and away from the boss when the player enters this trigger. Update tracks
 * which side of the object named "Boss Testing" the player is on. The trigger uses that side to
 * set the player's velocity to 5 units left or right and 10 units up.
 */
using UnityEngine;

public class Bosshitbox : MonoBehaviour
{
    private Transform boss;
    private BoxCollider2D box;
    private Rigidbody2D rid;

    private float playerx;
    private float bossx;
    private Transform player;

    private bool left;
    
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Transform>();
        box = GetComponent<BoxCollider2D>();
        rid = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        boss = GameObject.Find("Boss Testing").GetComponent<Transform>();
        
    }

    // Update is called once per frame
    void Update()
    {
        playerx = player.position.x;
        bossx = boss.position.x;
        // When the x values are equal, left keeps its previous value.
        if(playerx < bossx){
            left = true;
        }
        if(playerx > bossx){
            left = false;
        }
    }
    void OnTriggerEnter2D(Collider2D other){
        if(other.transform.tag == "Player"){
            if(left == true){
                rid.velocity = new Vector2(-5,10);
            }
            else{
                 rid.velocity = new Vector2(5,10);
            }
        }
    }
}
