/*
 * Drives a wheeled car under physics at each fixed step, with steering read from getButtons.steer
 * and throttle applied automatically. Start copies the friction settings into the four
 * WheelColliders and lowers the Rigidbody's center of mass. FixedUpdate then blends sideways grip
 * by speed and calls GroundCheck to set grounded. Only while grounded does it power the front
 * wheels, cap speed, push the body sideways to turn, set steer angles and call Tilting to lean the
 * visual body. The methods share state through rb, throttle, grounded and tilttaus.
 */
using System;
using UnityEngine;

[Serializable]
public class carCtrl_mobile : MonoBehaviour
{
        	/// <summary>
        	/// Chooses which wheels count for grounding; NoWheels treats the car as always grounded
        	/// and skips releasing the brakes.
        	/// </summary>
        	public CarDriveTypeMobile CarDriveSelect;
        	private Component[] children;
        	public WheelCollider FrontLeftWheel;
        	
        	public WheelCollider FrontRightWheel;
        	
        	public WheelCollider BackLeftWheel;
        	
        	public WheelCollider BackRightWheel;
        	
        	public bool grounded;
        	
        	public float frontForwardFriction;
        	
        	public float rearForwardFriction;
        	
        	/// <summary>
        	/// Sideways stiffness set in Start and eased back to by FixedUpdate once speed exceeds
        	/// three quarters of topSpeed.
        	/// </summary>
        	public float frontSidewaysFriction;
        	
        	public float rearSidewaysFriction;
        	
        	/// <summary>
        	/// Sideways stiffness that FixedUpdate eases toward at lower speeds, or whenever
        	/// topSpeed is 10 or less.
        	/// </summary>
        	public float frontMinSlip;
        	
        	public float rearMinSlip;
        	
        	/// <summary>
        	/// Multiplies fixedDeltaTime to form the per-step Lerp factor: with 1 and a 0.02 s
        	/// step, stiffness closes 2% of its remaining gap each step.
        	/// </summary>
        	public float frictionLoseSpeed;
        	
        	public float frictionRecoverSpeed;
        	
        	/// <summary>
        	/// Current throttle fraction, which scales front motor torque and is eased toward
        	/// maxThrottle or minThrottle depending on steering.
        	/// </summary>
        	public float throttle;
        	
        	public float minThrottle;
        	
        	private float maxThrottle;
        	
        	public int speed;
        	
        	public int brakeForce;
        	
        	public float accel;
        	
        	public float deceleration;
        	
        	private int initSpeed;
        	
        	/// <summary>
        	/// Speed cap: velocity is rescaled to it, and it also sets the grip-blending threshold
        	/// and the tilt cutoff.
        	/// </summary>
        	public float topSpeed;
        	
        	/// <summary>
        	/// Sideways velocity change added at each fixed step at full steer.
        	/// </summary>
        	public float turnSpeed;
        	
        	public Transform carBody;
        	
        	public float tiltSmooth;
        	
        	public float tiltAngle;
        	
        	public float minSpeedForTurning;
        	
        	/// <summary>
        	/// Steer value used for the lean, zeroed when slow or when more than one touch is down.
        	/// </summary>
        	private float tilttaus;
        	
        	private Rigidbody rb;
        	
        	private Vector3 curVel;
        	
        	private Vector3 targetDir;
        	
        	/// <summary>
        	/// True only when all four wheels report ground contact, or in NoWheels mode.
        	/// </summary>
        	private bool fourWheelGrounded;
        	
        	/// <summary>
        	/// Z component of the ground normal under the car, refreshed by GroundCheck while
        	/// grounded.
        	/// </summary>
        	private float kulma;
        	
        	/// <summary>
        	/// Default values; serialized inspector values replace them when the component loads.
        	/// </summary>
        	public carCtrl_mobile (){
        		this.frontForwardFriction = 1;
        		this.rearForwardFriction = 1;
        		this.frontSidewaysFriction = 0.7f;
        		this.rearSidewaysFriction = 0.7f;
        		this.frontMinSlip = 0.7f;
        		this.rearMinSlip = 0.7f;
        		this.frictionLoseSpeed = 1f;
        		this.frictionRecoverSpeed = 1f;
        		this.throttle = 1f;
        		this.minThrottle = 0.4f;
        		this.maxThrottle = 1f;
        		this.speed = 9999;
        		this.brakeForce = 9999;
        		this.accel = 1.1f;
        		this.deceleration = 0.2f;
        		this.initSpeed = 9999;
        		this.topSpeed = 30;
        		this.turnSpeed = 6;
        		this.tiltSmooth = 3f;
        		this.tiltAngle = 30f;
        		this.minSpeedForTurning = 0.5f;
        		 }
        
