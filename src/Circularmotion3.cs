using UnityEngine;

public class Circularmotion3 : MonoBehaviour
{
    float timecounter;
    public float radius;
    private Transform middle;

    // Start is called before the first frame update
    void Start()
    {
        middle = GameObject.Find("MidPoint").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Same circle as Circularmotion2 but 3 radians round, so the platforms keep a 1.5 radian
        // gap.
        timecounter = timecounter + Time.deltaTime;
        float x = radius * Mathf.Cos(timecounter+3) + middle.position.x;
        float y = radius * Mathf.Sin(timecounter+3) + middle.position.y;

        transform.position = new Vector2(
            x,
            y

        );
    }
}
