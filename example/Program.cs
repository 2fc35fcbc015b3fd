// The host's part: runs the game from the menu, one typed command a line, and prints the screen
// after each (the renderer's plain stand-in). Debug.Log goes to standard error.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine(Screen());
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line) ?? Screen());
    }

    // Runs one command; returns what was wrong with it, or null.
    public static string Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "click" when (w.Length == 3 || w.Length == 4 && w[3] is "0" or "1" or "2") && Number(w[1], out var x) && Number(w[2], out var y):
                Engine.Click(x, y, w.Length == 4 ? w[3][0] - '0' : 0);
                return null;
            case "wait" when w.Length == 2 && Number(w[1], out var seconds):
                Engine.Wait(seconds);
                return null;
            case "press" when w.Length == 2:
                return Engine.Press(w[1]) ? null : "No button here calls " + w[1] + ".";
        }
        return "Commands: click X Y [B], wait S, press NAME";
    }

    static bool Number(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);

    public static string Screen() => string.Join("\n", Engine.Live.Select(g => g.name + " " + g.transform.position
        + (g.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "")
        + (g.transform is RectTransform r ? " width " + r.rect.width.ToString("0.#", CultureInfo.InvariantCulture) : "")));
}
