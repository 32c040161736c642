// Stand-in for the Unity engine: renderers, camera and screen without pixels. What is drawn is
// state that the start can show: enabled, colour, sprite, shader and bounds.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Shader
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public string name;

        public static Shader Find(string name)
        {
            // Any name yields a shader, made on first request, where Unity's Shader.Find returns
            // null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out Shader s))
                shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material
    {
        public Shader shader = Shader.Find("Sprites/Default");
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        /// <summary>
        /// The drawn size before scaling.
        /// </summary>
        public Vector2 size = new Vector2(10, 10);

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
            }
        }

        internal override Component CloneFor(GameObject go)
        {
            var copy = (Renderer)base.CloneFor(go);
            copy.material = new Material { shader = material.shader, color = material.color };
            return copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, v.z);
        }

        internal Bounds View() => new Bounds(transform.position, new Vector3(2 * orthographicSize * aspect, 2 * orthographicSize, 0));
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Resources
    {
        /// <summary>
        /// The Resources folder: assets are files under it, by path without extension.
        /// </summary>
        public static string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object, new()
        {
            string dir = Path.GetDirectoryName(Path.Combine(folder, path));
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
                return null;
            // Only the file's presence is checked; the object carries the name and none of the
            // file's content.
            return new T { name = Path.GetFileName(path) };
        }
    }
}
