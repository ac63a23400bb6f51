/*
 * Runs a wrap-around slide for a menu item. Forward or Backward picks the top or bottom anchor,
 * and Update moves toward it with MoveTowards. On arrival the item jumps to the opposite anchor,
 * tells selectStage to step the same way and slides into the middle, where ReachMiddle stops it.
 * Anchors and selectStage must be assigned in the inspector.
 */
using System;
using UnityEngine;
[System.Serializable]
public class menuAnim : MonoBehaviour {
	public Transform targetTop;
	public Transform targetMiddle;
	public Transform targetBottom;
	private Transform target;
	public float speed = 20;
	private bool moving;
	/// <summary>
	/// A target counts as reached once the item is within 0.5 units of it.
	/// </summary>
	private float closeDist = 0.5f;
	public GameObject selectStage;
	public float duration;
	public float shakeAmount = 0.7f;
	private Vector3 originalPos;
	public virtual void Start(){
		target = targetMiddle;
	}
	public virtual void Update(){
		if(!moving){
			Shake();
		}
		else{
			transform.position = Vector3.MoveTowards(transform.position,target.position,speed * Time.deltaTime);
			var dist = Vector3.Distance(target.position,transform.position);
			// After ReachTop or ReachBottom the target is the middle, so the next frames take the
			// middle branch and finish the slide.
			if(target == targetTop && dist < closeDist){
				ReachTop();
			}
			else if(target == targetBottom && dist < closeDist){
				ReachBottom();
			}
			else if(target == targetMiddle && dist < closeDist){
				ReachMiddle();
			}
		}
	}
	public virtual void Forward(){
		moving = true;
		// Pressing Forward while heading for the bottom turns the slide back to the middle instead
		// of going on to the top.
		if(target != targetBottom){
			target = targetTop;

		}
		else{
			target = targetMiddle;
		}
	}
	public virtual void Backward(){
		moving = true;
		// Pressing Backward while heading for the top turns the slide back to the middle instead.
		if(target != targetTop){
			target = targetBottom;
	
		}
		else{
			target = targetMiddle;
		}
	}
	public virtual void ReachTop(){
		// Teleporting to the bottom and sliding up to the middle makes the item look as if it
		// wrapped around.
		transform.position = targetBottom.position;
		target = targetMiddle;
		selectStage.SendMessage("Forward");
	}
	public virtual void ReachBottom(){
		transform.position = targetTop.position;
		target = targetMiddle;
		selectStage.SendMessage("Backward");
	}
	public virtual void ReachMiddle(){
		moving = false;
		// Snaps exactly onto the middle anchor, since MoveTowards stopped up to 0.5 units short.
		transform.position = targetMiddle.position;
		target = targetMiddle;
		duration = 0.24f;
	}
	public virtual void Shake(){
	}
	public virtual void OnEnable(){
		originalPos = transform.localPosition;
	}
}
