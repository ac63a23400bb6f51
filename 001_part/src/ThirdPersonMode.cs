using UnityEngine;

/// <summary>
/// Switches between the normal camera and the third-person camera. The mode is the presence of the
/// ThirdPersonMode key; GUIManager's Camera button sends VaihdaKamera to this object.
/// </summary>
public class ThirdPersonMode : MonoBehaviour
{
    public GameObject normalCamera;
    public GameObject thirdPersonCamera;

    void Start()
    {
        Kamera();
    }

    public void VaihdaKamera(bool kolmasPersoona)
    {
        // Same key handling as GUIManager.CameraTitle.
        if (kolmasPersoona)
        {
            PlayerPrefs.SetInt("ThirdPersonMode", 0);
            if (!PlayerPrefs.HasKey("ThirdPersonModeActivated"))
                PlayerPrefs.SetInt("ThirdPersonModeActivated", 1);
        }
        else
            PlayerPrefs.DeleteKey("ThirdPersonMode");
        Kamera();
    }

    void Kamera()
    {
        bool kolmas = PlayerPrefs.HasKey("ThirdPersonMode");
        if (normalCamera)
            normalCamera.SetActive(!kolmas);
        if (thirdPersonCamera)
            thirdPersonCamera.SetActive(kolmas);
    }
}