        	public virtual void Start (){
        		// Snapshot of speed taken before any driving happens.
        		this.initSpeed = this.speed;
        		
        		// WheelFrictionCurve is a struct, so each curve is copied, edited and assigned
        		// back; a curve edited without being assigned back would not reach the wheel.
        		if ( this.FrontLeftWheel !=  null){
        		WheelFrictionCurve curve = this.FrontLeftWheel.forwardFriction;
        		curve.stiffness = this.frontForwardFriction;
        		this.FrontLeftWheel.forwardFriction = curve;
        		}
        		if ( this.FrontRightWheel !=  null){
        		WheelFrictionCurve curve = this.FrontRightWheel.forwardFriction;
        		curve.stiffness = this.frontForwardFriction;
        		this.FrontRightWheel.forwardFriction = curve;
        		}
        		if ( this.BackLeftWheel !=  null){
        		WheelFrictionCurve curve = this.BackLeftWheel.forwardFriction;
        		curve.stiffness = this.rearForwardFriction;
        		this.BackLeftWheel.forwardFriction = curve;
        		}
        		if ( this.BackRightWheel !=  null){
        		WheelFrictionCurve curve = this.BackRightWheel.forwardFriction;
        		curve.stiffness = this.rearForwardFriction;
        		this.BackRightWheel.forwardFriction = curve;
        		}
        		if ( this.FrontLeftWheel !=  null){
        		WheelFrictionCurve curve = this.FrontLeftWheel.sidewaysFriction;
        		curve.stiffness = this.frontSidewaysFriction;
        		this.FrontLeftWheel.sidewaysFriction = curve;
        		}
        		if ( this.FrontRightWheel !=  null){
        		WheelFrictionCurve curve = this.FrontRightWheel.sidewaysFriction;
        		curve.stiffness = this.frontSidewaysFriction;
        		this.FrontRightWheel.sidewaysFriction = curve;
        		}
        		if ( this.BackLeftWheel !=  null){
        		WheelFrictionCurve curve = this.BackLeftWheel.sidewaysFriction;
        		curve.stiffness = this.rearSidewaysFriction;
        		this.BackLeftWheel.sidewaysFriction = curve;
        		}
        		if ( this.BackRightWheel !=  null){
        		WheelFrictionCurve curve = this.BackRightWheel.sidewaysFriction;
        		curve.stiffness = this.rearSidewaysFriction;
        		this.BackRightWheel.sidewaysFriction = curve;
        		}
        		// Start must find a Rigidbody here, because FixedUpdate reads rb on every step.
        		this.rb = this.GetComponent<Rigidbody>();
        		Vector3 centerOfMass = this.rb.centerOfMass;
        		// Moves the center of mass to y -0.6 in local space, below the body's origin.
        		centerOfMass.y = -0.6f;
        		this.rb.centerOfMass = centerOfMass;
        	}
        	
