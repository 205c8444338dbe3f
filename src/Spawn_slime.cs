using UnityEngine;

public class Spawn_slime : MonoBehaviour
{   
    public  GameObject King;
    public Transform KingLoc;
    public GameObject slimeprefab;
    public GameObject Slimeclone;

    // Start is called before the first frame update
    void Start()
    {
        


    }

    // Update is called once per frame
    void Update()
    {
        // Once King is gone this spawns one slime and turns itself off.
        if(King==null){
            Debug.Log("King has died");
            Spawn();
            enabled = false;
        }
    }

    void Spawn(){
        // KingLoc must outlive King or this throws.
        Slimeclone=Instantiate(slimeprefab,KingLoc.transform.position , KingLoc.rotation);
        
    }
}
