/*
 * Moves a projectile along its right axis, destroys it once its straight-line distance from its
 * spawn point exceeds range, and hurts the player while touching it. Awake records the spawn point
 * and which side the player is on; the spawner then calls SetSpeed to set velocity.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    private Rigidbody2D rBody;
    private GameObject player;
    public float range2;
    public float startingX;
    public float startingY;
    public float distanceTravelled;
    public int dmg;
    public float direction = 1f;

    public float speed = 1f;

    public float range = 30f;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        rBody = GetComponent<Rigidbody2D>();
        rBody.gravityScale = 0;

        startingX = transform.position.x;
        startingY = transform.position.y;
    }

    void Awake() {
        player = GameObject.Find("Player");
        rBody = GetComponent<Rigidbody2D>();
        rBody.gravityScale = 0;
        rBody.velocity = transform.right * speed;

        startingX = transform.position.x;
        startingY = transform.position.y;

        // A player to the left gives direction -1, which Hurt receives along with dmg.
        if(player.transform.position.x < transform.position.x) {
            direction = -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Spawned at (0,0) and now at (3,4), the distance is 5.
        distanceTravelled = Mathf.Sqrt(Mathf.Pow(transform.position.x - startingX, 2) + Mathf.Pow(transform.position.y - startingY, 2));
        if (distanceTravelled > range) {
            Destroy(gameObject);
        }
        
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            player.GetComponent<PlayerCon_V2>().Hurt(direction, dmg);
        }
        // Only layer 8 destroys the bullet; player contact alone keeps it alive, and Hurt is
        // called on each stay callback.
        if (coll.gameObject.layer == 8)
        {
            Destroy(gameObject);
        }
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
        rBody.velocity = transform.right * speed;
    }
}
