/*
 * Free camera. The Horizontal and Vertical axes add to yaw and pitch totals, and keys move a
 * target position. LateUpdate eases the real transform toward both targets.
 */
using System;
using UnityEngine;
    
[Serializable]
public class flythrough : MonoBehaviour {
       /// <summary>
       /// Both speeds are added once per frame, not scaled by time, so turning and moving get
       /// faster at higher frame rates.
       /// </summary>
       public float lookSpeed= 1f;
       public float moveSpeed= 0.2f;
      
      private float rotationX = 0.0f;
      private float rotationY = 0.0f;
      
      private Vector3 wantedPos;
      private Quaternion wantedRot;
      public float smooth=0.5f;
      public float smoothRotate=1.5f;
      
         
       void Start () {
           wantedPos = transform.localPosition;
           wantedRot = transform.rotation;
       }
    
       void Update () {
           rotationX  += Input.GetAxis("Horizontal") * lookSpeed;
           rotationY  += Input.GetAxis("Vertical") * lookSpeed ;
           // Pitch is clamped to ±90 degrees so the view cannot flip over the top.
           rotationY = Mathf.Clamp (rotationY, -90, 90);
    
           // The rotation is rebuilt from the yaw and pitch totals every frame (yaw about world
           // up, then pitch), so roll can never build up.
           wantedRot = Quaternion.AngleAxis (rotationX, Vector3.up);
           wantedRot *= Quaternion.AngleAxis (rotationY, Vector3.left);
    
           if (Input.GetButton("Jump")) 
               wantedPos += transform.forward * moveSpeed;
           if (Input.GetKey("n")) 
               wantedPos -= transform.forward * moveSpeed;                       
           if (Input.GetKey("j")) 
               wantedPos -= transform.right * moveSpeed;
           if (Input.GetKey("l")) 
               wantedPos += transform.right * moveSpeed;
           if (Input.GetKey("i")) 
               wantedPos += transform.up * moveSpeed;
           if (Input.GetKey("k")) 
               wantedPos -= transform.up * moveSpeed;
           
           
       }
    
       void LateUpdate () {
           // Each frame closes a fraction of the remaining gap: at 60 fps and smooth 0.5 that is
           // about 0.8 % per frame, an easing that slows as it nears the target.
           transform.localPosition = Vector3.Lerp (transform.localPosition, wantedPos, Time.deltaTime * smooth);
           transform.rotation = Quaternion.Lerp (transform.rotation, wantedRot, Time.deltaTime * smoothRotate);
       }
}
