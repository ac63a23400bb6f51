using UnityEngine;

namespace Seldetec
{
    /// <summary>
    /// Thin wrapper that forwards sign-in and sign-out to GPManager, for example from UI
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
            GPManager.Instance.SignIn();
        }

        public void DisConnectFromPlayService()
        {
            GPManager.Instance.SignOut();
        }
    }
}
