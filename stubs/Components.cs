// A plain stand-in for the Unity engine's physics, media and UI components, not the engine
// itself. Output devices print one line for each event.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezeRotation = 112 }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            Vector3 force = new Vector3(x, y, z);
            velocity = velocity + (mode == ForceMode.Force ? force * (Engine.step / mass) : force);
        }

        internal void Step(float dt)
        {
            if (useGravity)
                velocity.y -= 9.81f * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0)
                velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
                velocity.y = 0;
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;
    }

    /// <summary>
    /// Plays no clips; prints each trigger and state.
    /// </summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Console.WriteLine($"{gameObject.name}: animation trigger {name}");
        public void Play(string stateName) => Console.WriteLine($"{gameObject.name}: animation plays {stateName}");
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"{gameObject.name}: sound played");
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"{gameObject.name}: particles stopped");
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
            Console.WriteLine($"material colour {name} set to {value}");
        }

        public Color GetColor(string name) => colors[name];
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }
}
