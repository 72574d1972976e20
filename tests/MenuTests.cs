/*
 * Drives the game with scripted virtual-pad input and checks the menu state that results. Each
 * test passes a local iterator to Play or PlayFullGame. The iterator presses or releases buttons,
 * yields a wait count to the runner, and is resumed afterwards to assert on the player's
 * gameState, currentMenu and currentItem. Helpers such as ToMainMenu and Tap return wait sequences
 * of their own, which the scripts forward one value at a time so the runner sees one flat stream.
 * Tests that expect a message wrap the run in PlayAndRead and search the string it returns.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static BloodBath.Tests.GameRun;
using static BloodBath.Tests.VirtualGamePad;

namespace BloodBath.Tests
{
    /// <summary>
    /// Menus are identified by number, with 1 being the menu that ToMainMenu reaches, and items on
    /// a menu count from 1.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void J1_StartTakesControlOnlyAfterTwentyFrames()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                // The game must ignore this first press because it falls before the twenty-wait
                // mark, so the state is still StartMenu at the assertion eight waits later.
                Press(Buttons.Start);
                yield return 5;
                Release(Buttons.Start);
                yield return 3;
                Assert.Equal("StartMenu", game.Player().gameState);
                yield return 20;
                // A press that comes after the early window hands control to the pad that pressed
                // it, which is player one here.
                Press(Buttons.Start);
                yield return 3;
                Release(Buttons.Start);
                yield return 3;
                Assert.Equal("Menu", game.Player().gameState);
                Assert.Equal(PlayerIndex.One, game.Get<PlayerIndex>("controllingPlayer"));
            }
        }

        [Fact]
        public void J2_CursorWrapsOverFiveItemsInTrial_AOpensAndBBacksOut()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                Player player = game.Player();
                foreach (int wait in ToMainMenu(game)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadUp)) yield return wait;
                // Moving up from item 1 wraps to the last item, so 5 shows that this mode has five
                // main-menu items.
                Assert.Equal(5, player.currentItem);
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                Assert.Equal(1, player.currentItem);
                // A negative stick Y moves down, the same as DPadDown, so the cursor goes from 1
                // to 2.
                LeftStick(new Vector2(0, -1));
                yield return 3;
                LeftStick(Vector2.Zero);
                yield return 3;
                Assert.Equal(2, player.currentItem);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // Pressing A on item 2 opens menu 2 with its cursor reset to item 1.
                Assert.Equal((2, 1), (player.currentMenu, player.currentItem));
                foreach (int wait in Tap(Buttons.B)) yield return wait;
                // Backing out with B restores the item that opened the submenu, so the cursor
                // returns to 2 and not to 1.
                Assert.Equal((1, 2), (player.currentMenu, player.currentItem));
            }
        }

        [Fact]
        public void MainMenuWrapsOverFourItemsInTheFullGame()
        {
            // PlayFullGame runs without the trial, and the same wrap from 1 lands on 4, which
            // shows that one item is dropped.
            PlayFullGame(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in ToMainMenu(game)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadUp)) yield return wait;
                Assert.Equal(4, game.Player().currentItem);
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                Assert.Equal(1, game.Player().currentItem);
            }
        }

        [Fact]
        public void J4_LoadingInTrialShowsTheLimitationAndStaysInTheMenu()
        {
            string written = PlayAndRead(() => Play(Script));
            Assert.Contains("Trial Limitation", written);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in ToMainMenu(game)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // The second A acts on item 1 of menu 2. In trial mode it only writes the
                // limitation text, so the cursor stays at (2, 1).
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.Equal("Menu", game.Player().gameState);
                Assert.Equal((2, 1), (game.Player().currentMenu, game.Player().currentItem));
            }
        }

        [Fact]
        public void J5_MusicToggleStopsAndStartsTheMenuSong()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                Player player = game.Player();
                foreach (int wait in ToMainMenu(game)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                // Item 3 on the main menu opens menu 4.
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.Equal((4, 1), (player.currentMenu, player.currentItem));
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.False(player.musicOn);
                // The musicOn flag and the MediaPlayer state are checked together so that the
                // toggle cannot change one without the other.
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.True(player.musicOn);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // Item 2 of menu 4 leads back to the main menu with item 3, its entry, still
                // selected.
                Assert.Equal((1, 3), (player.currentMenu, player.currentItem));
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // Reopening menu 4 and pressing B ends on (1, 3) as well, so leaving with B and
                // leaving through item 2 give the same result.
                foreach (int wait in Tap(Buttons.B)) yield return wait;
                Assert.Equal((1, 3), (player.currentMenu, player.currentItem));
            }
        }

        [Fact]
        public void J6_DashboardReturnsOrQuits()
        {
            // The flag is set only by the last line of the script. It stays false if the runner
            // stops resuming the script once the game exits.
            bool ranOn = false;
            Play(Script);
            Assert.False(ranOn);

            IEnumerable<int> Script(Game1 game)
            {
                Player player = game.Player();
                foreach (int wait in ToMainMenu(game)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadUp)) yield return wait;
                // Two presses up from item 1 go 1 to 5 to 4, which reaches item 4 of the trial
                // main menu.
                foreach (int wait in Tap(Buttons.DPadUp)) yield return wait;
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.Equal((5, 1), (player.currentMenu, player.currentItem));
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // Item 1 of menu 5 returns to the main menu on item 4.
                Assert.Equal((1, 4), (player.currentMenu, player.currentItem));
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                // Item 2 of menu 5 is the choice that exits the game.
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // The game exits by itself; the script never gets this far.
                yield return 60;
                ranOn = true;
            }
        }

        [Fact]
        public void J7_BuyingWithoutALiveProfileShowsAMessageAndStaysInTrial()
        {
            string written = PlayAndRead(() => Play(Script));
            Assert.Contains("Live Profile Required", written);
            // The failed purchase must leave the game in trial mode.
            Assert.True(Guide.IsTrialMode);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in ToMainMenu(game)) yield return wait;
                // A single press up from 1 wraps to item 5.
                foreach (int wait in Tap(Buttons.DPadUp)) yield return wait;
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.Equal("Menu", game.Player().gameState);
                Assert.Equal((1, 5), (game.Player().currentMenu, game.Player().currentItem));
            }
        }
    }
}
