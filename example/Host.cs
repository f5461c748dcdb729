/*
 * Drives the game from standard input: a new Host puts every writable static field in the game's
 * assembly back to its value from when Host was first loaded, clears the engine, registers the
 * scenes and asks for "_Menu". Main passes each input line to Run, which sets input or clicks and
 * then advances the engine by whole frames of 0.02 seconds. Scene loads and the game's log lines
 * print as they happen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example: does the engine's part for the game. It starts the game at "_Menu", takes one
/// command a line and runs the frames, printing each scene it loads and what the game logs.
/// </summary>
public class Host
{
    // The game's statics as a fresh start of the game has them.
    static readonly Dictionary<FieldInfo, object> firstValues = typeof(Initializer).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>
    /// Restoring the statics first lets a second Host start like the first, whatever the last game
    /// changed. LoadScene only marks the scene: the first frame builds it and runs Awake and Start,
    /// and the second runs its first FixedUpdate and Update.
    /// </summary>
    public Host()
    {
        foreach (var (field, value) in firstValues)
            field.SetValue(null, value);
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("_Menu");
        Frames(2);
    }

    public static void Main()
    {
        var host = new Host();
        for (string line; (line = Console.ReadLine()) != null;)
            host.Run(line);
    }

    public void Run(string command)
    {
        // The split gives at most two parts, so in "click Letter 3" the name keeps its space.
        string[] words = command.Trim().Split(' ', 2);
        // Numbers use a dot as the decimal point; a word that is not a number becomes NaN but
        // still counts toward the argument checks below.
        float[] numbers = words.Length < 2 ? new float[0] : words[1].Split(' ').Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        switch (words[0])
        {
            case "click" when words.Length == 2:
                Click(words[1]);
                Frames(1);
                break;
            case "touch" when numbers.Length >= 2:
                // An optional third number is a duration: "touch 540 960 0.5" holds for 0.5 / 0.02
                // = 25 frames, the first as Began, and never fewer than one.
                int frames = numbers.Length > 2 ? Math.Max(1, Seconds(numbers[2])) : 1;
                for (int i = 0; i < frames; i++)
                {
                    Input.touches = new[] { new Touch { phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary, position = new Vector2(numbers[0], numbers[1]) } };
                    Frames(1);
                }
                Input.touches = new Touch[0];
                break;
            case "tilt" when numbers.Length == 1:
                Input.acceleration = new Vector3(numbers[0], 0);
                Frames(1);
                break;
            case "axis" when numbers.Length == 1:
                Input.horizontal = numbers[0];
                Frames(1);
                break;
            case "wait" when numbers.Length == 1:
                Frames(Seconds(numbers[0]));
                break;
            case "show":
                // Labels under buttons are left out, since each button's line already shows its
                // label in brackets.
                foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy && go.transform.parent?.GetComponent<Button>() == null))
                    Console.WriteLine($"  {go.name} ({go.transform.position.x:0.00}, {go.transform.position.y:0.00}){Shows(go)}");
                break;
            default:
                Console.WriteLine("commands: click NAME | touch X Y [SECONDS] | tilt X | axis X | wait SECONDS | show");
                break;
        }
    }

    /// <summary>
    /// Rounds to the nearest whole frame: 1 second is 50 frames.
    /// </summary>
    static int Seconds(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

    void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    // Presses the active button of that name or label, else taps the first active object of that name.
    static void Click(string name)
    {
        List<GameObject> live = Engine.objects.Where(go => go.activeInHierarchy).ToList();
        // A button matches by its object's name or by its label, the first Text on it or on its
        // active children.
        Button button = live.Select(go => go.GetComponent<Button>())
            .FirstOrDefault(b => b != null && (b.gameObject.name == name || b.GetComponentInChildren<Text>().text == name));
        // Also matching "(Clone)" lets "Ant" reach copies made by Instantiate; a button still wins
        // when both match.
        GameObject tapped = live.FirstOrDefault(go => go.name == name || go.name == name + "(Clone)");
        if (button != null)
            button.onClick.Invoke();
        else if (tapped != null)
            Engine.Send(tapped, "OnMouseDown");
        else
            Console.WriteLine("nothing to click: " + name);
    }

    static string Shows(GameObject go)
    {
        string shows = "";
        if (go.GetComponent<Text>() is Text text)
            shows += $" \"{text.text}\"";
        if (go.GetComponent<Button>() is Button button)
            shows += $" [{button.GetComponentInChildren<Text>().text}]";
        // An Image's sprite comes first; with no Image, or an Image without a sprite, the
        // SpriteRenderer's sprite is used.
        if ((go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite) is Sprite sprite)
            shows += " sprite " + sprite.name;
        if (go.GetComponent<Slider>() is Slider slider)
            shows += $" {slider.value:0.00} of {slider.maxValue}";
        if (go.GetComponent<AudioSource>() is AudioSource audio)
            shows += audio.isPlaying ? " music playing" : " music paused";
        return shows;
    }
}
