using System;
using System.Collections.Generic;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Starts the game. Arguments: [--data DIR] [--assets DIR] [--seed N], then either UI_Manager
    /// button calls such as "PlayClick playWithAI onPlayerNo:2 onSelectColor:0", or "webview URL",
    /// or "dice [TAPS]".
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var rest = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data") Application.persistentDataPath = args[++i];
                else if (args[i] == "--assets") Application.streamingAssetsPath = args[++i];
                else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
                else rest.Add(args[i]);
            }
            var game = new Game(Console.Out);
            if (rest.Count > 1 && rest[0] == "webview") game.WebView(rest[1]);
            else if (rest.Count > 0 && rest[0] == "dice") game.Die(rest.Count > 1 ? int.Parse(rest[1]) : 1);
            else game.Play(rest);
            return 0;
        }
    }
}
