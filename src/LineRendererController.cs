/*
 * Draws a two-point rope line from a chosen anchor object to a target point. ShowRope picks the
 * anchor and target and turns the line on, FixedUpdate moves the target along with an optional
 * attached object, and Update or LateUpdate (chosen by UseLateUpdate) writes both endpoints each
 * frame. HideRope turns the line off and clears it.
 */
using UnityEngine;

public class LineRendererController : MonoBehaviour {
	public LineRenderer Line;
	public GameObject AnchorLeft;
	public GameObject AnchorRight;
	public GameObject AnchorCenter;
	public ParticleSystem Particles;
	public bool UseLateUpdate = true;

	private bool isRope = false;

	private Vector3 destinationPosition;
	private GameObject anchor;
	private GameObject thisAttachedObject;
	private Vector3 initialAttachedObjectPosition;
	private Vector3 initialDestinationPosition;
		
	void Awake ()
	{
		Line.enabled = false;
	}

	public void ShowRope(Vector3 destinationPosition, bool isLeft, bool isCenter = false, GameObject attachedObject = null)
	{
		this.thisAttachedObject = attachedObject;
		if (this.thisAttachedObject != null)
		{
			this.initialAttachedObjectPosition = this.thisAttachedObject.transform.position;
		}

		// AnchorCenter overrides the left/right choice whenever isCenter is set.
		anchor = isLeft ? AnchorLeft : AnchorRight;

		if (isCenter)
			anchor = AnchorCenter;

		// The target takes the anchor's z, so both line points share one depth plane; only x and y
		// come from the caller.
		this.destinationPosition = new Vector3(destinationPosition.x, destinationPosition.y, anchor.transform.position.z);

		this.isRope = true;
		Line.enabled = true;

		if (Particles != null)
			Particles.transform.position = this.destinationPosition;

		// Stored as the base position that updateAttachePoint offsets by the attached object's
		// movement.
		this.initialDestinationPosition = this.destinationPosition;
	}

	public void HideRope()
	{
		Line.enabled = false;
		Line.SetPosition (0, Vector3.zero);
		Line.SetPosition (1, Vector3.zero);
		this.isRope = false;
		this.thisAttachedObject = null;
	}

	void FixedUpdate ()
	{
		updateAttachePoint();
	}

	void updateAttachePoint()
	{
		if (this.thisAttachedObject != null)
		{
			// The target moves by the attached object's displacement since ShowRope. Example: the
			// object moves from (2,0,0) to (3,1,0), so a target first at (5,5,z) becomes (6,6,z).
			this.destinationPosition = this.initialDestinationPosition + this.thisAttachedObject.transform.position - this.initialAttachedObjectPosition;
		}
	}
	
	
	void DrawRope()
	{
		if (!this.isRope)
			return;
		
		if (Line.enabled == false)
			return;
		
		Line.enabled = true;
		
		// The anchor is read every draw, so point 0 follows the anchor as it moves.
		Line.SetPosition (0, anchor.transform.position);
		Line.SetPosition (1, this.destinationPosition);
	}
	
	void Update ()
	{
		if (!UseLateUpdate)
			DrawRope();
	}
	
	void LateUpdate ()
	{
		if (UseLateUpdate)
			DrawRope();
	}
}
