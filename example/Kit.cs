using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The plainest scene parts, made in code as the engine would load them from a scene file.
/// </summary>
public static class Kit
{
    /// <summary>
    /// The main camera, kept 960 units wide by CameraScale.
    /// </summary>
    public static Camera Camera()
    {
        GameObject go = Node("Main Camera", "MainCamera", null, 0, 0);
        go.transform.position = new Vector3(0, 0, -10);
        Camera cam = go.AddComponent<Camera>();
        go.AddComponent<CameraScale>().thisCamera = cam;
        return cam;
    }

    public static GameObject Node(string name, string tag, GameObject parent, float x, float y)
    {
        var go = new GameObject(name);
        Place(go, tag, parent, x, y);
        return go;
    }

    /// <summary>
    /// A world object with a sprite of the given size.
    /// </summary>
    public static GameObject Sprite(string name, string tag, GameObject parent, float x, float y, float w, float h)
    {
        GameObject go = Node(name, tag, parent, x, y);
        go.AddComponent<SpriteRenderer>().size = new Vector2(w, h);
        return go;
    }

    /// <summary>
    /// A world object with a body (no gravity) and a trigger box of the given size.
    /// </summary>
    public static GameObject Body(string name, string tag, GameObject parent, float x, float y, float w, float h)
    {
        GameObject go = Sprite(name, tag, parent, x, y, w, h);
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        return go;
    }

    public static GameObject UI(string name, string tag, GameObject parent, float x, float y, float w = 100, float h = 100)
    {
        var go = new GameObject(name, true);
        Place(go, tag, parent, x, y);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        return go;
    }

    /// <summary>
    /// The screen-wide canvas; UI positions are screen units from its centre.
    /// </summary>
    public static GameObject Canvas(string name = "Canvas", string tag = null)
    {
        GameObject go = UI(name, tag, null, Screen.width / 2, Screen.height / 2, Screen.width, Screen.height);
        go.AddComponent<Canvas>();
        return go;
    }

    public static Image Image(string name, string tag, GameObject parent, float x = 0, float y = 0, float w = 100, float h = 100)
    {
        Image image = UI(name, tag, parent, x, y, w, h).AddComponent<Image>();
        image.sprite = new Sprite { name = name };
        return image;
    }

    public static Text Text(string name, string tag, GameObject parent, string text, float x = 0, float y = 0)
    {
        Text t = UI(name, tag, parent, x, y, 200, 40).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// A button with its image, a click sound and the script T, whose method the click runs.
    /// </summary>
    public static T Button<T>(string name, string tag, GameObject parent, float x, float y, Func<T, UnityAction> onClick) where T : MonoBehaviour, new()
    {
        GameObject go = Image(name, tag, parent, x, y).gameObject;
        Button button = go.AddComponent<Button>();
        go.AddComponent<AudioSource>();
        T script = go.AddComponent<T>();
        button.onClick.AddListener(onClick(script));
        return script;
    }

    /// <summary>
    /// The black fade whose clip, once "state" is 1, calls FadeOutController.unloadAndLoadScene.
    /// </summary>
    public static Animator Fade(GameObject canvas)
    {
        GameObject go = Image("fadeOut", null, canvas, 0, 0, Screen.width, Screen.height).gameObject;
        go.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        go.AddComponent<FadeOutController>();
        Animator animator = go.AddComponent<Animator>();
        animator.AddEvent("state", 1, 1f, "unloadAndLoadScene");
        return animator;
    }

    private static void Place(GameObject go, string tag, GameObject parent, float x, float y)
    {
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
    }
}
