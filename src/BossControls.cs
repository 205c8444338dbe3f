/*
 * Walks the boss toward the player every frame. It sets horizontal velocity to plus or minus
 * walkspeed and keeps the current vertical velocity. Ticktime is reloaded from walktime before
 * each check, so a positive walktime never stops the walk. When player and boss share an x value,
 * neither branch runs and the last velocity remains.
 */
using UnityEngine;

public class BossControls : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform Player;
    public Transform Boss;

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
    }

    // Update is called once per frame
    void Update()
    {
        Walk(Player.position.x, Boss.position.x);
    }
    void Walk(float playerX, float boss){
        if(playerX < boss){
            Ticktime = walktime;
            if(Ticktime > 0){
                rid.velocity = new Vector2((-walkspeed),rid.velocity.y);
                Ticktime -= Time.deltaTime;
            }
        }
        if(playerX > boss){
            Ticktime = walktime;
            if(Ticktime > 0){
                rid.velocity = new Vector2(walkspeed,rid.velocity.y);
                Ticktime -= Time.deltaTime;
            }
        }
        }
}
