/*
 * Drops a child "Falling Platform" body after the player touches it, then puts it back. A "Player"
 * trigger entry starts a countdown of activationdelay plus timetoreset. Once activationdelay has
 * passed, the Y freeze is lifted and the body falls. When the countdown goes below zero, the child
 * snaps back to its start position and is fully frozen again. Start overwrites timemanipulator.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    private Transform trans;
    private Rigidbody2D Platform;
    private Transform position;
    public float timemanipulator;
    public float activationdelay;
    private bool playeron = false;
    public float timetoreset;
    private float time;
    private Vector3 startingposition;


    // Start is called before the first frame update
    void Start()
    {
        trans = GetComponent<Transform>();
        Platform = trans.Find("Falling Platform").GetComponent<Rigidbody2D>();
        position = trans.Find("Falling Platform").GetComponent<Transform>();
        startingposition = position.position;
        // For example, a delay of 1 and a reset of 3 give 4. The body falls once under 3 remain,
        // after 1 second, and resets after 4 seconds.
        timemanipulator = activationdelay + timetoreset;
        time = timemanipulator;
    }

    // Update is called once per frame
    void Update()
    {
        if(playeron == true)
        {
            timemanipulator -= Time.deltaTime;
            if(timemanipulator < time-activationdelay){
            Platform.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
            }
        }
        if(timemanipulator < 0){
            position.position = startingposition;
            timemanipulator = time;
            playeron = false;
            // Freezing X, Y and rotation keeps the platform still until the next player entry.
            Platform.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX |RigidbodyConstraints2D.FreezeRotation;
        }
    }

    void OnTriggerEnter2D(Collider2D coll){
        if(coll.gameObject.tag == "Player"){
            playeron = true;
        }

    }

    void OnCollisionExit2D(Collision2D otherthing){
        if(otherthing.transform.tag == "Player"){
        }
    }
}
