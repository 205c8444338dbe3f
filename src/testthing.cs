using UnityEngine;

/// <summary>
/// On start sets this object's scale to the inverse of its own scale, so 2 becomes 0.5.
/// </summary>
public class Testthing : MonoBehaviour
{
    GameObject platform;
    public GameObject obj;
    
    private Transform anchor;
    private Transform platformtrans;
    float anchorscalex;
    float anchorscaley;

    // Start is called before the first frame update
    void Start()
    {
        platform = obj.transform.parent.gameObject;
        anchor = GetComponent<Transform>();
        platformtrans = platform.GetComponent<Transform>();
        anchorscalex = anchor.localScale.x;
        anchorscaley = anchor.localScale.y;
        anchor.localScale = new Vector2(1/anchorscalex, 1/anchorscaley);


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
}
