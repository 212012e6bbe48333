/*
 * Draws a vignette texture stretched over the whole screen on every GUI pass, in edit mode as well
 * as in play.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class Vignette : MonoBehaviour {
public Texture2D vignetteTexture;
 
    void OnGUI ()
    {
        // Make a texture that covers the whole window and scales it
        GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), vignetteTexture);
    }
}
