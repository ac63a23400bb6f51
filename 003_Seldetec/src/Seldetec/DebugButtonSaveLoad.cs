/*
 * Button that plays its click sound, then either saves through DataManager and uploads with
 * GPManager, or opens GPManager's UI for loading. Saving runs only when a DataManager instance
 * exists.
 */
using UnityEngine;
namespace Seldetec {
    public class DebugButtonSaveLoad : MonoBehaviour {
        public bool saving;
        public bool loading;
        public AudioSource myAudio;

        /// <summary>
        /// If both flags are set, saving wins and loading is cleared.
        /// </summary>
        void Start() {
            if (saving) {
                loading = false;
            }
            else if (loading) {
                saving = false;
            }
        }

        void Click() {
            if (myAudio) {
                myAudio.Play();
            }
            if (saving) {
                if (DataManager.Instance != null) {
                    DataManager.Instance.Save();
                    GPManager.Instance.SaveToCloud();
                }
            }
            else if (loading) {
                GPManager.Instance.showUI();
            }
        }
    }
}
