using UnityEngine;

/// <summary>
/// Makes the player a child of this platform while touching it, so the player moves along with it.
/// </summary>
public class MakePlayerChild : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D otherthing){
        if(otherthing.transform.tag == "Player"){
            otherthing.transform.parent = transform;
        }
    }

    void OnCollisionExit2D(Collision2D otherthing){
        if(otherthing.transform.tag == "Player"){
            // Needs a "Character" object in the scene to take the player back.
            otherthing.transform.parent = GameObject.Find("Character").transform;
        }
    }
}
