// Stand-in for the Unity engine's scene objects (UnityEngine, Unity 4.x API), not the engine itself:
// only the types and members that src/ and its host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>
        /// The object is removed at the end of the frame that is t seconds from now.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            // Unlike Unity, destroying a component removes nothing here, since the frame only
            // takes GameObjects out of the scene.
            Engine.doomed.Add((obj, Engine.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds first each component that the type's [RequireComponent] names and the object lacks.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public Rigidbody rigidbody
        {
            get { return gameObject.GetComponent<Rigidbody>(); }
        }

        public AudioSource audio
        {
            get { return gameObject.audio; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            Engine.Send(this, methodName);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        Quaternion turn = Quaternion.identity;

        /// <summary>
        /// Kept normalised, as the engine keeps it.
        /// </summary>
        public Quaternion rotation
        {
            get { return turn; }
            set
            {
                float length = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
                turn = new Quaternion(value.x / length, value.y / length, value.z / length, value.w / length);
            }
        }

        /// <summary>
        /// Nothing has a parent here, so the local rotation is the rotation.
        /// </summary>
        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0, 0, 1); }
        }

        public Vector3 right
        {
            get { return rotation * new Vector3(1, 0, 0); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No physics step runs here, so velocity, angularVelocity and drag never move the body; in
        /// Unity, physics moves a non-kinematic body by them.
        /// </summary>
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float drag;
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        /// <summary>
        /// Here rpm can be set and is kept as given; in Unity rpm is read-only and comes from the
        /// physics.
        /// </summary>
        public float rpm;
    }

    public class AudioClip : Object
    {
    }

    public class Animation : Behaviour
    {
    }

    public class GUISkin : Object
    {
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Texture : Object
    {
    }

    public class MovieTexture : Texture
    {
        bool playing;

        public void Play()
        {
            if (!playing)
            {
                Console.WriteLine(name + " starts playing");
            }
            playing = true;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;

        /// <summary>
        /// Clips have no length here, so once started a source goes on playing.
        /// </summary>
        public bool isPlaying;

        /// <summary>
        /// Starts the clip from its beginning, even when it is already playing.
        /// </summary>
        public void Play()
        {
            Console.WriteLine(name + " plays " + clip.name);
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale is ignored here; in Unity it scales the volume of the shot.
            Console.WriteLine(name + " plays " + clip.name);
        }
    }
}
