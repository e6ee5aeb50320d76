using System;
using UnityEngine;

/// <summary>
/// Swings the body around the rope's end while the rope is held.
/// </summary>
public class PhysicsRotateAround : MonoBehaviour
{
    public Rigidbody2D playerRigidBody2D;

    public void ThrowRope(Vector3 destination, AttacheType attacheType, bool isLeft, GameObject attachedObject)
    {
        throw new NotImplementedException();
    }

    public void ReleaseRope()
    {
        throw new NotImplementedException();
    }
}
