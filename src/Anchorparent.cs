/*
 * Gives a platform a child "Anchor" whose scale cancels the platform's own scale. A
 * "Player"-tagged object that collides with the platform is parented to that anchor, so it moves
 * with the platform without taking on its stretch. When contact ends, the player is parented back
 * under the object named "Character".
 */
using UnityEngine;

public class Anchorparent : MonoBehaviour
{
    private Transform camera;
    private Transform platform;
    private Transform anchor;
    float scalex;
    float scaley;
    float anchorscalex;
    float anchorscaley;
    float cameraz;
    Vector3 camerapos;

    // Start is called before the first frame update
    void Start()
    {
        camera = GameObject.Find("Main Camera").GetComponent<Transform>();

        platform = GetComponent<Transform>();

        anchor = platform.Find("Anchor").GetComponent<Transform>();
        
        scalex = platform.localScale.x;
        scaley = platform.localScale.y;

        // The anchor's scale is the reciprocal of the platform's. For example, a platform scaled 4
        // by 0.5 gets an anchor of 0.25 by 2, which makes the anchor's world scale 1 by 1.
        anchorscalex = 1 / (scalex);
        anchorscaley = 1 / (scaley);

        anchor.localScale = new Vector2(anchorscalex,anchorscaley);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D otherthing){
        if(otherthing.transform.tag == "Player"){
            // The player is parented to the anchor rather than the platform, so its world scale is
            // not multiplied by the platform's scale.
            otherthing.transform.parent = anchor.transform;
        }
    }

    void OnCollisionExit2D(Collision2D otherthing){
        if(otherthing.transform.tag == "Player"){
            // The "Character" object is looked up by name on every exit.
            otherthing.transform.parent = GameObject.Find("Character").transform;
        }
    }

}
