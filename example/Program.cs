// The start: does the engine's part and no more. It registers the scenes and Resources objects, loads
// Splash, steps frames and reads typed commands, one a line, printing what the game logs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Start();
        Console.WriteLine("-- scene " + Scenes.Names[Application.loadedLevel]);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Command(line);
    }

    public static void Start()
    {
        SceneManager.LoadScene("Splash");
        EngineHost.Run(0.1f);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int scene = Application.loadedLevel;
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "": break;
                case "click":
                    Lookup(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    EngineHost.Run(0.1f);
                    break;
                case "trigger":
                    Lookup(words[1]).SendMessage("OnTriggerEnter2D", Lookup(words[2]).GetComponent<Collider2D>());
                    EngineHost.Run(0.1f);
                    break;
                case "collide":
                    Collision2D collision = new Collision2D { collider = Lookup(words[2]).GetComponent<Collider2D>() };
                    Lookup(words[1]).SendMessage(words.Length > 3 && words[3] == "exit" ? "OnCollisionExit2D" : "OnCollisionEnter2D", collision);
                    EngineHost.Run(0.1f);
                    break;
                case "wait":
                    EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(Lookup(words[1]));
                    break;
                case "prefs":
                    foreach (var pref in EngineHost.Prefs)
                        Console.WriteLine(pref.Key + " = " + pref.Value);
                    break;
                default:
                    Console.WriteLine("Unknown command '" + words[0] + "': click, trigger, collide, wait, show, prefs, quit");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("Error: " + e.Message);
        }
        if (Application.loadedLevel != scene)
            Console.WriteLine("-- scene " + Scenes.Names[Application.loadedLevel]);
    }

    // An object of the scene by its name, else the first one with that tag (a spawned player or ball).
    public static GameObject Lookup(string name)
    {
        return EngineHost.Find(name) ?? GameObject.FindGameObjectWithTag(name) ?? throw new ArgumentException("No object '" + name + "'");
    }

    static void Show(GameObject go)
    {
        Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + ", tag " + go.tag + ", layer " + go.layer + ", at " + go.transform.position);
        foreach (Transform child in go.GetComponentsInChildren<Transform>().Where(part => part.parent == go.transform))
            Console.WriteLine("  child " + child.name + (child.gameObject.activeSelf ? " active" : " inactive"));
        if (go.GetComponent<Text>() != null)
            Console.WriteLine("  text: " + go.GetComponent<Text>().text);
        if (go.GetComponent<Image>() != null)
            Console.WriteLine("  image: " + go.GetComponent<Image>().sprite + ", colour " + go.GetComponent<Image>().color);
        if (go.GetComponent<SpriteRenderer>() != null)
            Console.WriteLine("  sprite: " + go.GetComponent<SpriteRenderer>().sprite);
        if (go.GetComponent<Button>() != null)
            Console.WriteLine("  interactable: " + go.GetComponent<Button>().interactable);
        if (go.GetComponent<RectTransform>() != null)
            Console.WriteLine("  anchored at " + go.GetComponent<RectTransform>().anchoredPosition);
        if (go.GetComponent<Camera>() != null)
            Console.WriteLine("  size: " + go.GetComponent<Camera>().orthographicSize);
        if (go.GetComponent<Rigidbody2D>() != null)
            Console.WriteLine("  velocity: " + go.GetComponent<Rigidbody2D>().velocity);
    }
}
