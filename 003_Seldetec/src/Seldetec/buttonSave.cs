using UnityEngine;

namespace Seldetec
{
    /// <summary>
    /// Button that resumes normal time, plays its sound if present, and asks GPManager to
    /// save; the pressed material is swapped straight back within the same call.
    /// </summary>
    public class buttonSave : MonoBehaviour
    {
        public Material[] materials;
        public TextMesh teksti;
        int i = 0;
        public string[] names;
        string konvertoitu;

        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Needs at least two materials when any are set, since index 1 is read whenever the array
        /// is non-empty.
        /// </summary>
        void Click()
        { 
            if (materials.Length > 0)
            {
                GetComponent<Renderer>().material = materials[1];
            }

            // Restores normal time so the game is not left paused.
            Time.timeScale = 1;

            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
            if (materials.Length > 0)
            {
                GetComponent<Renderer>().material = materials[0];
            }
            GPManager.Instance.SaveToCloud();
        }
    }
}
