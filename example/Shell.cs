// The example's host, doing Unity's part for the game's scripts: it builds the scene that the
// scripts look up by name, then runs commands, one a line. Only `wait` runs frames.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Vuforia;

public static class Shell
{
    const float FrameSeconds = 0.02f;

    public static void Run(TextReader input)
    {
        // The scene is built and its first frame run before any command is read, so the first
        // command already finds the windows and the cameras.
        Build();
        string line;
        // Reading stops at the end of the input, or when Do returns false after quit or once the
        // game has asked to quit.
        while ((line = input.ReadLine()) != null && Do(line))
        {
        }
    }

    /// <summary>
    /// A new scene, and its first frame.
    /// </summary>
    public static void Build()
    {
        Runtime.Reset();
        GameObject entry = new GameObject("_GameEntry");
        // Visible and Look take the windows from below Anchor_Center, so that name and its place
        // under the UI camera must stay.
        GameObject uiCamera = Child(Child(entry, "2dUIRoot"), "2dUICamera");
        Child(uiCamera, "Anchor_Center");
        entry.AddComponent<ResourcePrefab>();
        entry.AddComponent<DebugConsole>();
        entry.AddComponent<HandControl>();
        ScreenAdjust adjust = entry.AddComponent<ScreenAdjust>();

        // The phone, held over the picture and looking down at it.
        GameObject arCamera = new GameObject("ARCamera");
        // Set on ARCamera rather than its child Camera: Child gives the child a zero local
        // position and no rotation, so it follows, and Aim turns ARCamera too.
        arCamera.transform.position = new Vector3(0, 45, -10);
        // By Quaternion.Euler a pitch of 77 turns forward (0, 0, 1) into (0, -0.974, 0.225), so
        // from (0, 45, -10) the view reaches height 0 after about 46.2 units, at z about 0.39,
        // near the picture's middle.
        arCamera.transform.rotation = Quaternion.Euler(77, 0, 0);
        arCamera.AddComponent<VuforiaBehaviour>();
        GameObject camera = Child(arCamera, "Camera");
        camera.tag = "MainCamera";
        Child(camera, "BulletContainer");

        // The picture (scaled 50), with walls 50 units from its middle and the floor below.
        GameObject target = new GameObject("ImageTarget");
        // Children's local values are multiplied by this scale: Wall_1, at (0, 0, 1) with scale
        // (2, 1, 0.1), becomes a box 100 wide, 50 high and 5 thick, so the walls close a 100 by
        // 100 square, and the floor lies 15 below the picture and spans 200 by 200.
        target.transform.localScale = new Vector3(50, 50, 50);
        target.AddComponent<MeshRenderer>();
        target.AddComponent<MeshFilter>();
        target.AddComponent<ImageTargetBehaviour>();
        target.AddComponent<TurnOffBehaviour>();
        target.AddComponent<ImageTrack>();
        Block(target, "Wall_1", new Vector3(0, 0, 1), new Vector3(2, 1, 0.1f)).AddComponent<Wall>();
        Block(target, "Wall_2", new Vector3(0, 0, -1), new Vector3(2, 1, 0.1f)).AddComponent<Wall>();
        Block(target, "Wall_3", new Vector3(1, 0, 0), new Vector3(0.1f, 1, 2)).AddComponent<Wall>();
        Block(target, "Wall_4", new Vector3(-1, 0, 0), new Vector3(0.1f, 1, 2)).AddComponent<Wall>();
        Block(target, "Floor", new Vector3(0, -0.3f, 0), new Vector3(4, 0.1f, 4)).AddComponent<Floor>();

        new GameObject("MusicContainer");
        new GameObject("goAdHandle").AddComponent<AdCallback>();
        new GameObject("goAdInterstitial").AddComponent<AdInterstitial>();
        new GameObject("goAdvertise").AddComponent<AdBanner>();

        adjust.Cameras = new List<Camera> { uiCamera.AddComponent<Camera>(), camera.AddComponent<Camera>() };
        // Main comes last: its Awake finds all the rest.
        entry.AddComponent<Main>();
        Runtime.Frame();
    }

