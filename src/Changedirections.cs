/*
 * Turns the object to face the "Player" each frame. It has no rotation while the player is to its
 * left and a 180 degree Y rotation while the player is to its right.
 */
using UnityEngine;

public class Changedirections : MonoBehaviour
{

    Transform trans;
    Transform player;
    bool goleft = false;
    // Start is called before the first frame update
    void Start()
    {
        trans = GetComponent<Transform>();
        player = GameObject.Find("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        left();
        if(goleft){
            trans.rotation = Quaternion.Euler(0,0,0);
        }
        else{
            trans.rotation = Quaternion.Euler(0,180,0);
        }
    }

    void left(){
        // If the two x positions are equal, neither branch runs, so the previous facing is kept.
        if(player.position.x < trans.position.x){
            goleft = true;
        }
        else if(player.position.x > trans.position.x){
            goleft = false;
        }
    }
}
