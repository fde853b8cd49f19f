/*
 * Gives each test a fresh game: temporary data and streaming-assets folders, a random seed of 7,
 * and output captured in a writer. It then opens scene 0 and runs one frame. Application paths are
 * static here, so parallel runs are disabled to keep tests from overwriting each other's paths.
 */
using System;
using System.IO;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test starts the game on scene 0, as the start does, with its own data folder.</summary>
    public abstract class SceneTest
    {
        protected readonly StringWriter output = new StringWriter();
        protected readonly string data = Directory.CreateTempSubdirectory().FullName;
        protected readonly Game game;

        protected SceneTest()
        {
            Application.persistentDataPath = data;
            Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
            Application.hasQuit = false;
            // A fixed seed makes the rolls repeat, so whole-game tests follow the same course on
            // every run.
            UnityEngine.Random.InitState(7);
            game = new Game(output);
            game.Open(0);
            game.Run(1);
        }

        protected static UI_Manager ui => Scenes.ui;

        protected void RunUntil(Func<bool> done)
        {
            // RunUntil stops after 200000 frames and then asserts, so a condition that never comes
            // true fails the test instead of hanging it.
            for (int i = 0; i < 200000 && !done(); i++) game.Run(1);
            Assert.True(done());
        }

        protected void Click(params string[] calls)
        {
            foreach (string call in calls) game.Click(call);
        }
    }
}
