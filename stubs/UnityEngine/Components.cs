// Stand-in for the engine components that the game uses. Nothing is rendered or heard: cameras keep
// their viewport, renderers their materials, the animator its state, and a playing sound is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>
        /// The first enabled camera of an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                    if (camera.enabled && camera.tag == "MainCamera")
                        return camera;
                return null;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// Every collider is treated as a trigger; its shape follows its transform's scale.
    /// </summary>
    public abstract class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
    }

    public class BoxCollider : Collider
    {
    }

    public struct AnimatorStateInfo
    {
        internal string _name;

        public bool IsName(string name)
        {
            return _name == name;
        }
    }

    /// <summary>
    /// Plays the state it is told to; a trigger leads, in the next update, to the state of the
    /// same name.
    /// </summary>
    public class Animator : Behaviour
    {
        string _state = string.Empty;
        readonly List<string> _triggers = new List<string>();

        public void Play(string stateName)
        {
            _state = stateName;
        }

        public void SetTrigger(string name)
        {
            if (!_triggers.Contains(name))
                _triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            _triggers.Remove(name);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { _name = _state };
        }

        void Update()
        {
            if (_triggers.Count == 0)
                return;
            _state = _triggers[0];
            _triggers.RemoveAt(0);
        }
    }

    /// <summary>
    /// Nothing is drawn, so playing and stopping show nothing.
    /// </summary>
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    /// <summary>
    /// Nothing is heard; a sound that plays is printed.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("AudioSource " + name + " plays");
        }

        public void Stop()
        {
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = { new Material() };

        public Material[] materials
        {
            get { return sharedMaterials; }
        }

        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { sharedMaterials = new Material[] { value }; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
    }
}
