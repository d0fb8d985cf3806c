// A plain stand-in for the Unity engine, which does not run here: colliders, bodies, animator, renderer and UI text.
using System.Collections.Generic;

namespace UnityEngine
{
    // A box of this size centred on the object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size;
    }

    // The ground is the plane y = 0.
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            var position = transform.position + motion;
            isGrounded = position.y <= 0f;
            if (isGrounded)
            {
                position.y = 0f;
            }
            transform.position = position;
        }
    }

    // Mass 1, no gravity; each frame moves it by its velocity.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
