/*
 * Tracks the current checkpoint. When the "Player" enters a checkpoint trigger, that checkpoint
 * becomes current. The static Respawn moves the player there, plays "pokeball" and sets health to
 * PlayerCon_V2.maxHealth. The fields are static, so every instance shares them, and each
 * instance's Awake and Start set the checkpoint back to the object named "Checkpoint".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckpointScript : MonoBehaviour
{
    public static GameObject currentCheckpoint;
    static GameObject player;
    Rigidbody2D rid;
    AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        currentCheckpoint = GameObject.Find("Checkpoint");
        rid = GameObject.Find("Player").GetComponent<Rigidbody2D>();
    }

    void Awake() {
        player = GameObject.Find("Player");
        currentCheckpoint = GameObject.Find("Checkpoint");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D coll) {

        if(coll.gameObject.tag == "Player") {
            // The checkpoint touched most recently becomes the respawn point.
            currentCheckpoint = this.gameObject;
        }
    }
    
    public static void Respawn(){
        FindObjectOfType<Audiomanger>().Play("pokeball");
        // Only x and y are copied, and the Vector2 sets the player's z position to 0.
        player.transform.position = new Vector2(currentCheckpoint.transform.position.x, currentCheckpoint.transform.position.y);
        player.GetComponent<PlayerCon_V2>().health = PlayerCon_V2.maxHealth;

    }
}
