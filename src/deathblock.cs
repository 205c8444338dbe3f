using UnityEngine;

public class deathblock : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
    }

    /// <summary>
    /// Any trigger entry deals 100 damage to the player, whatever the collider's tag; the tag only
    /// affects the log.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {

        if(coll.gameObject.tag == "Player"){
            Debug.Log("on");
        }
        
        player.GetComponent<PlayerCon_V2>().Hurt(1, 100);
    }
}
