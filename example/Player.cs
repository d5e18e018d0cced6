// The Unity player's part: makes what the game's scene would hold, runs the loop in fixed game
// time and turns typed lines into the player's input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Printed at start and for any unknown command word; keep it matched to the cases in Do.
    /// </summary>
    public const string Commands = "commands: click NAME, drag NAME TARGET, swipe NAME DX DY, slide NAME VALUE, key escape, wait SECONDS, look, quit";

    // A new run of the game: saved data in dataFolder, the device set to language.
    public static void Start(string dataFolder, SystemLanguage language = SystemLanguage.English)
    {
        Host.Reset();
        Application.dataPath = AppContext.BaseDirectory;
        Application.persistentDataPath = dataFolder;
        Application.systemLanguage = language;

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(720, 1280);
        canvas.AddComponent<FrameManager>().canvas = canvas.AddComponent<Canvas>();
        var main = new GameObject("MainController").AddComponent<MainController>();
        main.maxLevel = 30;
        main.waitTime = 0.5f;
        new GameObject("GoogleMobileAdsMgr").AddComponent<GoogleMobileAdsMgr>();
        // Wait(0.1f) rounds to three Host.Step calls before the first command is read.
        Wait(0.1f);
    }

    public static void Wait(float seconds)
    {
        // The step count is seconds times 30, rounded, and at least one: 0.1 gives 3 steps, 0.01
        // rounds to 0 but still gives 1, and 2.5 gives 75.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 30)); i++) Host.Step();
    }

    // Runs one typed command; false once the game has quit.
    public static bool Do(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless and a blank line does
        // nothing. A command missing its words throws IndexOutOfRangeException, an unparsable
        // number FormatException and an unknown object ArgumentException; Program catches all
        // three and prints the message.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "click":
                var target = Target(words[1]);
                var data = Pointer(target);
                // Pointer-up then click, with no pointer-down; each goes to the first object, from
                // the target upward, that handles it.
                ExecuteEvents.ExecuteHierarchy<IPointerUpHandler>(target, h => h.OnPointerUp(data));
                ExecuteEvents.ExecuteHierarchy<IPointerClickHandler>(target, h => h.OnPointerClick(data));
                break;
            case "drag":
                Drag(Target(words[1]), words.Length > 2 ? Target(words[2]) : null, Vector2.zero);
                break;
            case "swipe":
                Drag(Target(words[1]), null, new Vector2(Number(words[2]), Number(words[3])));
                break;
            case "slide":
                var handle = Target(words[1]);
                // GetComponentInChildren also checks the handle itself. Setting value raises the
                // slider's onValueChanged when the value changes, and the pointer-up after it lets
                // release listeners see the new value.
                handle.GetComponentInChildren<Slider>().value = Number(words[2]);
                ExecuteEvents.ExecuteHierarchy<IPointerUpHandler>(handle, h => h.OnPointerUp(Pointer(handle)));
                break;
            case "key":
                // Only escape is known; any other key name adds nothing but still takes the step
                // below.
                if (words[1] == "escape") Input.keys.Add(KeyCode.Escape);
                break;
            case "wait":
                Wait(Number(words[1]));
                // wait, look and unknown words return without the extra step below; look and
                // unknown words also ignore Host.quit.
                return !Host.quit;
            case "look":
                Look();
                return true;
            case "quit":
                return false;
            default:
                Console.WriteLine(Commands);
                return true;
        }
        // Each input command is followed by one step, so the game reacts before the next line is
        // read.
        Host.Step();
        return !Host.quit;
    }

    /// <summary>
    /// Invariant culture keeps the point as the decimal separator on any machine; "0,5" throws
    /// FormatException.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    // The active object of that name or path; the one drawn last (on top) when there are several.
    public static GameObject Find(string name) { return GameObject.Find(name); }

    static GameObject Target(string name) { return Find(name) ?? throw new ArgumentException("no active object " + name); }

    static PointerEventData Pointer(GameObject at)
    {
        return new PointerEventData { position = at.transform.position, pointerEnter = at };
    }

    // A drag from what to the target (dropped on it), or by offset when there is no target.
    static void Drag(GameObject what, GameObject target, Vector2 offset)
    {
        var data = Pointer(what);
        // dragged is the object, from what upward, that took OnBeginDrag, or null when none did;
        // drag and end-drag then go to it, or else to what.
        var dragged = ExecuteEvents.ExecuteHierarchy<IBeginDragHandler>(what, h => h.OnBeginDrag(data));
        Vector2 start = data.position;
        // With a target the pointer ends on it, otherwise at start plus offset: swipe X 100 0 from
        // (360, 640) ends at (460, 640) with delta (100, 0). A drag with no target and a zero
        // offset ends where it began.
        data.position = target != null ? (Vector2)target.transform.position : start + offset;
        data.delta = data.position - start;
        // The drop target, null for swipes, for end-drag handlers to check.
        data.pointerEnter = target;
        ExecuteEvents.ExecuteHierarchy<IDragHandler>(dragged ?? what, h => h.OnDrag(data));
        ExecuteEvents.ExecuteHierarchy<IEndDragHandler>(dragged ?? what, h => h.OnEndDrag(data));
    }

    // The active objects that show something (not scaled to nothing), by depth, then the sounds playing.
    public static void Look()
    {
        foreach (var root in Host.Roots()) Print(root, 0, 1);
        // Only sources that are playing and have a clip are listed; muted ones still appear,
        // marked.
        foreach (var source in Host.Roots().SelectMany(Host.Walk).SelectMany(g => g.GetComponents<AudioSource>()))
            if (source.isPlaying && source.clip != null)
                Console.WriteLine("sound " + source.clip.name + (source.mute ? " (muted)" : "") + " volume " + source.volume);
    }

    static void Print(GameObject go, int depth, float alpha)
    {
        // An inactive object, or one scaled to zero across, is skipped together with everything
        // below it.
        if (!go.activeSelf || go.transform.localScale.x == 0) return;
        var group = go.GetComponent<CanvasGroup>();
        // alpha is the product of the CanvasGroup alphas down the path: 0.5 under 0.5 prints alpha
        // 0.25.
        if (group != null) alpha *= group.alpha;
        string text = "";
        var image = go.GetComponent<Image>();
        if (image != null) text += " [" + (image.sprite != null ? image.sprite.name : "") + "]";
        var graphic = go.GetComponent<Graphic>();
        // Images and Texts are Graphics too, so a tinted one also prints its color.
        if (graphic != null && graphic.color != Color.white) text += " " + graphic.color;
        var label = go.GetComponent<Text>();
        if (label != null) text += " \"" + label.text + "\"";
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null) text += toggle.isOn ? " on" : " off";
        var slider = go.GetComponent<Slider>();
        if (slider != null) text += " value " + slider.value;
        if (alpha < 1) text += " alpha " + alpha;
        if (go.tag == "Check") text += " (drop target)";
        // An object with nothing to show is still printed when it has a UGUIEventListener, so it
        // can be named in a click.
        bool shows = text != "" || go.GetComponent<UGUIEventListener>() != null;
        if (shows) Console.WriteLine(new string(' ', depth * 2) + go.name + text);
        // Children of an unprinted object keep its depth, so the indentation counts printed
        // ancestors only.
        foreach (Transform child in go.transform) Print(child.gameObject, shows ? depth + 1 : depth, alpha);
    }
}