        	public virtual void FixedUpdate (){
        		// At or below 75% of topSpeed, which is 22.5 with topSpeed 30, grip eases toward
        		// the min-slip values.
        		if(this.rb.velocity.magnitude <= this.topSpeed*0.75f || this.topSpeed <= 10){
        			WheelFrictionCurve frontLeftCurve = this.FrontLeftWheel.sidewaysFriction;
        			frontLeftCurve.stiffness = Mathf.Lerp(this.FrontLeftWheel.sidewaysFriction.stiffness, this.frontMinSlip, (Time.fixedDeltaTime * this.frictionLoseSpeed));
        			this.FrontLeftWheel.sidewaysFriction = frontLeftCurve;
        			WheelFrictionCurve frontRightCurve = this.FrontRightWheel.sidewaysFriction;
        			frontRightCurve.stiffness = Mathf.Lerp(this.FrontRightWheel.sidewaysFriction.stiffness, this.frontMinSlip, (Time.fixedDeltaTime * this.frictionLoseSpeed));
        			this.FrontRightWheel.sidewaysFriction = frontRightCurve;
        			WheelFrictionCurve backLeftCurve = this.BackLeftWheel.sidewaysFriction;
        			backLeftCurve.stiffness = Mathf.Lerp(this.BackLeftWheel.sidewaysFriction.stiffness, this.rearMinSlip, (Time.fixedDeltaTime * this.frictionLoseSpeed));
        			this.BackLeftWheel.sidewaysFriction = backLeftCurve;
        			WheelFrictionCurve backRightCurve = this.BackRightWheel.sidewaysFriction;
        			backRightCurve.stiffness = Mathf.Lerp(this.BackRightWheel.sidewaysFriction.stiffness, this.rearMinSlip, (Time.fixedDeltaTime * this.frictionLoseSpeed));
        			this.BackRightWheel.sidewaysFriction = backRightCurve;
        		}
        		// This is the exact complement of the test above, so exactly one blend direction
        		// runs per step.
        		if(this.rb.velocity.magnitude > this.topSpeed*0.75f && this.topSpeed > 10){
        			WheelFrictionCurve frontLeftCurve = this.FrontLeftWheel.sidewaysFriction;
        			frontLeftCurve.stiffness = Mathf.Lerp(this.FrontLeftWheel.sidewaysFriction.stiffness, this.frontSidewaysFriction, (Time.fixedDeltaTime * this.frictionRecoverSpeed));
        			this.FrontLeftWheel.sidewaysFriction = frontLeftCurve;
        			WheelFrictionCurve frontRightCurve = this.FrontRightWheel.sidewaysFriction;
        			frontRightCurve.stiffness = Mathf.Lerp(this.FrontRightWheel.sidewaysFriction.stiffness, this.frontSidewaysFriction, (Time.fixedDeltaTime * this.frictionRecoverSpeed));
        			this.FrontRightWheel.sidewaysFriction = frontRightCurve;
        			WheelFrictionCurve backLeftCurve = this.BackLeftWheel.sidewaysFriction;
        			backLeftCurve.stiffness = Mathf.Lerp(this.BackLeftWheel.sidewaysFriction.stiffness, this.rearSidewaysFriction, (Time.fixedDeltaTime * this.frictionRecoverSpeed));
        			this.BackLeftWheel.sidewaysFriction = backLeftCurve;
        			WheelFrictionCurve backRightCurve = this.BackRightWheel.sidewaysFriction;
        			backRightCurve.stiffness = Mathf.Lerp(this.BackRightWheel.sidewaysFriction.stiffness, this.rearSidewaysFriction, (Time.fixedDeltaTime * this.frictionRecoverSpeed));
        			this.BackRightWheel.sidewaysFriction = backRightCurve;
        			}
        		// Runs before the grounded test so this step uses current wheel contacts.
        		this.GroundCheck();
        		
        		if(this.grounded){
        			// Under the cap power is applied; over it, velocity is clamped instead and no
        			// torque changes this step.
        			if(!(this.rb.velocity.magnitude > this.topSpeed)){
        				// Hard steering (|steer| >= 0.5) eases throttle toward minThrottle with
        				// 400 torque, so at throttle 0.4 the wheels get 160. Otherwise throttle
        				// eases toward maxThrottle with 1700 torque. Only the front wheels are
        				// driven, whatever CarDriveSelect is.
        				if(!(Mathf.Abs(getButtons.steer) >= 0.5f)){
        					this.throttle = Mathf.Lerp(this.throttle, this.maxThrottle, (Time.fixedDeltaTime * this.accel));
        					this.FrontLeftWheel.motorTorque = (1700) * (this.throttle);
        					this.FrontRightWheel.motorTorque = (1700) * (this.throttle);
        				} else {
        					this.throttle = Mathf.Lerp(this.throttle, this.minThrottle, (Time.fixedDeltaTime * this.deceleration));
        					this.FrontLeftWheel.motorTorque = (400) * (this.throttle);
        					this.FrontRightWheel.motorTorque = (400) * (this.throttle);
        				}
        				if(this.CarDriveSelect != CarDriveTypeMobile.NoWheels){
        					this.FrontLeftWheel.brakeTorque = 0;
        					this.FrontRightWheel.brakeTorque = 0;
        					this.BackLeftWheel.brakeTorque = 0;
        					this.BackRightWheel.brakeTorque = 0;
        				}
        			} else {
        				// Keeps the direction and sets the magnitude to topSpeed; at 36 with a cap
        				// of 30, the vector is scaled by 30/36.
        				this.rb.velocity = this.rb.velocity.normalized*this.topSpeed;
        				
        				}
        				
        			// VelocityChange ignores mass, so steer 1 with turnSpeed 6 adds 6 units of
        			// sideways speed on each step.
        			if(this.rb.velocity.magnitude > this.minSpeedForTurning){
        				this.rb.AddForce(this.transform.right*getButtons.steer*this.turnSpeed, ForceMode.VelocityChange);
        			}
        			
        			// Full steer gives 35 degrees up to speed 15, after which the angle is divided
        			// by speed/15. At 45 it is about 11.7 degrees, and the divisor stops growing
        			// at 20 from speed 300.
        			if ( this.FrontLeftWheel !=  null)this.FrontLeftWheel.steerAngle = (35) * (getButtons.steer) /Mathf.Clamp(this.rb.velocity.magnitude/15,1,20);
        			if ( this.FrontRightWheel !=  null)this.FrontRightWheel.steerAngle = (35) * (getButtons.steer) /Mathf.Clamp(this.rb.velocity.magnitude/15,1,20);
        			// Tilting runs only while grounded, so the lean holds its last rotation in the
        			// air.
        			this.Tilting();
        		}
        	}
        	
