using UnityEngine;

namespace Seldetec
{
    /// <summary>
    /// Thin wrapper that forwards sign-in and sign-out to GooglePlayManager, for example from UI
    /// events.
    /// </summary>
    public class CSharpAPIHelper : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
        }


        public void ConnectToPlayService()
        {
            GooglePlayManager.Instance.SigningIn();
        }

        public void DisConnectFromPlayService()
        {
            GooglePlayManager.Instance.SigningOut();
        }
    }
}
