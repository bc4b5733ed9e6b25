/*
 * Stretches the canvas to the camera's aspect ratio. In LandscapeLeft it scales the width by
 * aspect divided by 4/3; in any other orientation, LandscapeRight included, it scales the height
 * by aspect divided by 2/3. For example, a 16:9 landscape camera multiplies the width by
 * (16/9)/(4/3) = 4/3.
 */
using UnityEngine;

/// <summary>
/// Canvas helper.
/// </summary>
public class CanvasHelper : MonoBehaviour
{
    private const float ETHALON_2x3_LANDSCAPE = 4.00f / 3.00f;
    private const float ETHALON_2x3_PORTRAIT = 2.00f / 3.00f;

    public Canvas canvas;

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        float ethalon = (Screen.orientation == ScreenOrientation.LandscapeLeft) ? ETHALON_2x3_LANDSCAPE : ETHALON_2x3_PORTRAIT;
        Camera cam = canvas.worldCamera;
        RectTransform canvasTransform = canvas.transform as RectTransform;
        Vector2 delta = canvasTransform.sizeDelta;
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            delta.x *= cam.aspect / ethalon;
        }
        else
        {
            delta.y *= cam.aspect / ethalon;
        }
        canvasTransform.sizeDelta = delta;
    }
}