        	/// <summary>
        	/// Leans carBody about its local z-axis in proportion to steer and speed, with Slerp
        	/// smoothing at each step.
        	/// </summary>
        	public virtual void Tilting (){
        		// Two or more touches, or a speed at or below a tenth of topSpeed, set the lean
        		// target to zero.
        		if (Input.touchCount <= 1){
        		if(this.rb.velocity.magnitude > this.topSpeed/10){
        			tilttaus = getButtons.steer;
        		} else tilttaus = 0;
        		} else tilttaus = 0;
        		float leanAngle;
        		// With steer 1, tiltAngle 30 and speed 5, this gives 150, and dividing by 10 below
        		// yields a 15 degree lean. Speed is clamped to 10, so the lean peaks at tiltAngle.
        		leanAngle = ((tilttaus)*(this.tiltAngle))*Mathf.Clamp((this.rb.velocity.magnitude),0.1f,10);
        		leanAngle = (leanAngle/10);
        		Quaternion leanRotation = Quaternion.Euler(0,0,leanAngle);
        		// Without a carBody only the visual lean is skipped.
        		if(carBody){
        			carBody.localRotation = Quaternion.Slerp(carBody.localRotation, leanRotation, Time.fixedDeltaTime * this.tiltSmooth);
        		}
        	}
        	
        	/// <summary>
        	/// Sets grounded by drive type: the front pair, the rear pair or any wheel must touch.
        	/// If CarDriveSelect matches no branch, grounded keeps its previous value.
        	/// </summary>
        	public virtual void GroundCheck (){
        		WheelHit hit = new WheelHit();
        		// The bool returned by each GetGroundHit is what counts, since hit is only an out
        		// target. The && chain stops at the first wheel that is off the ground.
        		if (this.CarDriveSelect != CarDriveTypeMobile.NoWheels && this.BackLeftWheel.GetGroundHit(out hit) && this.BackRightWheel.GetGroundHit(out hit) && this.FrontLeftWheel.GetGroundHit(out hit) && this.FrontRightWheel.GetGroundHit(out hit)) this.fourWheelGrounded = true; else this.fourWheelGrounded = false;
        
        		if(this.CarDriveSelect == CarDriveTypeMobile.FrontWheelDrive){
        			if(this.FrontLeftWheel.GetGroundHit(out hit) || this.FrontRightWheel.GetGroundHit(out hit))this.grounded = true; else this.grounded = false;
        		} else if(this.CarDriveSelect == CarDriveTypeMobile.RearWheelDrive){
        			if(this.BackLeftWheel.GetGroundHit(out hit) || this.BackRightWheel.GetGroundHit(out hit))this.grounded = true; else this.grounded = false;
        		} else if(this.CarDriveSelect == CarDriveTypeMobile.FourWheelDrive){
        			if(this.BackLeftWheel.GetGroundHit(out hit) || this.BackRightWheel.GetGroundHit(out hit) || this.FrontLeftWheel.GetGroundHit(out hit) || this.FrontRightWheel.GetGroundHit(out hit))this.grounded = true; else this.grounded = false;
        		} else if(this.CarDriveSelect == CarDriveTypeMobile.NoWheels){
        			this.grounded = true;
        			this.fourWheelGrounded = true;
        		}
        		if(this.grounded){
        			UnityEngine.RaycastHit groundHit = new UnityEngine.RaycastHit();
        			// Casts along the car's own down axis with no length limit, and kulma is left
        			// unchanged when nothing is hit.
        			if(Physics.Raycast(this.transform.position, -(this.transform.up), out groundHit))this.kulma = groundHit.normal.z;
        		}
        
        	}
        	
        	public virtual void Main(){}
}
