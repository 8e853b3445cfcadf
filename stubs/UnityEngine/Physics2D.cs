// Stand-in for Unity's 2D physics, not a physics engine: no gravity and no shapes. Velocity moves a body each
// frame; contacts come from the host (Host.Contact).
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePosition = 3,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public bool isKinematic;

        public void AddForce(Vector2 force)
        {
            // Mass is taken as 1 and isKinematic is ignored, while Unity divides the force by mass
            // and leaves kinematic bodies unmoved by forces.
            velocity = velocity + force * Host.frameLength;
        }

        internal void Move(float seconds)
        {
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                velocity.x = 0;
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                velocity.y = 0;
            }
            transform.position = transform.position + (Vector3)(velocity * seconds);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public class HingeJoint2D : Behaviour
    {
        public JointMotor2D motor;
    }
}
