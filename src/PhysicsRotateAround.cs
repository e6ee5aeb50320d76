using System;
using UnityEngine;

/// <summary>
/// Swings the body around the rope's end while the rope is held. The engine stand-in has no physics
/// solver, so this moves the transform: each step turns the body around the rope point towards the
/// rope's side (at most MaxSwing degrees per rope) and shortens the rope, pulling the body up. Let
/// go, the body keeps its velocity and falls. A kinematic or frozen body is left alone.
/// </summary>
public class PhysicsRotateAround : MonoBehaviour
{
    public Rigidbody2D playerRigidBody2D;

    public float SwingSpeed = 90f;
    public float MaxSwing = 30f;
    public float PullSpeed = 3f;
    public float MinRopeLength = 1.5f;
    public float Gravity = 9.81f;

    private bool isHeld = false;
    private Vector3 ropePoint;
    private Vector3 initialRopePoint;
    private GameObject attachedObject;
    private Vector3 initialAttachedObjectPosition;
    private float swingDirection;
    private float swung;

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

        // A rope on the left swings the body clockwise, to the left; on the right anticlockwise.
        this.swingDirection = attacheType == AttacheType.LEFT ? -1f : 1f;
        this.swung = 0f;
        playerRigidBody2D.velocity = Vector2.zero;
    }

    public void ReleaseRope()
    {
        this.isHeld = false;
        this.attachedObject = null;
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

            float step = Mathf.Min(SwingSpeed * dt, MaxSwing - swung);
            swung += step;

            Vector3 offset = Quaternion.Euler(0f, 0f, swingDirection * step) * (position - ropePoint);
            offset.z = 0f;
            float length = Mathf.Max(MinRopeLength, offset.magnitude - PullSpeed * dt);
            Vector3 next = ropePoint + offset.normalized * length;
            next.z = position.z;

            if (dt > 0f)
            {
                playerRigidBody2D.velocity = (next - position) / dt;
            }

            transform.position = next;
            // The body's up points along the rope.
            transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(offset.x, -offset.y) * Mathf.Rad2Deg);
        }
        else
        {
            playerRigidBody2D.velocity = playerRigidBody2D.velocity + Vector2.down * Gravity * playerRigidBody2D.gravityScale * dt;
            transform.position = position + (Vector3)(playerRigidBody2D.velocity * dt);
        }
    }
}
