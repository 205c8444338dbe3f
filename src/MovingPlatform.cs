/*
 * Moves the child named Platform back and forth between its starting position and the child named
 * End Point, at speed units per second. The target changes only when the platform's position
 * compares equal to one of the ends. MoveTowards stops exactly on its target, so that comparison
 * is met on arrival.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    // Start is called before the first frame update
    private GameObject Parent;
    private Transform parenttrans;
    private Vector3 startpoint;
    private Transform endpoint;
    private Transform platform;
    private Transform anchor;
    private Vector2 target;
    public float speed;
    void Start()
    {
        parenttrans = GetComponent<Transform>();
        platform = parenttrans.Find("Platform").GetComponent<Transform>();
        startpoint = platform.position;
        endpoint = parenttrans.Find("End Point").GetComponent<Transform>();

    }

    // Update is called once per frame
    void Update()
    {
        if(platform.position == startpoint){
            target = endpoint.position;
        }
        if(platform.position == endpoint.position){
            target = startpoint;
        }
        // The Vector2 result becomes a position with z set to 0.
        platform.position = Vector2.MoveTowards(platform.position, target, Time.deltaTime * speed);
    }
    

}
