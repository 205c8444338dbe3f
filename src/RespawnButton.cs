using UnityEngine;
using UnityEngine.UI;

public class RespawnButton : MonoBehaviour
{
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
        button.onClick.AddListener(Respawn);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Moves the player to the checkpoint first, then hides the death menu, which also clears the
    /// shared menu flag that holds timeScale at 0.
    /// </summary>
    void Respawn(){
        CheckpointScript.Respawn();
        GameObject.Find("Main Camera").GetComponent<Death_menu>().DisplayDeathMenu(false);
    }
}
