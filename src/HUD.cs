using UnityEngine;

public class HUD : MonoBehaviour
{

    public Sprite[] hpBar;
    public UnityEngine.UI.Image HeartUI;
    public GameObject Player;
    GameObject stuffs;
    public float counter;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        counter = Player.GetComponent<PlayerCon_V2>().health;
        
        Debug.Log("YOu have " + counter);

        // Two health points per sprite; health 7 gives Ceil(3.5) = 4. hpBar needs index Ceil(max
        // health / 2), so 51 sprites for 100 health.
        HeartUI.sprite = hpBar[(int)Mathf.Ceil(counter/2)];
        
    }
}
