/*
 * Toggles a pause panel with P and sets Time.timeScale from the static isMenuShowing flag, which
 * Death_menu also sets.
 */
using UnityEngine;

public class Pause_menu : MonoBehaviour
{
    // Start is called before the first frame update

    public static bool isMenuShowing = false;
    public GameObject Pause;
    private bool isPauseShowing = false;
    

    void Start()
    {
        Pause.SetActive(isPauseShowing);
    }

    void Awake(){
        Pause.SetActive(isPauseShowing);
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetKeyDown(KeyCode.P)){
            
            // P is ignored while another menu holds the flag, but it can always close this menu's
            // own panel.
            if(isMenuShowing == false || isPauseShowing == true){
                isPauseShowing = !isPauseShowing;
                Pause.SetActive(isPauseShowing); //apply the effects
                if(isPauseShowing ==  true){
                    isMenuShowing = true;
                }
                else{
                    isMenuShowing = false;
                }
            }
            
        }
        // This runs every frame, so a flag set by any script pauses or resumes play. Update still
        // runs at timeScale 0, which lets P unpause.
        if(isMenuShowing == true){
            Time.timeScale = 0;
        }
        else{
            Time.timeScale = 1;
        }
    }
}
