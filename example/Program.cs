// The start: plays the engine's part. It builds the level in code, then runs a frame of 0.02 s for each
// line of standard input, holding the KeyCodes that the line names; a leading number repeats the line,
// and the word Respawn clicks the respawn button. It ends at the end of input or when the game quits.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        PlayerCon_V2 player = Level.Build();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Button respawn = GameObject.Find("Respawn")?.GetComponent<Button>();
        bool quit = false;
        Application.quitting += () => quit = true;
        int frame = 0;
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int repeat = words.Length > 0 && int.TryParse(words[0], out int n) ? n : 1;
            var keys = new List<KeyCode>();
            foreach (string word in words)
            {
                if (word == "Respawn") respawn.onClick.Invoke();
                else if (!int.TryParse(word, out _)) keys.Add(Enum.Parse<KeyCode>(word));
            }
            Input.Hold(keys.ToArray());
            for (int i = 0; i < repeat && !quit; i++)
            {
                Engine.Frame(0.02f);
                frame++;
                Thread.Sleep(20);
            }
            Console.WriteLine($"frame {frame} pos {player.transform.position} vel {body.velocity} health {player.health}");
        }
    }
}
