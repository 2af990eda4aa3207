using UnityEngine;
using UnityEngine.U2D;
[ExecuteInEditMode]
public class CameraZoom : MonoBehaviour
{
    public bool mouseWheelZoom = false;
    [Range(1, 18)]
    public int zoomLvl = 1;
    PixelPerfectCamera c;

    void OnEnable()
    {
        c = GetComponent<PixelPerfectCamera>();
        c.refResolutionX = Screen.width / 10 * zoomLvl;
        c.refResolutionY = Screen.height / 10 * zoomLvl;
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
        c.refResolutionX = Screen.width / 10 * zoomLvl;
        c.refResolutionY = Screen.height / 10 * zoomLvl;

    }
}
