using UnityEngine;

public class SShot : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            print("Screen shot!");
            // Same file name each click, so each capture replaces the previous one; 2 doubles the
            // resolution.
            ScreenCapture.CaptureScreenshot("Screenshot.png", 2);
        }
    }
}
