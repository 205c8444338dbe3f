/*
 * Grows a pillar's y scale up to height, waits waitcdUp seconds, shrinks it back to 1 and waits
 * waitcdDown seconds, then repeats. direction selects growing or shrinking, and timer counts down
 * the current wait. Each frame the pillar also moves up by half of the scale change, so with a
 * centred pivot its lower end stays in place.
 */
using UnityEngine;

public class Rising_pillar : MonoBehaviour
{
    // Start is called before the first frame update
    public float risespeed;
    public float height;
    public float waitcdUp;
    public float waitcdDown;
    public float timer;
    private Vector2 temp;
    private bool direction = true;
    void Start()
    {
        timer = waitcdUp;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(direction);
        temp = this.transform.localScale;

        if(direction){
            if(temp.y < height){
                Debug.Log("going up");
                // With risespeed 2 and a 0.1 s frame, the scale grows by 0.2 and the pillar moves
                // up 0.1.
                temp.y = temp.y + Time.deltaTime * risespeed;
                transform.localScale = temp;
                transform.Translate(new Vector3(0,Time.deltaTime*(risespeed/2),0));
            }
            else{
                // Snapping to height removes any overshoot from the last growth step before the
                // wait starts.
                temp.y = height;
                transform.localScale = temp;
                if(timer > 0){
                timer -= Time.deltaTime;
                }
                else{
                    direction = !direction;
                    // Loading the next wait here means the bottom pause begins counting only once
                    // the pillar has shrunk to 1.
                    timer = waitcdDown;
                }
            }
        }
        else if(!direction){
                // The lower bound is a y scale of 1, regardless of the scale the pillar started
                // with.
                if(temp.y > 1){
                    temp.y = temp.y - Time.deltaTime*risespeed;
                    transform.localScale = temp;
                    transform.Translate(new Vector3(0,-Time.deltaTime*(risespeed/2),0));
                }
                else{
                    temp.y = 1;
                    transform.localScale = temp;
                    if(timer > 0){
                    timer -= Time.deltaTime;
                    }
                    else{
                        direction = !direction;
                        timer = waitcdUp;
                    }
                }
            }
    }
}
