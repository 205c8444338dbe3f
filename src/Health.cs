using UnityEngine;

public class Health : MonoBehaviour
{
    public GameObject player;
    public GameObject Heart;
    public float heal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D() {
        Debug.Log("touching player");
        // Heals heal/2 points, rounded up through heal()'s unit steps, then removes the pickup;
        // any trigger entry counts.
        player.GetComponent<PlayerCon_V2>().heal(heal/2);

        Destroy(Heart);
    }
}
