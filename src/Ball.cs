/*
 * Drives the game ball either as a physics body or as a transform eased toward received positions.
 * Fire launches the body, and the keeper trigger pushes it back once per reset. SetNextPos enables
 * the component so FixedUpdate blends from the current pose to the target over 0.09 s and then
 * disables it. Start disables the component so nothing blends before the first target, and Reset
 * restores the pose captured in Awake.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    #region Variables
    
	protected Vector3 initialPosition;
	protected Vector3 initialScale;
	protected Quaternion initialRotation;

	protected Transform t;
	protected Rigidbody rb;

	protected Vector3 velocity = Vector3.zero;
	protected Vector3 angVelocity;

	private TrailRenderer _tr;
	private int keeperLayer;
	/// <summary>
	/// PushBack sets this, so the keeper trigger pushes the ball only once until Reset clears it.
	/// </summary>
	private bool keeperHit;

	private float interpolationTime = 0;
	private const float totalInterpolationTime = 0.09f;
	private Vector3 lastPos;
	private Vector3 newPos;
	private Vector3 lastRot;
	private Vector3 newRot;


	public bool playerBall;
	public bool isFired;

    #endregion
    
    
    #region Methods
    
	void Awake() 
	{
		t = transform;
		rb = rigidbody;
		_tr = GetComponent< TrailRenderer >(); 

		keeperLayer = LayerMask.NameToLayer("Keeper");

		rb.isKinematic = false;
		initialPosition = lastPos = newPos = t.position;
		initialScale = t.localScale;
		initialRotation = t.rotation;
		lastRot = newRot = initialRotation.eulerAngles;
		
		rb.Sleep();
	}


	void Start () 
	{
		enabled = false;
	}
	
	public void Fire( ShotInfo shotInfo  )
	{
		// The direction is scaled to 8 percent and applied as an instant velocity change, and the
		// random torque has a magnitude of up to 500.
		rb.AddForce( shotInfo.direction * 0.08f, ForceMode.VelocityChange );
		rb.AddTorque( Random.insideUnitSphere * 500.0f );
		isFired = true;
	}
	
	public void Reset()
	{		
		isFired = false;
	    _tr.enabled = false;
		// The trail stays off while the ball jumps back to its start and returns 0.5 s later.
		// Reinvoke drops any pending re-enable first, so repeated resets restart that delay.
		this.Reinvoke("ReenableTrailRenderer", 0.5f);
		
		enabled = false;
		keeperHit = false;
	
		t.rotation = Quaternion.identity;
		t.parent = null;
		t.localScale = initialScale;
		t.position = initialPosition;
		t.rotation = initialRotation;
		
		rb.Sleep();
		collider.enabled = true;
		rb.isKinematic = false;
	    rb.angularVelocity = rb.velocity = Vector3.zero;
		rb.interpolation = RigidbodyInterpolation.Interpolate;
		
		interpolationTime = 0;
		lastPos = newPos = initialPosition;
		lastRot = newRot = initialRotation.eulerAngles;

	}

	void ReenableTrailRenderer()
	{
		_tr.enabled = true;
	}
	
	public void PushBack()
	{
		rb.AddForce( 0f, 0f, -20f, ForceMode.VelocityChange );
		keeperHit = true;
	}
	
	void OnTriggerEnter( Collider col )
	{
		if( !keeperHit && (col.gameObject.layer == keeperLayer) )
		{
			PushBack();
		}
	}

	public void FixedUpdate()
	{
		interpolationTime -= Time.fixedDeltaTime;

		if (interpolationTime <= 0)
		{
			enabled = false;
			interpolationTime = 0;
		}


		// This runs from 0 toward 1 as the remaining time falls. With a 0.02 s fixed step, the
		// first step after SetNextPos gives 1 - 0.07/0.09, about 0.22, and at 0 time left it is
		// exactly 1, which snaps to the target.
		float lerpParam = 1f - interpolationTime / totalInterpolationTime;

		t.position = Vector3.Lerp(lastPos, newPos, lerpParam );
		t.eulerAngles = Helper.RotLerp(lastRot, newRot, lerpParam );
	}

	/// <summary>
	/// Sets the next target pos and rotation for a smooth lerp.
	/// </summary>
	public void SetNextPos(string data)
	{
		// Reads the 27-character layout that StateToString produces: three 5-character signed
		// positions in hundredths, then three 4-character signed whole-degree angles. For example,
		// +0124 becomes 1.24.
		Vector3 nextPos = Vector3.zero;
		nextPos.x = 0.01f * int.Parse( data.Substring( 0, 5) ) ;
		nextPos.y = 0.01f * int.Parse( data.Substring( 5, 5) ) ;	
		nextPos.z = 0.01f * int.Parse( data.Substring( 10, 5) ) ;
		int indexRot = 15;
		Vector3 nextRot = Vector3.zero;
		nextRot.x = int.Parse( data.Substring( indexRot + 0, 4) ) ;
		nextRot.y = int.Parse( data.Substring( indexRot + 4, 4) ) ;
		nextRot.z = int.Parse( data.Substring( indexRot + 8, 4) ) ;

		SetNextPos(nextPos, nextRot);

	}

	public void SetNextPos( Vector3 nextPos, Vector3 nextRot )
	{
		enabled = true;
		interpolationTime = totalInterpolationTime;

		lastPos = t.position;
		newPos = nextPos;

		lastRot = t.eulerAngles;
		newRot = nextRot;
	}
	
	public void Pause()
	{
		// Velocities are saved before the body goes kinematic so that Resume can restore the
		// motion.
		velocity = rb.velocity;
		angVelocity = rb.angularVelocity;
		rb.isKinematic = true;
	}

	public void Resume()
	{
		rb.isKinematic = false;
		rb.WakeUp();
		rb.velocity = velocity;
		rb.angularVelocity = angVelocity;
	}

	public void SwitchToPhysicsMode()
	{
		collider.enabled = true;
		rb.isKinematic = false;
		rb.useGravity = true;
		this.rb.interpolation = RigidbodyInterpolation.Interpolate;
	}

	public void SwitchToKinematicMode()
	{
		collider.enabled = false;
		rb.isKinematic = true;
		rb.useGravity = false;
		this.rb.interpolation = RigidbodyInterpolation.None;
	}

	public string StateToString()
	{
		return this.transform.SerializeLocal();
	}

	public void StringToState(string stateString)
	{
		this.transform.DeserializeLocal(stateString);
	}

	/// <summary>
	/// Hide the specified ball.
	/// </summary>
	public void Hide()
	{
		enabled = false;
        gameObject.SetActive(false);
	}

	public void Show()
	{
		enabled = true;
        gameObject.SetActive(true);
	}

    #endregion
}
