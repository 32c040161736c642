// Stand-in for the Unity engine: the UI parts the scripts use (images, texts, buttons, mesh
// effects), the pointer events of the event system, and scene management.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => GetComponent<RectTransform>();

        /// <summary>
        /// The quad that is drawn, after the object's mesh effects have modified it.
        /// </summary>
        public List<UIVertex> Mesh()
        {
            Vector2 size = rectTransform.sizeDelta;
            var helper = new VertexHelper();
            foreach (var corner in new[] { new Vector2(-1, -1), new Vector2(-1, 1), new Vector2(1, 1), new Vector2(1, -1) })
                helper.AddVert(new UIVertex { position = new Vector3(corner.x * size.x / 2, corner.y * size.y / 2, 0), color = color });
            foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>())
                effect.ModifyMesh(helper);
            return helper.verts;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : EventSystems.UIBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class VertexHelper
    {
        internal readonly List<UIVertex> verts = new List<UIVertex>();
        public int currentVertCount => verts.Count;
        public void AddVert(UIVertex v) { verts.Add(v); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }

        /// <summary>
        /// The quads as triangles, six vertices a quad.
        /// </summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            for (int q = 0; q + 3 < verts.Count; q += 4)
                foreach (int i in new[] { 0, 1, 2, 2, 3, 0 })
                    stream.Add(verts[q + i]);
        }
    }

    public abstract class BaseMeshEffect : EventSystems.UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scene replaces the loaded one at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.RequestLoad(Engine.IndexOf(sceneName));
        }

        /// <summary>
        /// One scene is loaded at a time, and LoadScene replaces it, so there is nothing more to
        /// unload.
        /// </summary>
        public static void UnloadSceneAsync(int sceneBuildIndex)
        {
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.ActiveSceneIndex };
    }
}
