using UnityEngine;

public class Circularmotion2 : MonoBehaviour
{
    private float timecounter;
    public float radius;
    private Transform middle;
    // Start is called before the first frame update
    void Start()
    {
        // Each circling object looks up its own MidPoint by that one name.
        middle = GameObject.Find("MidPoint").GetComponent<Transform>();
    
    }

    // Update is called once per frame
    void Update()
    {
        
        // Circles MidPoint at one radian per second, starting 1.5 radians round.
        timecounter = timecounter + Time.deltaTime;
        float x = radius * Mathf.Cos(timecounter+1.5f) + middle.position.x;
        float y = radius * Mathf.Sin(timecounter+1.5f) + middle.position.y;

        transform.position = new Vector2(
            x,
            y

        );
    }
}
