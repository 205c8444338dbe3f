/*
 * Hides a set of stair blocks, the trigger object's children, at start. When an object tagged
 * interact enters, it shows the blocks and enables their colliders, then hides them again once
 * resettime seconds of game time have passed.
 */
using UnityEngine;

public class Trigger_stairs : MonoBehaviour
{
    public GameObject[] stairs;
    public GameObject trigger;
    public float  resettime;
    public float  timer;
    private bool start;
    
    void Start()
    {   
        timer=resettime;
        // The array is rebuilt from the children, so any entries assigned in the inspector are
        // replaced.
        stairs = new GameObject[trigger.transform.childCount];
        for (int i = 0; i < trigger.transform.childCount; i++) {
            stairs[i] = trigger.transform.GetChild(i).gameObject;
        }
         for (int i = 0; i < trigger.transform.childCount; i++){
            stairs[i].GetComponent<Collider2D>().enabled=false; 
            stairs[i].GetComponent<SpriteRenderer>().enabled= false;
        }  
    }

    // Update is called once per frame
    void Update()
    {
        if(start){
            // Counts down only after an interact entry has set start; the timer returns to
            // resettime when the blocks hide.
            if(timer>0){
                timer-= Time.deltaTime;
            }
            else{
                for (int i = 0; i < trigger.transform.childCount; i++){
                 stairs[i].GetComponent<Collider2D>().enabled=false; 
                 stairs[i].GetComponent<SpriteRenderer>().enabled= false;
                 Debug.Log("Blocks on");
                 timer=resettime;
                 start=false;
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "interact")
        {
            for (int i = 0; i < trigger.transform.childCount; i++){
            stairs[i].GetComponent<Collider2D>().enabled=true; 
            stairs[i].GetComponent<SpriteRenderer>().enabled= true;
            Debug.Log("Blocks off");   
            }
            // A second entry during the countdown does not reset the timer, so the blocks hide
            // resettime after the first entry.
            start=true;
        }
    }   
}
