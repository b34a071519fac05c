// Stand-in for the Unity engine: game objects, components and transforms. A child's world position
// follows its parent's position; a parent's rotation and scale are not applied to its children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public string name { get; set; }
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only a flag here: Engine.Frame keeps updating the object's behaviours, whereas Unity
        /// stops updating them on an inactive object.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// Read back as set, so −90 stays −90; Unity reads eulerAngles in the range 0 to 360,
        /// giving 270.
        /// </summary>
        public Vector3 eulerAngles { get; set; }
        public int childCount => children.Count;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position, as the engine does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>Moves along the object's own axes, turned by its z angle.</summary>
        public void Translate(float x, float y, float z)
        {
            double radians = eulerAngles.z * System.Math.PI / 180.0;
            float cos = (float)System.Math.Cos(radians), sin = (float)System.Math.Sin(radians);
            position += new Vector3(x * cos - y * sin, x * sin + y * cos, z);
        }
    }
}
