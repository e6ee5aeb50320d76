using System;
using UnityEngine;

/// <summary>
/// Swings the body around the rope's end while the rope is held. The engine stand-in has no physics
/// solver, so this moves the transform: each step turns the body around the rope point, towards
/// hanging HangAngle degrees short of straight under it on the tower's side, and shortens the rope,
/// pulling the body up. Let go, the body falls, keeping its vertical speed. A kinematic or frozen
/// body is left alone.
/// </summary>
public class PhysicsRotateAround : MonoBehaviour
{
    public Rigidbody2D playerRigidBody2D;

    public float SwingSpeed = 90f;
    public float HangAngle = 20f;
    public float PullSpeed = 4f;
    public float MinRopeLength = 0.8f;
    public float Gravity = 9.81f;

    private bool isHeld = false;
    private Vector3 ropePoint;
    private Vector3 initialRopePoint;
    private GameObject attachedObject;
    private Vector3 initialAttachedObjectPosition;
    private float hangAngle;

    public void ThrowRope(Vector3 destination, AttacheType attacheType, bool isLeft, GameObject attachedObject)
    {
        this.isHeld = true;
        this.ropePoint = destination;
        this.initialRopePoint = destination;
        this.attachedObject = attachedObject;
        if (attachedObject != null)
        {
            this.initialAttachedObjectPosition = attachedObject.transform.position;
        }

        // Angles of the body seen from the rope point: -90 is straight under it. A rope on the left
        // swings the body left until it hangs just right of the point; on the right, the mirror.
        this.hangAngle = attacheType == AttacheType.LEFT ? -90f + HangAngle : -90f - HangAngle;
        playerRigidBody2D.velocity = Vector2.zero;
    }

    public void ReleaseRope()
    {
        this.isHeld = false;
        this.attachedObject = null;
        playerRigidBody2D.velocity = new Vector2(0f, playerRigidBody2D.velocity.y);
    }

    void FixedUpdate()
    {
        if (playerRigidBody2D.isKinematic
            || (playerRigidBody2D.constraints & RigidbodyConstraints2D.FreezePosition) != 0
            || !GameManager.Instance.IsGameStarted)
            return;

        float dt = Time.fixedDeltaTime;
        Vector3 position = transform.position;

        if (isHeld)
        {
            if (attachedObject != null)
            {
                ropePoint = initialRopePoint + attachedObject.transform.position - initialAttachedObjectPosition;
            }

            Vector3 offset = position - ropePoint;
            float angle = Mathf.MoveTowards(Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg, hangAngle, SwingSpeed * dt) * Mathf.Deg2Rad;
            float length = Mathf.Max(MinRopeLength, new Vector2(offset.x, offset.y).magnitude - PullSpeed * dt);
            Vector3 next = ropePoint + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * length;
            next.z = position.z;

            if (dt > 0f)
            {
                playerRigidBody2D.velocity = (next - position) / dt;
            }

            transform.position = next;
            // The body's up points along the rope.
            transform.rotation = Quaternion.Euler(0f, 0f, angle * Mathf.Rad2Deg + 90f);
        }
        else
        {
            playerRigidBody2D.velocity = playerRigidBody2D.velocity + Vector2.down * Gravity * playerRigidBody2D.gravityScale * dt;
            transform.position = position + (Vector3)(playerRigidBody2D.velocity * dt);
        }
    }
}
