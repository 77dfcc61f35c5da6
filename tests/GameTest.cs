/*
 * Base for end-to-end game tests. It captures console output, starts a Session over the test
 * directory, drives it with text commands, and keeps the latest screen text for assertions. Its
 * helpers replay stored level solutions, jump to a level, and restart the session so tests can
 * check what persists.
 */
using System;
using System.IO;
using System.Linq;
using Game.Levels;
using Game.Solutions;
using Lanravex.Levels.Core;
using Player;
using Xunit;

namespace Tests
{
    public abstract class GameTest : HostTest
    {
        /// <summary>
        /// The console writer in place before the test is kept so Dispose can put it back.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();
        protected Session session;
        protected string screen;

        protected GameTest()
        {
            Console.SetOut(output);
            session = new Session(dir);
        }

        protected Scene Scene => session.Scene;
        protected int Coins => Scene.progress.GetCoins();
        protected string Menu => Scene.menus.currentMenu.GetType().Name;

        protected void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                screen = session.Execute(command);
            }
        }

        /// <summary>
        /// Said returns the captured output and then clears it, so each call sees only what was
        /// written since the call before.
        /// </summary>
        protected string Said()
        {
            var said = output.ToString();
            output.GetStringBuilder().Clear();
            return said;
        }

        /// <summary>
        /// levelNo is one-based, while the pack's level list is zero-based. Every move first
        /// asserts that the game menu is still showing, so a level that ends early fails the test.
        /// </summary>
        protected void Solve(int levelNo, int moves = 99)
        {
            foreach (var move in SolutionFactory.Create(LevelPack.Load(1).levels[levelNo - 1].metadata.solutionString).moves.Take(moves))
            {
                Assert.Equal("GameMenu", Menu);
                Do($"swipe {move.x} {move.z} {move.direction.name}");
            }
        }

        protected void GoTo(int levelNo)
        {
            Do("click Play");
            // Skipping the level before levelNo lets the main menu open levelNo.
            Scene.progress.SkipLevel(LevelId.Of(1, levelNo - 1));
            Do("click MainMenu", "click Level" + levelNo);
            Assert.Contains("Level " + levelNo, screen);
        }

        protected void Reload()
        {
            session.Execute("quit");
            // Statics are reset so the new session sees only what was saved to disk.
            ResetStatics();
            session = new Session(dir);
        }

        public override void Dispose()
        {
            // The session quits before the console is restored, so anything written during
            // shutdown is still captured.
            session.Execute("quit");
            Console.SetOut(console);
            base.Dispose();
        }
    }
}
