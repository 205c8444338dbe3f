using UnityEngine;

public class Circularmotion4 : MonoBehaviour
{
    public float radius;
    private float timecounter;
    private Transform middle;

    // Start is called before the first frame update
    void Start()
    {
        // Requires a scene object named "MidPoint"; without it Find returns null and the next
        // access throws.
        middle = GameObject.Find("MidPoint").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        timecounter += Time.deltaTime;
        // Offset of 4.5 radians shifts the starting angle, so this object sits at a different
        // point on the circle than one using no offset around the same MidPoint.
        float x = radius * Mathf.Cos(timecounter + 4.5f) + middle.position.x;
        float y = radius * Mathf.Sin(timecounter + 4.5f) + middle.position.y;

        transform.position = new Vector2(x, y);
    }
}
