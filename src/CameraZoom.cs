/*
 * Sets the PixelPerfectCamera reference resolution to a tenth of the screen size times zoomLvl, on
 * enable and every frame, in edit mode too. With mouseWheelZoom on, scrolling down raises zoomLvl
 * to at most 5 and scrolling up lowers it to at least 1.
 */
using UnityEngine;
using UnityEngine.U2D;
[ExecuteInEditMode]
public class CameraZoom : MonoBehaviour
{
    public bool mouseWheelZoom = false;
    [Range(1, 18)]
    public int zoomLvl = 1;
    PixelPerfectCamera pixelPerfectCamera;

    void OnEnable()
    {
        pixelPerfectCamera = GetComponent<PixelPerfectCamera>();
        pixelPerfectCamera.refResolutionX = Screen.width / 10 * zoomLvl;
        pixelPerfectCamera.refResolutionY = Screen.height / 10 * zoomLvl;
    }
    void Update()
    {
      
        if (Input.mouseScrollDelta.y < 0 && mouseWheelZoom)
        {
            if (zoomLvl < 5)
            {
                zoomLvl += 1;
            }
        }

        if ( Input.mouseScrollDelta.y > 0 && mouseWheelZoom)
        {
            if (zoomLvl > 1)
            {
                zoomLvl -= 1;
            }
        }
        // Division happens first in integers: a 1920-wide screen at zoomLvl 2 gives 1920/10*2 =
        // 384.
        pixelPerfectCamera.refResolutionX = Screen.width / 10 * zoomLvl;
        pixelPerfectCamera.refResolutionY = Screen.height / 10 * zoomLvl;

    }
}
