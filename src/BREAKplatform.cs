/*
 * Makes a platform disappear for a while after the player lands on it. A "Player" collision starts
 * activationdelay counting down. When it goes negative, the sprite hides, the collider becomes a
 * trigger and timetoreappear counts down. When that also goes negative, everything is restored.
 * The public fields serve as the live timers, and Start copies their starting values for the
 * reset.
 */
using UnityEngine;

public class BREAKplatform : MonoBehaviour
{
    GameObject platform;

    float delay;
    float reappear;
    public float activationdelay;
    public float timetoreappear;
    float time;

    SpriteRenderer sprite; 
    BoxCollider2D box;

    bool playeron = false;


    // Start is called before the first frame update
    void Start()
    {
        box = GetComponent<BoxCollider2D>();
        sprite = GetComponent<SpriteRenderer>();
        platform = GameObject.Find("Stair");
        // These copies are the values both timers return to after each cycle.
        delay = activationdelay;
        reappear = timetoreappear;
    }

    // Update is called once per frame
    void Update()
    {
        if(playeron){
            activationdelay -= Time.deltaTime;
        }
        // This check does not depend on playeron. Once the delay is negative, the hidden phase
        // keeps running until the reset.
        if(activationdelay < 0){
            sprite.enabled = false;
            box.isTrigger = true;
            timetoreappear -= Time.deltaTime;
        }
        if(timetoreappear < 0){
            sprite.enabled = true;
            box.isTrigger = false;
            playeron = false;
            // Restoring both timers and clearing playeron makes the platform wait for the next
            // player collision.
            activationdelay = delay;
            timetoreappear = reappear;
        }
    }

    void OnCollisionEnter2D(Collision2D coll){
        if(coll.transform.tag == "Player"){
            playeron = true;
        }
    }
}