    /// <summary>
    /// Puts the new object at its parent's origin with no rotation and unit local scale, so it
    /// takes the parent's whole transform until a caller changes it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = new Vector3(1, 1, 1);
        return child;
    }

    static GameObject Block(GameObject parent, string name, Vector3 localPosition, Vector3 localScale)
    {
        GameObject block = Child(parent, name);
        block.transform.localPosition = localPosition;
        block.transform.localScale = localScale;
        block.AddComponent<BoxCollider>();
        return block;
    }

    /// <summary>
    /// Runs one command; false once the program is to end.
    /// </summary>
    public static bool Do(string line)
    {
        // Echoed first, so the output reads as a transcript with each command before what it
        // printed.
        Console.WriteLine("> " + line);
        // At most two parts, the command and the rest of the line as one argument, so "type hello
        // world" types "hello world" and a button caption may hold spaces; the rest is trimmed, as
        // extra spaces between the parts stay at its front.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        // Only errors in reading an argument are caught: a number that does not parse, a key name
        // that is no KeyCode, too few numbers for swipe or screen; the command is skipped and
        // reading goes on, while any other exception leaves Do and Run.
        try
        {
            switch (words.Length > 0 ? words[0] : string.Empty)
            {
                case "":
                    break;
                case "quit":
                    return false;
                case "wait":
                    // InvariantCulture reads a dot as the decimal point whatever the locale.
                    Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Click(rest);
                    break;
                case "look":
                    Look();
                    break;
                case "found":
                    Track(TrackableBehaviour.Status.TRACKED);
                    break;
                case "lost":
                    Track(TrackableBehaviour.Status.NOT_FOUND);
                    break;
                case "aim":
                    Aim();
                    break;
                case "focus":
                    // Any argument but exactly "on" sends false, so "focus" alone counts as losing
                    // focus.
                    Runtime.SendToAll("OnApplicationFocus", rest == "on");
                    break;
                case "swipe":
                    Swipe(Numbers(rest));
                    break;
                case "key":
                    // The name may be written in any case.
                    Runtime.PressKey(Enum.Parse<KeyCode>(rest, true));
                    break;
                case "type":
                    Runtime.Type(rest);
                    break;
                case "button":
                    Runtime.PressButton(rest);
                    break;
                case "screen":
                    // Cast to whole pixels toward zero, so "screen 800.9 600" sets 800 by 600.
                    Screen.width = (int)Numbers(rest)[0];
                    Screen.height = (int)Numbers(rest)[1];
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0] + "; the commands: wait SECONDS, click NAME, look, found, lost, aim, focus on|off, swipe DX DY, key NAME, type TEXT, button CAPTION, screen W H, quit");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read: " + line);
        }
        // False also after any other command if the game has asked to quit by then.
        return !Runtime.QuitRequested;
    }

    static float[] Numbers(string text)
    {
        // A blank argument gives an empty array, and indexing it throws IndexOutOfRangeException,
        // which Do catches.
        return text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
    }

    /// <summary>
    /// One finger from the middle of the screen, moved by (DX, DY) pixels, up being +DY: it touches
    /// in the next frame and lifts in the one after.
    /// </summary>
    static void Swipe(float[] move)
    {
        // Kept in floats, so on 801 by 600 the middle is (400.5, 300) and "swipe 100 -50" lifts at
        // (500.5, 250).
        Vector2 middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // Only queued: the swipe reaches the scripts once a wait runs at least two frames.
        Runtime.QueueTouch(TouchPhase.Began, middle);
        Runtime.QueueTouch(TouchPhase.Ended, new Vector2(middle.x + move[0], middle.y + move[1]));
    }

    /// <summary>
    /// Frames in real time, 50 a second.
    /// </summary>
    static void Wait(float seconds)
    {
        // Whole frames of 0.02 seconds, at least one: "wait 1" runs 50 frames, "wait 0" or a
        // negative time runs one.
        int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
        Stopwatch clock = Stopwatch.StartNew();
        for (int i = 1; i <= frames && !Runtime.QuitRequested; ++i)
        {
            Runtime.Frame();
            // Frame i is due i times 20 ms after the start, so a slow frame shortens later sleeps:
            // if 45 ms have passed after frame 3 it sleeps 15, if 70, not at all.
            int sleep = (int)(i * FrameSeconds * 1000 - clock.ElapsedMilliseconds);
            if (sleep > 0)
                Thread.Sleep(sleep);
        }
    }

    static void Click(string name)
    {
        // Only an active object under the anchor with a UIButton counts, so a button in a hidden
        // window cannot be clicked; with two of one name, the first found gets NGUI's OnClick
        // message.
        GameObject button = Visible().FirstOrDefault(go => go.name == name && go.GetComponent<UIButton>() != null);
        if (button == null)
            Console.WriteLine("no visible button " + name);
        else
            button.SendMessage("OnClick");
    }

    /// <summary>
    /// The active objects below the windows' anchor.
    /// </summary>
    static IEnumerable<GameObject> Visible()
    {
        // With false, inactive objects and all below them are left out, and the anchor itself is
        // included, as in Unity.
        return GameObject.Find("Anchor_Center").GetComponentsInChildren<Transform>(false).Select(t => t.gameObject);
    }

    /// <summary>
    /// The camera sees, or loses, the picture.
    /// </summary>
    static void Track(TrackableBehaviour.Status status)
    {
        // Goes through the ImageTarget's TrackableBehaviour, as the tracker would, so the scripts
        // get the change the same way.
        GameObject.Find("ImageTarget").GetComponent<TrackableBehaviour>().OnTrackerUpdate(status);
    }

    static void Aim()
    {
        Duck duck = UnityEngine.Object.FindObjectOfType<Duck>();
        if (duck == null)
            Console.WriteLine("no visible duck");
        else
            Aim(duck);
    }

    /// <summary>
    /// Turns the phone toward where the duck will be when a bullet from the camera reaches it.
    /// </summary>
    public static void Aim(Duck duck)
    {
        Vector3 from = Camera.main.transform.position;
        Vector3 velocity = duck.GetComponent<Rigidbody>().velocity;
        Vector3 to = duck.transform.position;
        // Flight time depends on where the duck will be, so the guess is refined ten times: each
        // round takes the time a bullet at BULLET_SPEED needs for the current distance and moves
        // the duck that long at its present, constant velocity.
        for (int i = 0; i < 10; ++i)
            to = duck.transform.position + velocity * ((to - from).magnitude / Controller.BULLET_SPEED);
        Vector3 d = to - from;
        // A positive pitch looks down, hence the minus: a point straight below gives Atan2(-h, 0)
        // of -90 degrees and a pitch of 90; the yaw Atan2(x, z) is 0 toward +z and 90 toward +x.
        float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
        GameObject.Find("ARCamera").transform.rotation = Quaternion.Euler(pitch, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
    }

    static void Look()
    {
        foreach (GameObject go in Visible())
        {
            // A direct child of the anchor is reported as a window; labels, sliders and buttons
            // anywhere below print indented.
            if (go.transform.parent != null && go.transform.parent.name == "Anchor_Center")
                Console.WriteLine("window " + go.name);
            UILabel label = go.GetComponent<UILabel>();
            if (label != null)
                Console.WriteLine("  " + go.name + ": " + label.text);
            UISlider slider = go.GetComponent<UISlider>();
            if (slider != null)
                Console.WriteLine("  " + go.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            if (go.GetComponent<UIButton>() != null)
                Console.WriteLine("  button " + go.name);
        }
        Duck[] ducks = UnityEngine.Object.FindObjectsOfType<Duck>();
        // A duck whose layer 0 is in the Dead state counts as falling, every other one as walking.
        int falling = ducks.Count(duck => duck.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Dead"));
        Console.WriteLine("ducks: " + (ducks.Length - falling) + " walking, " + falling + " falling; bullets: "
            + UnityEngine.Object.FindObjectsOfType<Bullet>().Length);
        foreach (Camera camera in ScreenAdjust.Instance.Cameras)
            Console.WriteLine("camera " + camera.name + " rect " + camera.rect);
        // Printed last, each line after a bar, to tell IMGUI text from the NGUI widgets above.
        foreach (string text in Runtime.ScreenText)
            Console.WriteLine("| " + text);
    }
}
