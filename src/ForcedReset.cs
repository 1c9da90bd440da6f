/*
 * Reloads the first loaded scene by its path whenever the cross-platform ResetObject button is
 * pressed; the object must carry a GUITexture.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(GUITexture))]
public class ForcedReset : MonoBehaviour
{
    void Update()
    {
        if (CrossPlatformInputManager.GetButtonDown("ResetObject"))
        {
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).path);
        }
    }
}
