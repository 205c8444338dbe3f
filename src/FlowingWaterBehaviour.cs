using UnityEngine;

/// <summary>
/// While any trigger body is inside, pushes the player left with force 5 each frame, so the push
/// depends on frame rate.
/// </summary>
public class FlowingWaterBehaviour : MonoBehaviour
{
    int counter = 0;
    Rigidbody2D rid;
    public Transform trans;
    bool inside = false;

    // Start is called before the first frame update
    void Start()
    {
        rid = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        trans = GameObject.Find("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if(inside == true){
            rid.AddForce(Vector2.left * 5);
            counter++;
        }


    }

    /// <summary>
    /// Overloads without the collider parameter, so any body sets inside, not only the player.
    /// </summary>
    void OnTriggerEnter2D(){
        inside = true;
    }
    void OnTriggerExit2D(){
        inside = false;
    }
}
