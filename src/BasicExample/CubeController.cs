/*
 * Rotates this object every frame from the active device's left stick: stick X turns it about
 * down, stick Y about right.
 */
using UnityEngine;
using InControl;

namespace BasicExample
{
	public class CubeController : MonoBehaviour 
	{
		// Update is called once per frame
		void Update () 
		{
			var inputDevice = InputManager.ActiveDevice;

			// The angle is in degrees and scaled by deltaTime, so a full deflection of 1 turns the
			// object 500 degrees per second at any frame rate.
			transform.Rotate (Vector3.down, 500.0f * Time.deltaTime * inputDevice.LeftStickX);
			transform.Rotate (Vector3.right, 500.0f * Time.deltaTime * inputDevice.LeftStickY);
		}
	}
}
