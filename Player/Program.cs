// The host example: it plays Unity's part. It builds each scene (Scenes.cs), runs frames, and turns
// the commands typed on standard input into taps, drags and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Plays the channel named by the first argument, or HUAWEI when none is given, then runs one
    /// command per input line until input ends or Engine.quit is set.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "HUAWEI");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    /// <summary>
    /// Engine.Reset clears the scene table, so Register has to come after it; Enum.Parse throws on
    /// a name that is not a channel.
    /// </summary>
    public static void Start(string channel)
    {
        Engine.Reset();
        Scenes.Register(Enum.Parse<Constant.QuDaoType>(channel));
        Engine.Load("Intro");
    }

    /// <summary>
    /// Commands are "wait seconds", "key KeyCode", "click path", "drag path x y" and "tree [path]";
    /// a blank line or one starting with # does nothing.
    /// </summary>
    public static void Do(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // Only wait and key take a second word that is not an object path, so any other command
        // naming a missing or inactive object is refused here.
        if (words.Length > 1 && words[0] != "wait" && words[0] != "key" && target == null)
            Console.WriteLine($"no active object {words[1]}");
        else if (words[0] == "wait")
            Engine.Run(double.Parse(words[1]));
        else if (words[0] == "key")
            Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
        else if (words[0] == "click")
            Click(target);
        else if (words[0] == "drag")
            Drag(target, new Vector2(float.Parse(words[2]), float.Parse(words[3])));
        else if (words[0] == "tree")
            foreach (var root in target != null ? new[] { target } : Engine.Roots)
                Tree(root, 0);
        else
            Console.WriteLine($"unknown command {words[0]}");
    }

    /// <summary>
    /// Pre-order walk over an object and each active child's subtree in child order, which is draw
    /// order, so later entries lie on top.
    /// </summary>
    static IEnumerable<GameObject> Drawn(GameObject g) =>
        new[] { g }.Concat(Engine.Children(g).Where(c => c.activeSelf).SelectMany(Drawn));

    // The topmost Button under the pointer gets the tap: the last one drawn whose Image shows.
    static void Click(GameObject target)
    {
        // An object with no Image also counts, because ?.enabled gives null. Example: with the
        // MusicOnOff mark shown, clicking Music yields [Music, MusicOnOff] and the mark wins; with
        // the mark hidden, Music wins.
        var hit = Drawn(target).LastOrDefault(o => o.GetComponent<Button>() != null && o.GetComponent<Image>()?.enabled != false);
        var button = hit?.GetComponent<Button>();
        // A topmost button that is not interactable still takes the tap and fires nothing; the tap
        // never falls through to buttons below.
        if (button != null && button.interactable)
            button.onClick.Invoke();
        // One frame runs after every tap, hit or not, so a Destroy or scene load asked for by a
        // listener takes effect.
        Engine.Frame();
    }

    static void Drag(GameObject target, Vector2 to)
    {
        var from = target.transform.position;
        // Turns the centre-origin world position into screen pixels; the target point is taken as
        // screen pixels already.
        var pointer = new PointerEventData { position = new Vector2(from.x + Screen.width / 2f, from.y + Screen.height / 2f) };
        var start = pointer.position;
        target.GetComponent<IBeginDragHandler>()?.OnBeginDrag(pointer);
        // The overloaded != turns false once the target is destroyed at a frame's end, which ends
        // the drag without OnEndDrag.
        for (int step = 1; step <= 5 && target != null; step++)
        {
            // step/5 runs 0.2, 0.4 to 1.0, so the last OnDrag lands exactly on the target point.
            pointer.position = Vector3.Lerp(start, to, step / 5f);
            target.GetComponent<IDragHandler>()?.OnDrag(pointer);
            Engine.Frame();
        }
        if (target != null)
            target.GetComponent<IEndDragHandler>()?.OnEndDrag(pointer);
        Engine.Frame();
    }

    static void Tree(GameObject g, int depth)
    {
        var p = g.transform.position;
        // Math.Round rounds halves to even, so a position of 2.5 prints as 2.
        var line = $"{new string(' ', depth * 2)}{g.name} ({Math.Round(p.x)}, {Math.Round(p.y)})";
        var image = g.GetComponent<Image>();
        if (image != null && image.enabled && !string.IsNullOrEmpty(image.sprite?.name))
            line += " " + image.sprite.name;
        if (g.GetComponent<Button>()?.interactable == false)
            line += " off";
        Console.WriteLine(line);
        foreach (var child in Engine.Children(g).Where(c => c.activeSelf))
            Tree(child, depth + 1);
    }
}
