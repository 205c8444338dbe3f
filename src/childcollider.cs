using UnityEngine;

/// <summary>
/// No behaviour yet; playeron is never set or read.
/// </summary>
public class Childcollider : MonoBehaviour
{
    // Start is called before the first frame update
    private bool playeron;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter2D(Collision2D coll){
        
    }
}
