/*
 * Shows or hides the death menu in step with Pause_menu.isMenuShowing. Showing needs no menu to be
 * open, and hiding needs this menu to be the one open. This object's AudioSource is muted while
 * the menu is shown.
 */
using UnityEngine;

public class Death_menu : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject Menu;
    public GameObject button;
    private bool isDeathShowing = false;

    void Start()
    {
        Menu.SetActive(isDeathShowing);
    }

    void Awake(){
        Menu.SetActive(isDeathShowing);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DisplayDeathMenu(bool showMenu){
        if(showMenu == true){
            // A second show call does nothing, and so does a show call while the pause menu is
            // open.
            if(Pause_menu.isMenuShowing == false && isDeathShowing == false){
                GetComponent<AudioSource>().mute=true;
                
                
                isDeathShowing = true;
                Menu.SetActive(isDeathShowing);
                // Setting the shared flag makes Pause_menu set Time.timeScale to 0, which freezes
                // play behind the menu.
                Pause_menu.isMenuShowing = true;
            }
        }
        else{
            
            // A hide call only works if this menu opened, so it cannot close the pause menu's
            // claim on the flag.
            if(Pause_menu.isMenuShowing == true && isDeathShowing == true){
                isDeathShowing = false;
                Menu.SetActive(isDeathShowing);
                Pause_menu.isMenuShowing = false;
                GetComponent<AudioSource>().mute=false;
            }
        }
    }
}
