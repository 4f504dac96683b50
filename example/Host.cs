/*
 * Turns typed commands into scene input and reports the scene back as one status line. Start
 * resets the PlayerLoop, has Scene.Build make every object and steps one frame. It has to run
 * before Do or Status, which look those objects up by name and tag. Do splits a line into words
 * and then does one of four things: advances time, fakes a mouse drag through Input's position and
 * button fields, clicks a shown Button, or sends a message to a named object, stepping frames
 * after the last three. Status reads the player, the UIManager's audio sources, saved counts in
 * PlayerPrefs and the shown entries of Scene.panels.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// What the player does to the scene (time, the mouse, the buttons) and what the player sees of it
public static class Host
{
    public const string Usage = "commands: run S | drag DX | click NAME | send NAME METHOD [ARG]";

    // a new scene; the first frame loads it
    public static void Start()
    {
        PlayerLoop.Reset();
        Scene.Build();
        PlayerLoop.Step();
    }

    public static void Do(string line)
    {
        // Empty entries are dropped, so doubled spaces make no empty words; a blank line gives no
        // words, FirstOrDefault returns null and the default case prints Usage.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // The guard sends a malformed line such as "run x" or "run" to the default case, which
            // prints Usage and advances no time; the invariant culture makes "0.5" parse the same
            // on every machine.
            case "run" when words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds):
                PlayerLoop.Run(seconds);
                break;
            case "drag" when words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float dx):
                Drag(dx);
                break;
            case "click" when words.Length == 2:
                Click(words[1]);
                // The frame is stepped even when Click found no shown button.
                PlayerLoop.Step();
                break;
            case "send" when words.Length >= 3:
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no active object " + words[1]);
                    break;
                }
                // With no fourth word the argument is null; a whole number such as "1" is passed
                // as an int; anything else passes every word from the fourth on, joined by single
                // spaces, as one string.
                object arg = words.Length < 4 ? null
                    : int.TryParse(words[3], out int number) ? number : (object)string.Join(" ", words.Skip(3));
                target.SendMessage(words[2], arg);
                PlayerLoop.Step();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    // hold the button, move DX pixels over five frames, let go
    static void Drag(float dx)
    {
        // The press gets a frame of its own, then five moves of DX/5 pixels, then the release,
        // seven frames in all: "drag 150" moves the mouse 30 pixels a frame from x 500 to 650.
        Input.mousePosition = new Vector3(500, 300, 0);
        Input.mouseButtonHeld = true;
        PlayerLoop.Step();
        for (int i = 0; i < 5; i++)
        {
            Input.mousePosition += new Vector3(dx / 5, 0, 0);
            PlayerLoop.Step();
        }
        Input.mouseButtonHeld = false;
        PlayerLoop.Step();
    }

    // only a button that is shown can be clicked
    static void Click(string name)
    {
        GameObject obj = GameObject.Find(name);
        // A Button under an inactive parent, or under a CanvasGroup with alpha 0, is refused here
        // like a missing one.
        if (obj == null || obj.GetComponent<Button>() == null || !Shown(obj))
        {
            Console.WriteLine("no button " + name + " is shown");
            return;
        }
        try
        {
            obj.GetComponent<Button>().onClick.Invoke();
        }
        catch (Exception e)
        {
            // A throwing listener is logged, so the command loop carries on.
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Walks from the object up through every parent and fails on the first one that is inactive or
    /// has a CanvasGroup at alpha exactly 0; a half-faded group still counts as shown.
    /// </summary>
    static bool Shown(GameObject obj)
    {
        for (Transform t = obj.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (!t.gameObject.activeInHierarchy || (group != null && group.alpha == 0))
            {
                return false;
            }
        }
        return true;
    }

    public static string Status()
    {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        PlayerContrller player = playerObject.GetComponent<PlayerContrller>();
        // Music counts as playing when any AudioSource on UIManager plays, not one in particular.
        bool music = GameObject.Find("UIManager").GetComponents<AudioSource>().Any(s => s.isPlaying);
        return string.Format(CultureInfo.InvariantCulture,
            "{0} z={1} x={2:F2} hp={3} diamonds={4} speedups={5} skin={6} shields={7} frozen={8} music={9} | {10}",
            GameStatusManager.Instance.gamestate, player.score, playerObject.transform.position.x, player.hp,
            PlayerPrefs.GetInt("DIAMONDNUMBER"), PlayerPrefs.GetInt("SPEEDUPNUMBER"),
            playerObject.GetComponent<MeshRenderer>().material?.name, player.ReturnShieldNumber(), player.ReturnFrozenNumber(),
            music ? "playing" : "silent", string.Join(" ", Scene.panels.Where(Shown).Select(Describe)));
    }

    /// <summary>
    /// Text panels show their text as name=text, so the status can read "SpeedUpNumberText=1";
    /// other panels show only their name.
    /// </summary>
    static string Describe(GameObject panel)
    {
        Text text = panel.GetComponent<Text>();
        return text == null ? panel.name : panel.name + "=" + text.text;
    }
}
