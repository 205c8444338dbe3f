using UnityEngine;

/// <summary>
/// While K is held the collider is on; GetKeyDown and GetKeyUp never both fire in one frame for the
/// same key.
/// </summary>
public class hitbox : MonoBehaviour
{
    public Collider2D coll;

    // Start is called before the first frame update
    void Start()
    {
        coll = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.K)){
            coll.enabled = true;
        }
        else if(Input.GetKeyUp(KeyCode.K)){
            coll.enabled = false;
        }
    }
}
