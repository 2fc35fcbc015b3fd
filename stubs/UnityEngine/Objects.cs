// Stand-in for the Unity engine: game objects and the components that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes the object out of the scene at once; an object already gone is left alone.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.Remove(go);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            if (obj is GameObject go) go.kept = true;
        }

        // The copy is live and holds copies of the original's components with their field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            foreach (var c in original.components) copy.Attach((Component)c.MemberwiseClone());
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live, kept;

        public Transform transform { get; private set; }

        // A prefab is made with live false: it stays out of the scene, and only its copies play.
        public GameObject(string name, bool live = true)
        {
            this.name = name;
            AddComponent<Transform>();
            if (live) Engine.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        // A RectTransform takes the place of the plain Transform.
        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        // Only the forward axis is kept, so the up hint has nothing to turn.
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            forward = (worldPosition - position).normalized;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect { width = sizeDelta.x };
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(routine);
    }

    // A top-down orthographic camera over a fixed 800 by 600 screen: screen right is +x, screen up is +z.
    public class Camera : Component
    {
        public const int ScreenWidth = 800, ScreenHeight = 600;

        public float orthographicSize = 5;

        public static Camera main => Engine.Live.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // orthographicSize is half the screen's height in world units; the ray points straight down.
        public Ray ScreenPointToRay(Vector3 pixel)
        {
            float perPixel = 2 * orthographicSize / ScreenHeight;
            var p = transform.position;
            var origin = new Vector3(p.x + (pixel.x - ScreenWidth / 2f) * perPixel, p.y, p.z + (pixel.y - ScreenHeight / 2f) * perPixel);
            return new Ray(origin, new Vector3(0, -1, 0));
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1, drag;
        public Vector3 velocity;
        Vector3 force;

        public void AddForce(Vector3 f) => force = force + f;

        // One physics step: the force over mass becomes velocity, drag slows it, velocity moves the body.
        internal void Step(float dt)
        {
            velocity = (velocity + force * (dt / mass)) * Math.Max(0, 1 - drag * dt);
            transform.position = transform.position + velocity * dt;
            force = Vector3.zero;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}
