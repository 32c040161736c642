/*
 * Drives the game from typed text. Boot registers the five scene builders and loads the first, and
 * Run splits each line on whitespace and dispatches on its first word. Commands find active
 * objects by name: click invokes a Button's onClick, drag and release call the pointer handler
 * interfaces directly, and key sets an input axis. Time only advances under wait, which steps
 * Engine.Frame; every other command acts at once.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the start: registers the scenes in build order, loads the first, runs
/// frames and turns typed commands into the player's input.
/// </summary>
public static class Launcher
{
    public static void Boot()
    {
        Engine.Reset();
        // Registration order gives the build indices: CompanyLogo 0, MainMenuScreen 1, GameScene
        // 2, StoreScreen 3, HelpScreenScene 4.
        Engine.RegisterScene("CompanyLogo", Scenes.BuildCompanyLogo);
        Engine.RegisterScene("MainMenuScreen", Scenes.BuildMainMenu);
        Engine.RegisterScene("GameScene", GameScene.Build);
        Engine.RegisterScene("StoreScreen", Scenes.BuildStore);
        Engine.RegisterScene("HelpScreenScene", Scenes.BuildHelp);
        Engine.LoadNow(0);
    }

    /// <summary>
    /// Runs one command. Returns false once the run is over (quit, or the game asked to end).
    /// </summary>
    public static bool Run(string line)
    {
        // A null separator splits on any whitespace, and dropping empty entries makes a blank line
        // give zero words.
        string[] words = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "wait":
                // Seconds are turned into frames: with a deltaTime of 0.02, "wait 1.5" runs 75
                // frames. A missing number waits 0 frames, and the loop stops early once a quit is
                // requested.
                int frames = (int)System.Math.Round(Number(words, 1) / Time.deltaTime);
                for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Frame();
                break;
            case "click":
                Click(Arg(words, 1));
                break;
            case "drag":
                // A missing or unparsable coordinate becomes 0.
                Drag(Arg(words, 1), Number(words, 2), Number(words, 3));
                break;
            case "release":
                Release(Arg(words, 1));
                break;
            case "key":
                Input.SetAxis(Arg(words, 1), Number(words, 2));
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (var kv in PlayerPrefs.All) Engine.Out.WriteLine(kv.Key + "=" + kv.Value);
                break;
            case "quit":
                return false;
            default:
                Engine.Out.WriteLine("unknown command: " + words[0]);
                break;
        }
        // Any command other than quit still ends the run when a frame it caused has requested a
        // quit.
        return !Engine.quitRequested;
    }

    private static string Arg(string[] words, int i) => i < words.Length ? words[i] : "";

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under every locale.
    /// </summary>
    private static float Number(string[] words, int i) =>
        float.TryParse(Arg(words, i), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;

    private static GameObject Active(string name)
    {
        // Only the first active match counts, and zero-scale objects are active, so hidden panels'
        // buttons are found.
        GameObject go = Engine.SceneObjects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        if (go == null) Engine.Out.WriteLine("no active object " + name);
        return go;
    }

    private static void Click(string name)
    {
        // With no such object, Active has already printed a message. An object without a Button
        // returns silently.
        Button button = Active(name)?.GetComponent<Button>();
        if (button == null) return;
        // Only interactable and enabled are checked; nothing tests whether the button is visible
        // or covered.
        if (button.interactable && button.enabled)
            button.onClick.Invoke();
        else
            Engine.Out.WriteLine(name + " is not interactable");
    }

    private static PointerEventData Pointer(GameObject go, float x, float y)
    {
        Vector3 p = go.transform.position;
        // The point is the object's position plus the offset, so "drag joystickLeft 50 0" presses
        // 50 units right of the stick.
        return new PointerEventData { position = new Vector2(p.x + x, p.y + y) };
    }

    private static void Drag(string name, float x, float y)
    {
        GameObject go = Active(name);
        if (go == null) return;
        // Every drag command presses down before dragging, with a new event for each handler.
        foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(Pointer(go, x, y));
        foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(Pointer(go, x, y));
    }

    private static void Release(string name)
    {
        GameObject go = Active(name);
        if (go == null) return;
        // The release is reported at the object's own position.
        foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(Pointer(go, 0, 0));
    }

    /// <summary>
    /// The active scene and what each active object shows.
    /// </summary>
    private static void Show()
    {
        Engine.Out.WriteLine("scene " + Engine.ActiveSceneIndex + " " + Engine.ActiveSceneName);
        foreach (GameObject go in Engine.SceneObjects.Where(g => g.activeInHierarchy))
        {
            string line = "  " + go.name;
            foreach (Component c in go.GetComponents<Component>())
            {
                // A component matches only the first branch of its type; sprite renderers are
                // reported only when hidden, and audio that is off takes precedence over muted.
                if (c is Text t) line += t.enabled ? " text=\"" + t.text + "\"" : " text(off)";
                else if (c is Image i) line += " image=" + (i.enabled ? "on" : "off") + Sprite(i.overrideSprite ?? i.sprite);
                else if (c is Button b) line += b.interactable ? " button" : " button(locked)";
                else if (c is AudioSource a) line += !a.enabled ? " audio(off)" : a.mute ? " audio(muted)" : " audio";
                else if (c is Rigidbody2D body) line += " at " + body.position;
                else if (c is SpriteRenderer r && !r.enabled) line += " hidden";
                else if (c is BaseMeshEffect && go.GetComponent<Graphic>() != null)
                    line += " colours=" + string.Join(",", go.GetComponent<Graphic>().Mesh().Select(v => v.color.ToString()));
            }
            Engine.Out.WriteLine(line);
        }
    }

    private static string Sprite(Sprite s) => s == null ? "" : " sprite=" + s.name;
}
