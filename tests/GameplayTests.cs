/*
 * Drives the real game through level play with the virtual pad. Each test hands Play a local
 * iterator that yields frame counts; between yields the game keeps updating, so a value the script
 * writes is seen on the game's next update. Scripts reach the game's private lists and its player
 * through Get and Player, and edit them to skip slow parts such as kills, long countdowns and
 * walks across the arena. An assert that fails inside a script throws into Script.Update, which
 * stores it as Failure, so Play then fails the test. Every script begins with StartNewGame, so
 * each starts in gameplay on level 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BloodBath.Tests.GameRun;
using static BloodBath.Tests.VirtualGamePad;

namespace BloodBath.Tests
{
    public class GameplayTests
    {
        [Fact]
        public void J3_NewGameStartsLevelOneWithAFullPistol()
        {
            // Play blocks until the script has run out, which makes Script call Game.Exit, or
            // until the game or script fails.
            Play(Script);

            // Yielding N resumes the script N updates later: Script sets its wait to N and counts
            // it down once per update. For example, yield return 2 lets the game run two updates
            // before the next line runs.
            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                Assert.Equal(1, game.Get<SaveData>("saveData").level);
                // (500, 500) is the starting position that later tests build on, such as the enemy
                // placed 60 units to the right in J9.
                Assert.Equal(new Vector2(500, 500), player.position);
                Assert.Equal(1, player.currentWeapon);
                // Comparing tuples checks the clip and its size in one assertion and shows both
                // values when it fails.
                Assert.Equal((20, 20), (player.currentWeaponAmmo, player.currentWeaponMaxAmmo));
                Assert.Equal(100, player.health);
            }
        }

        [Fact]
        public void J8_PlayerMovesWithinTheArenaAimsFiresAndReloads()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<Bullet> bullets = game.Get<List<Bullet>>("myBulletList");

                // Full right on the left stick for 60 frames must carry the player more than 50
                // units from the start at X 500.
                LeftStick(new Vector2(1, 0));
                yield return 60;
                Assert.True(player.position.X > 550);
                // The test expects the legs to face right (angle near zero) after moving right.
                Assert.InRange(player.rotationBottom, -0.1f, 0.1f);
                LeftStick(new Vector2(-1, 0));
                // The 1200 frames are meant to leave the player pressed against the left edge,
                // whatever speed it has reached.
                yield return 1200;
                // The arena's edge is held before the frame's step, so one step may lie past it.
                Assert.InRange(player.position.X, -450 - player.maxSpeed - player.acceleration, -450);
                LeftStick(Vector2.Zero);

                RightStick(new Vector2(0, 1));
                yield return 60;
                // Right stick up reads as Y up in the game, which the test expects to aim at -π/2,
                // the angle of a direction toward smaller screen Y.
                Assert.InRange(player.rotationTop, -MathHelper.PiOver2 - 0.1f, -MathHelper.PiOver2 + 0.1f);
                RightTrigger(true);
                yield return 3;
                // Three frames with the trigger pulled must fire exactly one pistol round.
                Assert.Equal(19, player.currentWeaponAmmo);
                Assert.Contains(bullets, bullet => bullet.type == 1);
                // Skips eighteen shots of the pistol's 41-frame rate: one round is left.
                player.currentWeaponAmmo = 1;
                // With the 41-frame rate and the shot on the first trigger frame, the next shot is
                // due at about frame 41; this check at frame 33 must still see the last round.
                yield return 30;
                Assert.Equal(1, player.currentWeaponAmmo);
                yield return 15;
                // The check at frame 48 comes after that next shot, so the clip is empty and an
                // empty clip must start a reload.
                Assert.Equal(0, player.currentWeaponAmmo);
                Assert.True(player.isReloading);
                RightTrigger(false);
                yield return 120;
                // The trigger is released and 120 frames later the clip must be full again at 20.
                Assert.Equal(20, player.currentWeaponAmmo);
                Assert.False(player.isReloading);
            }
        }

        [Fact]
        public void J9_EnemiesSpawnAtTheEdgeHurtThePlayerAndDieFromShots()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<Enemy> enemies = game.Get<List<Enemy>>("myEnemyList");
                // Empties the arena, so that the next enemy is seen on the frame it spawns.
                enemies.Clear();
                // Polls one frame at a time, so the loop ends on the frame of the first spawn.
                while (enemies.Count == 0)
                    yield return 1;
                // The trial's first level sends its first wave in from the top edge.
                Enemy enemy = enemies[0];
                // The Y check is against the float -500, matching the top edge the test expects.
                Assert.Equal((1, -500f), (enemy.type, enemy.position.Y));

                // Brings it next to the player instead of waiting for its walk across the arena.
                enemy.position = new Vector2(560, 500);
                enemy.AI = 10;
                // Sixty frames beside the player must cost it some health.
                yield return 60;
                Assert.True(player.health < 100);

                // Aims right, toward the enemy 60 units to the right, and fires for 20 frames.
                RightStick(new Vector2(1, 0));
                RightTrigger(true);
                yield return 20;
                RightTrigger(false);
                Assert.False(enemy.isAlive);
                Assert.Equal(1, player.killCount);
                // The test expects 125 experience points for this one kill of a type 1 enemy.
                Assert.Equal(125, player.experiencePoints);
                Assert.NotEmpty(game.Get<List<Blood>>("myBloodList"));
                // Exactly one weapon must be on the ground after the kill.
                Assert.Single(game.Get<List<Weapon>>("myWeaponList"));

                // An explosion hurts an enemy standing at its centre.
                Enemy nearBlast = new Enemy { type = 5, position = player.position + new Vector2(0, 300) };
                nearBlast.setEnemyAttributes();
                // With no speed, the enemy stays at the centre of the blast instead of moving out
                // of it.
                nearBlast.speed = 0;
                enemies.Add(nearBlast);
                game.createExplosion(nearBlast.position, 1f, 1);
                yield return 30;
                // Thirty frames after the blast, the enemy's health must be below 50.
                Assert.True(nearBlast.health < 50);
            }
        }

        [Fact]
        public void J10_WeaponBoxAndEveryBonusApplyTheirEffect()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<Bonus> drops = game.Get<List<Bonus>>("myBonusList");
                List<ActiveBonus> active = game.Get<List<ActiveBonus>>("myCurrentBonusList");

                // A weapon placed on the player is picked up within two frames; the test expects
                // type 3 to come with a clip of 2.
                game.Get<List<Weapon>>("myWeaponList").Add(new Weapon { type = 3, position = player.position });
                yield return 2;
                Assert.Equal(3, player.currentWeapon);
                Assert.Equal((2, 2), (player.currentWeaponAmmo, player.currentWeaponMaxAmmo));

                player.health = 50;
                int experience = player.experiencePoints;
                // Drops each bonus type from 1 to 12 on the player in turn and requires each one
                // to be taken within two frames.
                for (int type = 1; type <= 12; type++)
                {
                    drops.Add(new Bonus { type = type, position = player.position });
                    yield return 2;
                    Assert.Empty(drops);
                    if (type == 3)
                        Assert.Equal(7, game.Get<List<Bullet>>("myBulletList").Count(bullet => bullet.type == 7));
                }
                Assert.Contains(active, bonus => bonus.type == 1);
                Assert.InRange(player.currentWeapon, 1, 8);
                Assert.Equal(player.currentWeaponMaxAmmo, player.currentWeaponAmmo);
                // From health 50, all twelve bonuses together must heal 20 and give 1500
                // experience points.
                Assert.Equal(70, player.health);
                Assert.Equal(experience + 1500, player.experiencePoints);
                Assert.Equal(3.0f, player.maxSpeed);
                Assert.True(player.fireBulletsActive && player.freezeEverythingActive && player.reflexBoostActive
                    && player.increasePlayerSpeedActive && player.weaponPowerUpActive && player.shieldActive);
                string[] hud = active.Where(bonus => bonus.type != 1).Select(bonus => bonus.text).ToArray();
                // Assert.Equal compares the arrays in order, so the timed bonuses must be listed
                // in the order they were picked up (types 2 to 12 that have a timer).
                Assert.Equal(new[] { "FIRE BULLETS", "FREEZE", "REFLEX", "SPEED", "POWER UP", "SHIELD" }, hud);
            }
        }

        [Fact]
        public void TimedBonusExpiresAndTheSpeedBoostIsTakenBack()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<ActiveBonus> active = game.Get<List<ActiveBonus>>("myCurrentBonusList");
                game.Get<List<Bonus>>("myBonusList").Add(new Bonus { type = 9, position = player.position });
                yield return 2;
                // Bonus type 9 raises maxSpeed from 2.0 to 3.0.
                Assert.Equal(3.0f, player.maxSpeed);
                // Skips the countdown's first 99 ticks of 11 frames each.
                active.Single().timerRemaining = 1;
                // Twelve frames are more than one 11-frame tick, so the last tick ends the
                // countdown.
                yield return 12;
                // An expired bonus stays in the list, marked inactive, before it is removed.
                Assert.False(active.Single().isActive);
                yield return 60;
                // Sixty frames later it must be gone, and the speed bonus taken back to 2.0.
                Assert.Empty(active);
                Assert.False(player.increasePlayerSpeedActive);
                Assert.Equal(2.0f, player.maxSpeed);
            }
        }

        [Fact]
        public void ReloadTakesItsThresholdTimesReloadSteps()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                player.currentWeaponAmmo = 0;
                int frames = 0;
                // Counts one per frame until the clip refills; the 500 cap ends the loop if it
                // never does.
                while (player.currentWeaponAmmo == 0 && frames < 500)
                {
                    frames++;
                    yield return 1;
                }
                // Each of reload + 1 steps waits for the pistol's reload timer to pass its threshold.
                Assert.Equal((player.pistolReloadThreshold + 1) * (player.reload + 1), frames);
                Assert.Equal(20, player.currentWeaponAmmo);
            }
        }

        [Fact]
        public void AmmoWithinFiresOnAnEmptyClipForHealthUntilTen()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<Bullet> bullets = game.Get<List<Bullet>>("myBulletList");
                // With ammoWithin on and an empty clip, shots are paid for in health.
                player.ammoWithin = true;
                player.currentWeaponAmmo = 0;
                player.health = 50;
                RightStick(new Vector2(0, 1));
                RightTrigger(true);
                // The first shot comes once the fire timer, reset with the level, passes the pistol's threshold.
                yield return player.pistolThreshold + 3;
                // One shot must cost 2 health, from 50 to 48, and still fire a pistol bullet.
                Assert.Equal(48, player.health);
                Assert.Contains(bullets, bullet => bullet.type == 1);
                player.health = 10;
                // At 10 health, 45 frames of pulled trigger (more than one 41-frame interval) must
                // fire nothing.
                yield return 45;
                RightTrigger(false);
                Assert.Equal(10, player.health);
                Assert.Equal(0, player.currentWeaponAmmo);
            }
        }

        [Fact]
        public void J11_ExperienceOpensThePerksMenuAndAChosenPerkLeavesTheCatalogue()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<Perk> catalogue = game.Get<List<Perk>>("myAvailablePerksList");
                List<Perk> offered = game.Get<List<Perk>>("myPerkShortList");
                // Skips the kills that would earn the first 10000 points.
                player.experiencePoints = 10000;
                yield return 2;
                Assert.True(player.perksMenuOpen);
                // The menu offers between one and five distinct perks.
                Assert.InRange(offered.Distinct().Count(), 1, 5);
                int first = player.perkMenuNumber;
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                // DPadDown must move the selection, unless only one distinct perk is on offer.
                Assert.True(player.perkMenuNumber != first || offered.Distinct().Count() == 1);
                // The chosen perk is the offered one whose slot matches the player's current
                // selection.
                Perk chosen = offered.First(perk => perk.menuNumber == player.perkMenuNumber);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.False(player.perksMenuOpen);
                // Perks numbered below 39 must leave the catalogue once chosen; those numbered 39
                // and up must stay.
                Assert.Equal(chosen.number < 39, !catalogue.Contains(chosen));
            }
        }

        /// <summary>Keeps only the named perks in the catalogue, so that the menu offers them.</summary>
        static void KeepOnlyPerks(Game1 game, params int[] numbers)
        {
            // RemoveAll drops every perk whose number is not named.
            game.Get<List<Perk>>("myAvailablePerksList").RemoveAll(perk => !numbers.Contains(perk.number));
            // Assert.Equal compares sequences in order, so the numbers must be given in catalogue
            // order, and each must be there exactly once.
            Assert.Equal(numbers, game.Get<List<Perk>>("myAvailablePerksList").Select(perk => perk.number));
        }

        /// <summary>Earns one upgrade, so that the perks menu opens with what the catalogue holds.</summary>
        static IEnumerable<int> OpenPerksMenu(Game1 game)
        {
            Player player = game.Player();
            // At upgrade level 1 this is the same 10000 points that J11 sets.
            player.experiencePoints = 10000 * player.currentUpgradeLevel;
            yield return 2;
            Assert.True(player.perksMenuOpen);
        }

        [Fact]
        public void FastReloaderLeavesTheShotgunAndFlamethrowerRoundsToReload()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                KeepOnlyPerks(game, 22);
                foreach (int wait in OpenPerksMenu(game)) yield return wait;
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.True(player.fastReloader);
                // Each of the two weapon types must be taken up and switched to, and still have
                // rounds to reload, which is checked as a positive maximum.
                foreach (int type in new[] { 3, 4 })
                {
                    game.Get<List<Weapon>>("myWeaponList").Add(new Weapon { type = type, position = player.position });
                    yield return 2;
                    Assert.Equal(type, player.currentWeapon);
                    Assert.True(player.currentWeaponMaxAmmo > 0);
                }
            }
        }

        [Fact]
        public void HealthRegenerationCanBeChosenAndRegenerates()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                KeepOnlyPerks(game, 23);
                foreach (int wait in OpenPerksMenu(game)) yield return wait;
                // With a one-perk catalogue, every perk the menu offers must be perk 23.
                Assert.All(game.Get<List<Perk>>("myPerkShortList"), perk => Assert.Equal(23, perk.number));
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.True(player.healthRegen1);
                // Perk 23 is below 39, so choosing it empties the catalogue.
                Assert.Empty(game.Get<List<Perk>>("myAvailablePerksList"));
                // Clears the enemies so that no hit during the wait spoils the exact health count.
                game.Get<List<Enemy>>("myEnemyList").Clear();
                player.health = 50;
                player.healthRegenTimer = 0;
                // With the timer reset, threshold + 2 frames give exactly one regeneration step of
                // +1 health.
                yield return player.healthRegenThreshold + 2;
                Assert.Equal(51, player.health);
            }
        }

        [Fact]
        public void WithOnlyTheFireBulletPerksLeftTheMenuStillOpensAndRaisesTheirQuantity()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                KeepOnlyPerks(game, 39, 40);
                foreach (int wait in OpenPerksMenu(game)) yield return wait;
                // Each perk is offered once, in its own slot.
                List<Perk> offered = game.Get<List<Perk>>("myPerkShortList");
                Assert.Equal(new[] { 0, 1 }, offered.Select(perk => perk.menuNumber).OrderBy(slot => slot));
                Assert.Equal(new[] { 39, 40 }, offered.Select(perk => perk.number).OrderBy(number => number));
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.False(player.perksMenuOpen);
                // A single choice must raise fireBulletQuantity to 3.
                Assert.Equal(3, player.fireBulletQuantity);
                // Both fire-bullet perks stay in the catalogue after one is chosen.
                Assert.Equal(2, game.Get<List<Perk>>("myAvailablePerksList").Count);
            }
        }

        [Fact]
        public void J12_PauseFreezesTheWorldAndResumesOrQuits()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                List<Enemy> enemies = game.Get<List<Enemy>>("myEnemyList");
                // Waits for an enemy so that pausing can be seen to stop it.
                while (enemies.Count == 0)
                    yield return 1;
                foreach (int wait in Tap(Buttons.Back)) yield return wait;
                Assert.True(player.gamePaused);
                Vector2 enemyAt = enemies[0].position;
                int pistolTime = player.pistolTime;
                yield return 30;
                // Neither the enemy's position nor the pistol timer may move during 30 paused
                // frames.
                Assert.Equal((enemyAt, pistolTime), (enemies[0].position, player.pistolTime));

                // A resumes the game; Back followed by B must also resume it.
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.False(player.gamePaused);
                foreach (int wait in Tap(Buttons.Back)) yield return wait;
                foreach (int wait in Tap(Buttons.B)) yield return wait;
                Assert.False(player.gamePaused);
                yield return 5;
                // Five frames after resuming, the pistol timer must be running again.
                Assert.True(player.pistolTime > pistolTime);

                foreach (int wait in Tap(Buttons.Back)) yield return wait;
                // DPadDown then A picks the pause menu's second item, which must quit to the main
                // menu at menu 1, item 1.
                foreach (int wait in Tap(Buttons.DPadDown)) yield return wait;
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.False(player.gamePaused);
                Assert.Equal("Menu", player.gameState);
                Assert.Equal((1, 1), (player.currentMenu, player.currentItem));
            }
        }

        [Fact]
        public void J13_DeathLeadsToTheDebriefAndAnyButtonReplaysTheLevel()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                // Switching to weapon type 2 first shows that the replay hands the pistol back.
                game.Get<List<Weapon>>("myWeaponList").Add(new Weapon { type = 2, position = player.position });
                yield return 2;
                player.health = 0;
                yield return 2;
                Assert.True(player.gameOver);
                // The debrief must come within 260 frames after the game is over.
                yield return 260;
                Assert.Equal("Debrief", player.gameState);
                yield return 10;
                // X is pressed to show that a button other than A also replays the level.
                foreach (int wait in Tap(Buttons.X)) yield return wait;
                Assert.Equal("Gameplay", player.gameState);
                Assert.False(player.gameOver);
                Assert.Equal(100, player.health);
                // The replay must restart level 1 with full health and a full pistol.
                Assert.Equal((1, 20, 20), (player.currentWeapon, player.currentWeaponAmmo, player.currentWeaponMaxAmmo));
                Assert.Equal(1, game.Get<SaveData>("saveData").level);

                // A death on the last level replays it too, with no victory.
                game.Get<SaveData>("saveData").level = 10;
                player.health = 0;
                // The 270 frames cover the death and the delay before the debrief.
                yield return 270;
                Assert.Equal("Debrief", player.gameState);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.Equal("Gameplay", player.gameState);
                // After A, the replay must keep level 10 instead of winning the game.
                Assert.Equal(10, game.Get<SaveData>("saveData").level);
            }
        }

        [Fact]
        public void J14_KillTargetCompletesTheLevelAndLevelTenWins()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                SaveData saveData = game.Get<SaveData>("saveData");
                // Skips the level's kills.
                player.killCount = player.killCountTarget;
                yield return 2;
                // Reaching the kill target must end the level at the debrief within two frames.
                Assert.Equal("Debrief", player.gameState);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                Assert.Equal("Gameplay", player.gameState);
                // A from the debrief starts level 2 with the kill count back at 0.
                Assert.Equal(2, saveData.level);
                Assert.Equal(0, player.killCount);

                // Skips to the last level.
                saveData.level = 10;
                // The game runs two frames with level 10 before killCountTarget is read for it.
                yield return 2;
                player.killCount = player.killCountTarget;
                yield return 2;
                Assert.Equal("Debrief", player.gameState);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                // Finishing level 10 leads to WinGame instead of the next level.
                Assert.Equal("WinGame", player.gameState);
                // Waits the player's padThreshold in frames before pressing B.
                yield return player.padThreshold;
                foreach (int wait in Tap(Buttons.B)) yield return wait;
                // B must return from WinGame to the main menu.
                Assert.Equal("Menu", player.gameState);
            }
        }

        [Fact]
        public void J16_EveryStateDrawsTheCameraFollowsAndShakesAndKillsRumble()
        {
            Play(Script);

            IEnumerable<int> Script(Game1 game)
            {
                foreach (int wait in StartNewGame(game)) yield return wait;
                Player player = game.Player();
                Camera2D camera = game.Get<Camera2D>("camera");
                LeftStick(new Vector2(0, 1));
                yield return 30;
                LeftStick(Vector2.Zero);
                yield return 30;
                // Thirty frames after the player stops, the camera must sit exactly at the negated
                // player position.
                Assert.Equal(-player.position, camera.Position);

                List<Bonus> drops = game.Get<List<Bonus>>("myBonusList");
                // Four bonuses are dropped at once so that each is taken and drawn in play.
                foreach (int type in new[] { 1, 4, 5, 11 })
                    drops.Add(new Bonus { type = type, position = player.position });
                yield return 2;
                player.screenShakeDuration = 30;
                player.screenShakeAmount = 100;
                yield return 10;
                // A shake of 100 for 30 frames must pull the camera off the player.
                Assert.NotEqual(-player.position, camera.Position);

                Enemy enemy = new Enemy { type = 2, position = player.position + new Vector2(200, 0) };
                enemy.setEnemyAttributes();
                // An enemy placed with no health dies on its next update; its death must start pad
                // rumble.
                enemy.health = 0;
                game.Get<List<Enemy>>("myEnemyList").Add(enemy);
                yield return 2;
                Assert.True(player.vibeDuration > 0);

                player.experiencePoints = 10000;
                // Opens the perks menu, picks a perk, pauses and resumes, then dies, so that each
                // of these screens is drawn.
                yield return 30;
                Assert.True(player.perksMenuOpen);
                foreach (int wait in Tap(Buttons.A)) yield return wait;
                foreach (int wait in Tap(Buttons.Back)) yield return wait;
                yield return 30;
                foreach (int wait in Tap(Buttons.B)) yield return wait;
                player.health = 0;
                yield return 300;
                Assert.Equal("Debrief", player.gameState);
                // The last 30 frames let the debrief draw before the script ends and the game
                // exits.
                yield return 30;
            }
        }
    }
}
