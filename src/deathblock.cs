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
    /// A trigger entry by the player deals it 100 damage.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {

        if(coll.gameObject.tag == "Player"){
            Debug.Log("on");
        
            player.GetComponent<PlayerCon_V2>().Hurt(1, 100);
        }
    }
}
