using UnityEngine;

public class Change_scene : MonoBehaviour
{
    // Start is called before the first frame update
    public string scenename;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col){
        // Only objects tagged "interact" trigger the load; scenename must name a scene in the
        // build.
        if(col.gameObject.tag == "interact"){
            Debug.Log("transport to" + scenename);
            UnityEngine.SceneManagement.SceneManager.LoadScene(scenename);
        }
        // Logs the tag of every object entering, matched or not.
        Debug.Log(col.gameObject.tag);
    }
}
