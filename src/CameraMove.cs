using UnityEngine;

public class CameraMove : MonoBehaviour
{
    Transform camera;
    Transform Player;
    float playerposx;
    float playerposy;
    // Start is called before the first frame update
    void Start()
    {
        camera = GameObject.Find("Main Camera").GetComponent<Transform>();
        Player = GameObject.Find("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        playerposx = Player.position.x;
        playerposy = Player.position.y;
        // Follows the player on x and y every frame; z stays at -2 so the camera sits in front of
        // the 2D sprites.
        camera.position = new Vector3(playerposx,playerposy, -2);
    }
}
