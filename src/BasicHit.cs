using UnityEngine;

public class BasicHit : MonoBehaviour
{
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    

    /// <summary>
    /// Any object tagged "interact" loads a fixed scene, which must be in the build.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "interact"){
            Debug.Log("transport to new world");
            UnityEngine.SceneManagement.SceneManager.LoadScene("AdamsWorldOfDepression");
        }
        Debug.Log(col.gameObject.tag);
    }
}
