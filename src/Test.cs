using UnityEngine;

public class Test : MonoBehaviour
{
    public float radius;
    private float timecounter;
    private Transform middle;
    
    // Start is called before the first frame update
    void Start()
    {
        // Needs a scene object named "MidPoint"; the orbit follows it if it moves.
        middle = GameObject.Find("MidPoint").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Angle in radians grows with elapsed time, so one full circle takes about 6.28 seconds
        // regardless of radius.
        timecounter += Time.deltaTime;
        float x = radius * Mathf.Cos(timecounter) + middle.position.x;
        float y = radius * Mathf.Sin(timecounter) + middle.position.y;
        
        transform.position =  new Vector2(x, y);
    }
}
