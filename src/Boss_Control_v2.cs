/*
 * Walks the boss toward the player for walktime seconds, then drives it right at a fixed speed.
 * Ticktime is set once in Start and counts down every frame. While it is positive, Walk runs twice
 * per Update with the same result. Once it goes negative, the fixed velocity replaces walking for
 * good.
 */
using UnityEngine;

public class Boss_Control_v2 : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform Player;
    public Transform Boss;

    public float BossX;
    public Rigidbody2D rid;
    public float chargeSpeed;
    public float playerX;

    public float walktime;
    public float walkspeed;

    public float Ticktime;
    void Start()
    {
        Player = GameObject.Find("Player").GetComponent<Transform>();
        Boss = GetComponent<Transform>();
        rid = GetComponent<Rigidbody2D>();
        Ticktime = walktime;
    }

    // Update is called once per frame
    void Update()
    {
        playerX = Player.position.x;
        BossX = Boss.position.x;
        Ticktime -= Time.deltaTime;
        if(Ticktime > 0){
            Walk(playerX, BossX);
        }
        if(Ticktime < 0 ){
            // Setting y to zero every frame also cancels any vertical motion. At exactly zero
            // Ticktime this branch is skipped and Walk still runs once.
            rid.velocity = new Vector2(20,0);
            return;
        }
        Walk(playerX, BossX);
    }
    void Walk(float playerX, float boss){
        if(playerX < boss){
            rid.velocity = new Vector2((-walkspeed),rid.velocity.y);
        }
        if(playerX > boss){
            rid.velocity = new Vector2(walkspeed,rid.velocity.y);
        }
        }
    
}
