using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BloodBath.Tests.VirtualGamePad;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BloodBath.Tests
{
    /// <summary>
    /// Runs the real game, one at a time: a new Game1 as Program.Main makes it, with the pad
    /// stand-in plugged in on its first update and the test's script driving it frame by frame.
    /// A script yields the number of frames to wait before its next step.
    /// </summary>
    public static class GameRun
    {
        /// <summary>The local application data folder of the test run, so that saved games stay out of the user's own.</summary>
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "bloodbath-tests-" + Environment.ProcessId);

        /// <summary>
        /// MonoGame keeps to the thread of its first game, so every game runs on this one thread,
        /// where a game stuck inside one frame fails its test instead of holding up the whole run.
        /// </summary>
        static readonly BlockingCollection<Action> games = new BlockingCollection<Action>();
        static bool stuck;

        static GameRun()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            new Thread(() =>
            {
                foreach (Action run in games.GetConsumingEnumerable())
                    run();
            }) { IsBackground = true }.Start();
        }

        class Script : GameComponent
        {
            readonly IEnumerator<int> steps;
            int wait = 5;
            int frames;
            public Exception Failure;

            public Script(Game1 game, Func<Game1, IEnumerable<int>> script) : base(game)
            {
                steps = script(game).GetEnumerator();
            }

            public override void Update(GameTime gameTime)
            {
                try
                {
                    if (frames++ == 0)
                        VirtualGamePad.Attach();
                    if (frames > 20000)
                        throw new TimeoutException("the script ran past 20000 frames");
                    if (--wait > 0)
                        return;
                    if (steps.MoveNext())
                        wait = steps.Current;
                    else
                        Game.Exit();
                }
                catch (Exception e)
                {
                    Failure = e;
                    Game.Exit();
                }
            }
        }

        /// <summary>
        /// Finished games are kept, not disposed and not collected: disposing one closes the audio
        /// the next game needs, and their graphics resources must not be finalized off the game's
        /// thread.
        /// </summary>
        static readonly List<Game1> finished = new List<Game1>();

        public static Game1 Play(Func<Game1, IEnumerable<int>> script)
        {
            Game1 game = null;
            Script runner = null;
            Exception crash = null;
            if (stuck)
                throw new TimeoutException("an earlier game is stuck inside a frame");
            ManualResetEventSlim done = new ManualResetEventSlim();
            games.Add(() =>
            {
                try
                {
                    game = new Game1();
                    finished.Add(game);
                    game.IsFixedTimeStep = false;
                    runner = new Script(game, script);
                    game.Components.Add(runner);
                    game.Run();
                }
                catch (Exception e)
                {
                    crash = e;
                }
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromMinutes(2)))
            {
                stuck = true;
                throw new TimeoutException("the game stopped advancing frames");
            }
            if (crash != null)
                throw new Exception("the game failed", crash);
            if (runner.Failure != null)
                throw new Exception("the script failed", runner.Failure);
            return game;
        }

        /// <summary>Plays with trial mode off, as a test of the full game, and turns it back on.</summary>
        public static void PlayFullGame(Func<Game1, IEnumerable<int>> script)
        {
            Guide.IsTrialMode = false;
            try
            {
                Play(script);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        /// <summary>Runs the game and returns what the Guide stand-in wrote to the console.</summary>
        public static string PlayAndRead(Action play)
        {
            TextWriter console = Console.Out;
            StringWriter written = new StringWriter();
            Console.SetOut(written);
            try
            {
                play();
            }
            finally
            {
                Console.SetOut(console);
            }
            return written.ToString();
        }

        /// <summary>Presses a button for three frames, then lets it go for three.</summary>
        public static IEnumerable<int> Tap(Buttons button)
        {
            Press(button);
            yield return 3;
            Release(button);
            yield return 3;
        }

        /// <summary>From the title screen to the main menu with Start.</summary>
        public static IEnumerable<int> ToMainMenu(Game1 game)
        {
            yield return 25;
            foreach (int wait in Tap(Buttons.Start)) yield return wait;
            Assert.Equal("Menu", game.Player().gameState);
        }

        /// <summary>From the title screen through "START NEW GAME" into level gameplay.</summary>
        public static IEnumerable<int> StartNewGame(Game1 game)
        {
            foreach (int wait in ToMainMenu(game)) yield return wait;
            foreach (int wait in Tap(Buttons.A)) yield return wait;
            Assert.Equal("Gameplay", game.Player().gameState);
        }

        public static T Get<T>(this Game1 game, string field)
        {
            return (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        }

        public static Player Player(this Game1 game)
        {
            return game.Get<Player>("player");
        }
    }
}
