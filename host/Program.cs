/*
 * Runs the game from standard input. Scenes registers the two scene builders with the shared
 * PlayerData. Program loads the menu, then reads one command per line, runs it and advances
 * frames. Commands click buttons, wait a number of seconds, turn the steering wheel, swipe the
 * drag area, send trigger messages between the player's ship and a named object, or print the
 * visible texts and the state of ships, beasts, ports and places. Objects are addressed by name or
 * slash path in the form Show prints, and a control covered by an active panel is refused with a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Registers the game's two scenes; PlayerData is loaded once and handed to both.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Loaded once in Register and handed to whichever scene is built, on every load.
    /// </summary>
    public static PlayerData Data;
    // Set when a scene was built in the last frame.
    public static bool Loaded;

    public static void Register()
    {
        Data = Resources.Load<PlayerData>("Data/PlayerData");
        // Loaded is set only after the build returns, so Frame can tell that this frame built a
        // scene.
        SceneManager.RegisterScene("Menu", () => { MenuScene.Build(Data); Loaded = true; });
        SceneManager.RegisterScene("Game", () => { GameScene.Build(Data); Loaded = true; });
    }
}

/// <summary>
/// The start: the menu scene, the frame loop and the player's input as lines on standard input.
/// </summary>
public static class Program
{
    /// <summary>
    /// Numbers are parsed and printed in the invariant culture, so "0.5" always uses a dot.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Main()
    {
        Scenes.Register();
        // LoadScene only requests the menu; the Frame that follows runs the build.
        SceneManager.LoadScene("Menu");
        Frame();
        string line;
        // ReadLine returns null at the end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
            Frame();
        }
        Engine.Quit();
    }

    /// <summary>
    /// One frame; when it loaded a scene, one more, so the new scene has started before the next line.
    /// </summary>
    public static void Frame()
    {
        Scenes.Loaded = false;
        Engine.RunFrame();
        // A frame that built a scene gets one more frame, so the new scene's objects have started
        // before the next command runs.
        if (Scenes.Loaded) Engine.RunFrame();
    }

    public static void Run(string line)
    {
        if (line.Length == 0) return;
        // The command is the text before the first space and the argument is the trimmed rest:
        // "wait 1.5" gives cmd "wait" and arg "1.5". A line with no space gets an empty arg.
        int space = line.IndexOf(' ');
        string cmd = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
        float value;
        switch (cmd)
        {
            case "click":
                // Of all matching objects, the first one carrying a Button is used; a name that
                // matches only non-button objects counts as no button.
                var button = Find(arg).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
                var cover = button != null ? CoveredBy(button.transform) : null;
                if (button == null) Console.WriteLine("No button \"" + arg + "\" here.");
                else if (cover != null) Console.WriteLine("\"" + arg + "\" is under " + cover.name + ".");
                else button.OnPointerClick(new PointerEventData());
                break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, Inv, out value)) goto default;
                // The frame count is value / Engine.frameStep rounded: with a frameStep of 0.02,
                // "wait 1.5" runs 75 frames. Zero or negative waits run none, and each step is a
                // full Frame, so a scene load during the wait gets its extra frame.
                for (int i = Mathf.RoundToInt(value / Engine.frameStep); i > 0; i--) Frame();
                break;
            case "steer":
                var wheel = Object.FindObjectOfType<RCC_UISteeringWheelController>();
                // The wheel is looked up before the argument is parsed; a bad number still falls
                // to the unknown-line message.
                if (!float.TryParse(arg, NumberStyles.Float, Inv, out value)) goto default;
                if (wheel == null) Console.WriteLine("No steering wheel here.");
                else if (CoveredBy(wheel.transform) != null) Console.WriteLine("The wheel is under " + CoveredBy(wheel.transform).name + ".");
                else wheel.input = Mathf.Clamp(value, -1f, 1f);
                break;
            case "drag":
                var drag = Object.FindObjectOfType<UIDragController>();
                if (drag == null) { Console.WriteLine("Nothing to drag here."); break; }
                if (CoveredBy(drag.transform) != null) { Console.WriteLine("The screen is under " + CoveredBy(drag.transform).name + "."); break; }
                // One swipe is a fixed 200-unit move along x, delivered as begin, drag and end
                // within a single command.
                var swipe = new PointerEventData { delta = new Vector2(200, 0) };
                drag.OnBeginDrag(swipe);
                drag.OnDrag(swipe);
                drag.OnEndDrag(swipe);
                break;
            case "enter":
            case "exit":
                Trigger(arg, cmd == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Unknown line: " + line);
                break;
        }
    }

    /// <summary>
    /// The trigger messages between the player's ship and the named object, both ways.
    /// </summary>
    static void Trigger(string name, string message)
    {
        // Needs a GameManager with a player ship, so this only works in the game scene.
        var ship = GameManager.Instance != null ? GameManager.Instance.playerShip : null;
        if (ship == null) { Console.WriteLine("No ship of yours at sea."); return; }
        // Only the first match in walk order is used.
        var target = Find(name).FirstOrDefault();
        if (target == null) { Console.WriteLine("No \"" + name + "\" here."); return; }
        // The collider is taken from the object itself or, failing that, from a child.
        var collider = target.GetComponent<Collider>() ?? target.GetComponentInChildren<Collider>();
        // An object with no collider still gets its messages, with a null collider argument.
        if (collider != null && !collider.enabled) { Console.WriteLine("\"" + name + "\" can't be reached yet."); return; }
        // Both sides hear the trigger: the target receives the ship's collider, and the ship
        // receives the target's.
        target.SendMessage(message, ship.GetComponent<Collider>());
        ship.gameObject.SendMessage(message, collider);
    }

    static void Show()
    {
        // Texts come out in Walk's hierarchy order, each prefixed by a path that Find accepts.
        foreach (var t in Walk())
        {
            var text = t.GetComponent<Text>();
            if (text == null || !text.enabled) continue;
            // A button that can't be pressed is drawn greyed out.
            var button = t.GetComponent<Button>() ?? (t.parent != null ? t.parent.GetComponent<Button>() : null);
            bool off = button != null && (!button.interactable || !button.enabled);
            Console.WriteLine(Path(t) + ": " + text.text + (off ? " (greyed out)" : ""));
        }
        // Without a GameManager, as in the menu, only the texts are printed.
        if (GameManager.Instance == null) return;
        // Destroyed ships are left out; the player's ship is tagged "(you)".
        foreach (var ship in Object.FindObjectsOfType<GameShip>().Where(s => !s.IsDestroy))
            Console.WriteLine("ship " + Name(ship) + (ship == GameManager.Instance.playerShip ? " (you)" : "") + ": " + ship.team
                + At(ship.transform) + string.Format(Inv, " heading {0:0}", ship.transform.eulerAngles.y) + Armor(ship.UnitStats.CurrentArmor));
        foreach (var beast in Object.FindObjectsOfType<Animal>().Where(b => !b.IsDestroy))
            Console.WriteLine("beast " + Name(beast) + At(beast.transform) + Armor(beast.armor));
        foreach (var port in Object.FindObjectsOfType<GamePort>())
            Console.WriteLine("port " + Name(port) + At(port.transform) + (port.IsDestroy ? " destroyed" : port.armorIndicator != null && port.armorIndicator.gameObject.activeSelf ? string.Format(Inv, " armor {0:0}", port.CurrentArmor) : ""));
        // The places the map and the mission arrow show.
        var places = new List<Component>();
        places.AddRange(Object.FindObjectsOfType<TargetPoint>());
        places.AddRange(Object.FindObjectsOfType<Treasure>());
        places.AddRange(Object.FindObjectsOfType<QuestGiver>());
        places.AddRange(Object.FindObjectsOfType<PiratePort>());
        foreach (var place in places) Console.WriteLine("place " + Name(place) + At(place.transform));
        foreach (var tutor in Object.FindObjectsOfType<TutorMission>())
            if (tutor.point != null && tutor.point.activeInHierarchy) Console.WriteLine("place " + tutor.point.name + At(tutor.point.transform));
    }

    static string At(Transform t)
    {
        var p = t.position;
        // One decimal per axis: " at (150.0, 114.0, 150.0)".
        return string.Format(Inv, " at ({0:0.0}, {1:0.0}, {2:0.0})", p.x, p.y, p.z);
    }

    static string Armor(float armor)
    {
        return string.Format(Inv, " armor {0:0}", armor);
    }

    /// <summary>The active panel drawn over this object, if any (later siblings are drawn on top).</summary>
    static GameObject CoveredBy(Transform t)
    {
        // Climbs from the object to the root, checking at each level the siblings that come after
        // it. The Fire button in HUD, for example, is covered when PausePanel, a later sibling of
        // HUD under Canvas, is active and in Panels.
        for (; t.parent != null; t = t.parent)
            for (int i = t.GetSiblingIndex() + 1; i < t.parent.childCount; i++)
            {
                var sibling = t.parent.GetChild(i).gameObject;
                if (sibling.activeSelf && Build.Panels.Contains(sibling)) return sibling;
            }
        return null;
    }

    // ---- finding objects by name or slash path ----

    /// <summary>Every active object in hierarchy order.</summary>
    static IEnumerable<Transform> Walk()
    {
        // FindObjectsOfType returns only active objects, so inactive roots such as Prefabs and
        // everything under them are never walked.
        var roots = Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).ToList();
        // The roots are pushed in reverse so the first root is popped first.
        var stack = new Stack<Transform>(Enumerable.Reverse(roots));
        while (stack.Count > 0)
        {
            var t = stack.Pop();
            yield return t;
            // Children are pushed last to first so they pop in order; an inactive child is skipped
            // together with its whole subtree.
            for (int i = t.childCount - 1; i >= 0; i--)
                if (t.GetChild(i).gameObject.activeSelf) stack.Push(t.GetChild(i));
        }
    }

    /// <summary>
    /// Active objects that match a name or a path of names ("Grid/ShopBlock(Clone)[2]/Buy");
    /// "[i]" picks the sibling at index i when several siblings share a name.
    /// </summary>
    static List<GameObject> Find(string path)
    {
        // The first segment may match an object anywhere in the walk; later segments must match
        // direct children, one level per segment.
        var parts = path.Split('/');
        var found = new List<GameObject>();
        foreach (var t in Walk())
            if (Matches(t, parts[0])) Descend(t, parts, 1, found);
        return found;
    }

    static void Descend(Transform t, string[] parts, int k, List<GameObject> found)
    {
        if (k == parts.Length) { found.Add(t.gameObject); return; }
        // Only active children are followed, matching what Walk would reach.
        foreach (Transform c in t)
            if (c.gameObject.activeSelf && Matches(c, parts[k])) Descend(c, parts, k + 1, found);
    }

    static bool Matches(Transform t, string segment)
    {
        int open = segment.LastIndexOf('[');
        // A trailing "[i]" counts only when a name comes before it (open > 0). i is the sibling
        // index among all children, not the count of same-named ones, so "Restart[3]" needs
        // Restart at index 3.
        if (open > 0 && segment.EndsWith("]") && int.TryParse(segment.Substring(open + 1, segment.Length - open - 2), out int index))
            return Name(t) == segment.Substring(0, open) && t.GetSiblingIndex() == index;
        // Without an index, a segment matches either the name with "(Clone)" stripped or the raw
        // name.
        return Name(t) == segment || t.name == segment;
    }

    /// <summary>An object's name without the "(Clone)" that Instantiate adds.</summary>
    static string Name(Component c)
    {
        return c.name.Replace("(Clone)", "");
    }

    static string Path(Transform t)
    {
        string segment = Name(t);
        if (t.parent != null)
        {
            // An index is added only when siblings share a name, so every path printed here can be
            // fed back to Find.
            int same = 0;
            foreach (Transform c in t.parent) if (Name(c) == segment) same++;
            if (same > 1) segment += "[" + t.GetSiblingIndex() + "]";
            return Path(t.parent) + "/" + segment;
        }
        return segment;
    }
}
