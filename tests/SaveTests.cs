/*
 * Runs the full game with trial mode off and drives it with the virtual pad, checking both the
 * save file the debrief writes and what loading restores. Both tests share one save path, so the
 * second one deletes the file first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BloodBath.Tests.GameRun;

namespace BloodBath.Tests
{
    /// <summary>Saving and loading are for the full game only: each test turns trial mode off and back on.</summary>
    public class SaveTests
    {
        /// <summary>
        /// Storage containers live under the local application data folder, which GameRun redirects
        /// to DataHome, so this is the file the game writes.
        /// </summary>
        static readonly string saveFile = Path.Combine(DataHome, "SavedGames", "Claustrophobia", "data.sav");

        /// <summary>From gameplay through the pause menu to the main menu, then Continue Game, Load Game.</summary>
        static IEnumerable<int> LoadFromTheMainMenu(Game1 game)
        {
            foreach (int wait in Tap(Buttons.Back)) yield return wait;
            foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
            foreach (int wait in Tap(Buttons.A)) yield return wait;
            Assert.Equal("Menu", game.Player().gameState);
            foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
            // The first A picks Continue Game and the second picks Load Game.
            foreach (int wait in Tap(Buttons.A)) yield return wait;
            foreach (int wait in Tap(Buttons.A)) yield return wait;
            Assert.Equal("Gameplay", game.Player().gameState);
        }

        [Fact]
        public void J15_DebriefSavesTheLevelAsXmlAndLoadingReadsItBack()
        {
            PlayFullGame(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                // Skips the level's kills.
                player.killCount = player.killCountTarget;
                // Two frames let the game's own update notice the kill target and switch to the
                // debrief.
                yield return 2;
                Assert.Equal("Debrief", player.gameState);
                foreach (int wait in Tap(Buttons.Y)) yield return wait;
                // The file holds level 2 after finishing level 1, so the debrief saves the next
                // level.
                Assert.Contains("<level>2</level>", File.ReadAllText(saveFile));

                // Another level in memory, so that only the file can bring level 2 back.
                game.Get<SaveData>("saveData").level = 7;
                foreach (int wait in LoadFromTheMainMenu(game)) yield return wait;
                Assert.Equal(2, game.Get<SaveData>("saveData").level);
            }
        }

        [Fact]
        public void LoadingWithoutASaveSaysSoAndStartsANewGame()
        {
            // Tests in one process share DataHome and run one after another, so a save left by the
            // other test must go.
            if (File.Exists(saveFile))
                File.Delete(saveFile);
            Assert.Contains("No saved game exists", PlayAndRead(() => PlayFullGame(Script)));

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                foreach (int wait in LoadFromTheMainMenu(game)) yield return wait;
                // With no file, loading falls back to a new game: level 1 and full health.
                Assert.Equal(1, game.Get<SaveData>("saveData").level);
                Assert.Equal(100, game.Player().health);
            }
        }
    }
}
