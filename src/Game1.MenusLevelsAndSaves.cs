/*
 * Sets up menu items, spawns enemies per level, resets the player for a new level, drives
 * controller rumble, and saves or loads SaveData as XML. createMenuItems fills myMenuBarList with
 * entries keyed by menu and item number. manageLevels reads saveData.level, sets the enemy cap and
 * kill target, tops up enemies through createEnemy and sets gameState to "Debrief" once the target
 * is met. resetLevel empties every entity list, restores player stats and sets gameState to
 * "Gameplay". Saving and loading are asynchronous: each Initiate method raises a flag and opens
 * the device selector, and its callback does the file work and clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace BloodBath
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        #region Create Menu
        /// <summary>
        /// Create Menu
        /// </summary>
        public void createMenuItems()
        {
            // main menu
            menuBar = new MenuBar();
            // Each item is a fresh MenuBar added to myMenuBarList and identified by the pair
            // menuNumber and itemNumber. The same itemNumber can repeat across menus: the Return
            // items of ContinueGame and Options are both 2. All items share x = -500, and y steps
            // by 100 within a menu, so the main menu items run from 100 to 500.
            menuBar.position = new Vector2(-500.0f, 100.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Main;
            menuBar.itemNumber = (int)EnumerationManager.MenuMain.StartNewGame;
            menuBar.text = "START NEW GAME";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 200.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Main;
            menuBar.itemNumber = (int)EnumerationManager.MenuMain.ContinueGame;
            menuBar.text = "CONTINUE GAME";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 300.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Main;
            menuBar.itemNumber = (int)EnumerationManager.MenuMain.Options;
            menuBar.text = "OPTIONS";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 400.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Main;
            menuBar.itemNumber = (int)EnumerationManager.MenuMain.Dashboard;
            menuBar.text = "DASHBOARD";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 500.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Main;
            menuBar.itemNumber = (int)EnumerationManager.MenuMain.BuyGame;
            menuBar.text = "BUY GAME";
            myMenuBarList.Add(menuBar);

            // continue game menu
            menuBar = new MenuBar();
            // Continue-game items start at y = 200, while the options and quit items start at y =
            // 300, so the first row of each submenu does not sit at the same height.
            menuBar.position = new Vector2(-500.0f, 200.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.ContinueGame;
            menuBar.itemNumber = (int)EnumerationManager.MenuContinueGame.LoadGame;
            menuBar.text = "LOAD GAME";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 300.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.ContinueGame;
            menuBar.itemNumber = (int)EnumerationManager.MenuContinueGame.Return;
            menuBar.text = "MAIN MENU";
            myMenuBarList.Add(menuBar);

            // options
            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 300.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Options;
            menuBar.itemNumber = (int)EnumerationManager.MenuOptions.Music;
            menuBar.text = "TOGGLE MUSIC";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 400.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Options;
            menuBar.itemNumber = (int)EnumerationManager.MenuOptions.Return;
            menuBar.text = "MAIN MENU";
            myMenuBarList.Add(menuBar);

            // quit game
            menuBar = new MenuBar();
            // In the quit menu, item 1 leads back to the main menu and item 2 confirms quitting.
            // This is the reverse of the pause menu, where item 1 resumes play and item 2 returns
            // to the main menu.
            menuBar.position = new Vector2(-500.0f, 300.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.QuitGame;
            menuBar.itemNumber = (int)EnumerationManager.MenuQuitGame.Return;
            menuBar.text = "MAIN MENU";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 400.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.QuitGame;
            menuBar.itemNumber = (int)EnumerationManager.MenuQuitGame.Yes;
            menuBar.text = "QUIT GAME";
            myMenuBarList.Add(menuBar);

            // pause menu
            menuBar = new MenuBar();
            // Pause items use menu number 15, the same value as MenuNumbers.PAUSE.
            menuBar.position = new Vector2(-500.0f, 200.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Pause;
            menuBar.itemNumber = (int)EnumerationManager.MenuPause.Unpause;
            menuBar.text = "UNPAUSE";
            myMenuBarList.Add(menuBar);

            menuBar = new MenuBar();
            menuBar.position = new Vector2(-500.0f, 300.0f);
            menuBar.menuNumber = (int)EnumerationManager.Menu.Pause;
            menuBar.itemNumber = (int)EnumerationManager.MenuPause.Return;
            menuBar.text = "MAIN MENU";
            myMenuBarList.Add(menuBar);
        }
        #endregion

        #region Manage Levels

        /// <summary>
        /// Each call handles only the level equal to saveData.level, because the ten level numbers
        /// are distinct. The level's scenario, maxEnemyQuantity and killCountTarget are rewritten
        /// on every call. Then one batch of createEnemy calls is made while kills plus living
        /// enemies are below the target. The check comes before the batch, so a batch can push that
        /// sum past the target. For example, at Art with 190 kills and 5 enemies, 195 &lt; 200 and
        /// six more enemies are requested.
        /// </summary>
        public void manageLevels()
        {
            // ===================================================================================================
            // madness mode
            if (saveData.level == (int)EnumerationManager.Level.Madness)
            {
                // mad house
                if (!Guide.IsTrialMode)
                {                  
                    // This setup applies when Guide.IsTrialMode is false, and the larger setup
                    // below applies when it is true. IsTrialMode is read separately for each of
                    // the two blocks.
                    player.scenario = 1;
                    player.maxEnemyQuantity = 60;
                    player.killCountTarget = 150;

                    // The same kills-plus-living-enemies test guards the batch of every level
                    // below.
                    if (player.killCount + myEnemyList.Count < player.killCountTarget)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                    }
                }

                // mad cow value pack
                if (Guide.IsTrialMode)
                {
                    player.scenario = 1;
                    player.maxEnemyQuantity = 95;
                    player.killCountTarget = 800;

                    if (player.killCount + myEnemyList.Count < player.killCountTarget)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);

                        // The thresholds stack, and each uses a strict >. At exactly 100 kills, no
                        // ABCStupidAction is added yet. Above 300 kills, a batch is 3 + 3 + 2 + 2
                        // = 10 calls. Above 500 kills, all six groups give 18 calls.
                        if (player.killCount > 100)
                        {
                            createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                            createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                            createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                        }

                        if (player.killCount > 200)
                        {
                            createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                            createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                        }

                        if (player.killCount > 300)
                        {
                            createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 1);
                            createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 1);
                        }

                        if (player.killCount > 400)
                        {
                            createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 2);
                            createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 2);
                        }
                        if (player.killCount > 500)
                        {
                            createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                            createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                            createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                            createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                            createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                            createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        }
                    }
                }
            }

            // ===================================================================================================
            // art
            if (saveData.level == (int)EnumerationManager.Level.Art)
            {
                // Art has no kill steps, so every batch is the same six calls: four MadLVL1 and
                // two LSDAcid.
                player.scenario = 1;
                player.maxEnemyQuantity = 75;
                player.killCountTarget = 200;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 2);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 4);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 4);
                }
            }

            // ===================================================================================================
            // lost and forsaken
            if (saveData.level == (int)EnumerationManager.Level.LostAndForsaken)
            {
                player.scenario = 1;
                player.maxEnemyQuantity = 80;
                player.killCountTarget = 300;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 2);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 4);

                    // This check uses >=, unlike the > of the other levels. At exactly 100 kills,
                    // the three ABCStupidAction calls are already added, raising the batch from 5
                    // to 8 calls.
                    if (player.killCount >= 100)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                    }
                }
            }

            // ===================================================================================================
            // world terror
            if (saveData.level == (int)EnumerationManager.Level.WorldTerror)
            {
                // World Terror moves to scenario 2 and has a fixed batch of eight calls with no
                // kill steps.
                player.scenario = 2;
                player.maxEnemyQuantity = 85;
                player.killCountTarget = 400;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 2);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 3);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 3);
                }
            }

            // ===================================================================================================
            // bubble bath
            if (saveData.level == (int)EnumerationManager.Level.BubbleBath)
            {
                // Bubble Bath starts with only LSDAcid, four per batch. It adds three MDMADizzy
                // past 100 kills and three ATROctopus past 250, so a batch grows from 4 to 10
                // calls.
                player.scenario = 2;
                player.maxEnemyQuantity = 90;
                player.killCountTarget = 500;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);

                    if (player.killCount > 100)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 0);
                    }

                    if (player.killCount > 250)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 0);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 0);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 0);
                    }
                }
            }

            // ===================================================================================================
            // conquest
            if (saveData.level == (int)EnumerationManager.Level.Conquest)
            {
                // Conquest uses the same 100 and 250 kill steps, and its batches grow from 6 to 9
                // to 12 calls.
                player.scenario = 2;
                player.maxEnemyQuantity = 95;
                player.killCountTarget = 600;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 1);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 2);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 2);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 2);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 2);

                    if (player.killCount > 100)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 3);
                    }

                    if (player.killCount > 250)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 4);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 4);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 4);
                    }
                }
            }

            // ===================================================================================================
            // deception
            if (saveData.level == (int)EnumerationManager.Level.Deception)
            {
                // Deception spawns only ABCStupidAction and varies the second argument by kill
                // step. A batch is 3 calls at first, 5 past 100 kills, 7 past 200, 9 past 400 and
                // 12 past 600.
                player.scenario = 3;
                player.maxEnemyQuantity = 100;
                player.killCountTarget = 700;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);

                    if (player.killCount > 100)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                    }

                    if (player.killCount > 200)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 2);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 2);
                    }

                    if (player.killCount > 400)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 3);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 3);
                    }

                    if (player.killCount > 600)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 0);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 0);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 0);
                    }
                }
            }

            // ===================================================================================================
            // delusional
            if (saveData.level == (int)EnumerationManager.Level.Delusional)
            {
                // Delusional requests exactly the same batches at the same kill steps as the
                // trial-mode Madness branch. It differs only in scenario 3 and a cap of 105
                // instead of 95.
                player.scenario = 3;
                player.maxEnemyQuantity = 105;
                player.killCountTarget = 800;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);

                    if (player.killCount > 100)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    }

                    if (player.killCount > 200)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                        createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                    }

                    if (player.killCount > 300)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 1);
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 1);
                    }

                    if (player.killCount > 400)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 2);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 2);
                    }

                    if (player.killCount > 500)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 3);
                    }
                }
            }

            // ===================================================================================================
            // mushroom sky
            if (saveData.level == (int)EnumerationManager.Level.Mushroom)
            {
                // Mushroom Sky has a fixed batch of eight calls covering all five enemy types,
                // each with a second argument of 0.
                player.scenario = 4;
                player.maxEnemyQuantity = 110;
                player.killCountTarget = 900;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                    createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 0);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 0);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 0);
                    createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                    createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 0);
                    createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 0);
                }
            }

            // ===================================================================================================
            // heaven or hell
            if (saveData.level == (int)EnumerationManager.Level.HeavenOrHell)
            {
                // Heaven or Hell has the highest target, 1200. Its batches grow from 3 calls to 6
                // past 100 kills, 8 past 200, 10 past 300, 14 past 500 and 18 past 600.
                player.scenario = 4;
                player.maxEnemyQuantity = 120;
                player.killCountTarget = 1200;

                if (player.killCount + myEnemyList.Count < player.killCountTarget)
                {
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);
                    createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 1);

                    if (player.killCount > 100)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 2);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 2);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 2);
                    }

                    if (player.killCount > 200)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 3);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 3);
                    }

                    if (player.killCount > 300)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                        createEnemy((int)EnumerationManager.EnemyType.ABCStupidAction, 4);
                    }

                    if (player.killCount > 500)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.LSDAcid, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MDMADizzy, 0);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 0);
                        createEnemy((int)EnumerationManager.EnemyType.ATROctopus, 0);
                    }

                    if (player.killCount > 600)
                    {
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                        createEnemy((int)EnumerationManager.EnemyType.MadLVL1, 0);
                    }
                }
            }      

            // ending level goals
            if (player.killCount >= player.killCountTarget)
            {
                // Runs after the level blocks on every call and compares against the target just
                // set. If saveData.level matches none of the ten levels, killCountTarget keeps its
                // previous value. Reaching the target sets the curtain alpha to fully opaque,
                // starts the menu music when music is on, and moves gameState to "Debrief".
                player.curtainColor.A = 255;
                if (player.musicOn) MediaPlayer.Play(SONGmenuMusic);
                player.gameState = "Debrief";
            }
        }
        #endregion

        /// <summary>
        /// Each call uses up one unit of vibeDuration and keeps the motors at vibeLeft and
        /// vibeRight. Once the count reaches zero, every call sets both motors to 0. For example,
        /// with vibeDuration 3 the pad rumbles for three calls and stops on the fourth. Only the
        /// pad of controllingPlayer is driven.
        /// </summary>
        public void updateVibration()
        {
            // controller rumble - left = low frequency, right = heigh frequency
            if (player.vibeDuration > 0)
            {
                player.vibeDuration--;
                GamePad.SetVibration(controllingPlayer, player.vibeLeft, player.vibeRight);
            }
            else
            {
                GamePad.SetVibration(controllingPlayer, 0.0f, 0.0f);
            }
        }

        #region Reset New Level
        /// <summary>
        /// Reset New Level
        /// </summary>
        public void resetLevel()
        {
            // Prepares a fresh level in a fixed order. It clears the game-over state, picks bloom
            // preset 1, and empties every entity list with its delete list. Then it rebuilds perks
            // and restores every player stat before entering "Gameplay". myPerkShortList and its
            // delete list are already empty when managePerksList runs.
            player.gameOver = false;
            player.defeatColor.A = 255;
            player.defeatScale = 0.5f;
            bloom.Settings = BloomSettings.PresetSettings[1];

            // delete old bullets / reset list
            myAfterEffectDeleteList.Clear();
            // Each delete list is cleared together with its main list, so nothing from the
            // previous level stays in either.
            myAfterEffectList.Clear();

            myBloodDeleteList.Clear();
            myBloodList.Clear();

            myBonusDeleteList.Clear();
            myBonusList.Clear();

            myBulletDeleteList.Clear();
            myBulletList.Clear();

            myCurrentBonusDeleteList.Clear();
            myCurrentBonusList.Clear();

            myEnemyDeleteList.Clear();
            myEnemyList.Clear();

            myExplosionDeleteList.Clear();
            myExplosionList.Clear();

            myIceDeleteList.Clear();
            myIceList.Clear();

            // myNewBulletList has no delete list and is cleared on its own.
            myNewBulletList.Clear();

            myParticleDeleteList.Clear();
            myParticleList.Clear();

            myPerkShortDeleteList.Clear();
            myPerkShortList.Clear();

            mySparkDeleteList.Clear();
            mySparkList.Clear();

            myWeaponDeleteList.Clear();
            myWeaponList.Clear();

            // manage perks
            managePerksList();

            // weapon resets
            player.pistolTime = 0;
            player.machinegunTime = 0;
            player.shotgunTime = 0;
            player.flamethrowerTime = 0;
            player.rocketTime = 0;
            player.guidedrocketTime = 0;
            player.plasmaTime = 0;
            player.bugTime = 0;

            // resets
            player.health = 100;
            player.maxHealth = 100;
            player.experiencePoints = 0;
            // killCount returns to 0, so the kill target and kill-step thresholds in manageLevels
            // start over for the new level.
            player.killCount = 0;
            player.nextLevelTimer = 0;

            // perks that need resetting
            player.perkSlot0 = (int)Perks.NONE;
            // Slots 0 to 5 all return to Perks.NONE, which is 0.
            player.perkSlot1 = (int)Perks.NONE;
            player.perkSlot2 = (int)Perks.NONE;
            player.perkSlot3 = (int)Perks.NONE;
            player.perkSlot4 = (int)Perks.NONE;
            player.perkSlot5 = (int)Perks.NONE;

            // reset special effects
            player.isSlowed = false;
            // slowedTimer is set one above slowedThreshold rather than to 0, so it starts already
            // past the threshold.
            player.slowedTimer = player.slowedThreshold + 1;
            player.slowedSpeed = 0.5f;

            player.screenShakeDuration = 0;
            player.screenShakeAmount = 0;

            // perkMenuNumber returns to 1 with the perk menu closed. enemiesKilled,
            // upgradesAvailable and currentUpgradeLevel restart at 0, 0 and 1.
            player.perkMenuNumber = 1;
            player.perksMenuOpen = false;

            player.enemiesKilled = 0;
            player.upgradesAvailable = 0;
            player.currentUpgradeLevel = 1;

            // player
            player.position = new Vector2(500.0f, 500.0f);
            // The player restarts at (500, 500) standing still, with the pistol as current weapon.
            // currentWeaponAmmo and currentWeaponMaxAmmo are both 20, the same value as
            // maxPistolBullets below.
            player.maxSpeed = 2.0f;
            player.speed = 0.0f;
            player.turnSpeed = 0.50f;
            player.acceleration = 0.20f;
            player.decceleration = 0.075f;
            player.frame = 1;
            player.frameTimer = 0;
            player.frameThreshold = 2;
            player.currentWeapon = (int)EnumerationManager.Weapon.Pistol;
            player.currentWeaponAmmo = 20;
            player.currentWeaponMaxAmmo = 20;
            player.fireTimer = 0;
            player.fireThreshold = 10;
            player.reloadTimer = 0;
            player.reload = 25;
            player.isReloading = false;
            player.reloadRotation = 0.0f;
            player.fireBulletTimer = 0;
            player.fireBulletThreshold = 50;
            player.reactionTime = 60;

            // ammo
            player.maxPistolBullets = 20;
            player.maxRockets = 15;
            player.maxMachineGun = 50;
            player.maxFlame = 1;
            player.maxPlasma = 30;
            player.maxShotgun = 2;
            player.maxBUG = 10;

            // reload thresholds
            player.pistolReloadTimer = 0;
            player.rocketReloadTimer = 0;
            player.guidedRocketReloadTimer = 0;
            player.plasmaReloadTimer = 0;
            player.bugReloadTimer = 0;
            player.machinegunReloadTimer = 0;
            player.shotgunReloadTimer = 0;
            player.flamethrowerReloadTimer = 0;

            player.pistolReloadThreshold = 3;
            player.rocketReloadThreshold = 4;
            player.guidedRocketReloadThreshold = 8;
            player.plasmaReloadThreshold = 10;
            player.bugReloadThreshold = 10;
            player.machinegunReloadThreshold = 4;
            player.shotgunReloadThreshold = 6;
            player.flamethrowerReloadThreshold = 8;

            // weapon thresholds
            player.pistolThreshold = 40;
            player.machinegunThreshold = 10;
            player.shotgunThreshold = 50;
            player.flamethrowerThreshold = 2;
            player.rocketThreshold = 20;
            player.guidedRocketThreshold = 20;
            player.plasmaThreshold = 10;
            player.bugThreshold = 100;

            // accuracy
            player.pistolAccuracy = 0;
            player.machinegunAccuracy = 5;
            player.shotgunAccuracy = 10;
            player.rocketAccuracy = 5;
            player.plasmaAccuracy = 3;

            // bullet speed
            player.pistolBulletSpeed = 30.0f;
            player.machinegunBulletSpeed = 25.0f;
            player.shotgunBulletSpeed = 15.0f;
            player.flamethrowerBulletSpeed = 3.0f;
            player.rocketBulletSpeed = 2.0f;
            player.guidedRocketBulletSpeed = 2.0f;
            player.plasmaBulletSpeed = 20.0f;
            player.bugBulletSpeed = 5.0f;

            // bullet damage
            player.pistolBulletDamage = 20;
            player.machinegunBulletDamage = 10;
            player.shotgunBulletDamage = 5;
            player.flamethrowerBulletDamage = 1;
            player.rocketBulletDamage = 25;
            player.guidedRocketBulletDamage = 25;
            player.plasmaBulletDamage = 20;
            player.bugBulletDamage = 100;

            // modifiers
            player.accuracyModifier = 50;
            player.rocketLauncherRocketTrackingRange = 600;
            player.rocketLauncherRocketTrackingSpeed = 0.05f; 
            player.newWeaponChance = 30;
            player.availableWeapons = 9;
            player.newBonusChance = 15;
            player.radiationRange = 100;
            player.radiationSpeed = 6;

            // default speed and fps (normal is 60, higher numbers are due to game lag)
            player.frameRate = 60;
            player.fireReloadFired = true;      

            // zero out all bonus chances
            player.freezeEverythingActive = false;
            player.fireBulletsActive = false;
            player.reflexBoostActive = false;
            player.increasePlayerSpeedActive = false;
            player.weaponPowerUpActive = false;
            player.weaponPowerUpTimer = 0;
            player.shieldActive = false;
            player.playerSpeedIncreaseAmount = 1;
            // The ice crystal colour starts as white with alpha 0.
            player.iceCrystalColor = new Color(255, 255, 255, 0);
            player.fireBulletQuantity = 2;

            // reset health regen resets
            player.healthRegenTimer = 0;
            player.healthRegenThreshold = 250;

            // reset perk attributes
            player.increasedRunSpeed1 = false;
            // Every perk flag is switched off, so no perk effect carries into the new level.
            player.increasedRunSpeed2 = false;
            player.increasedAccuracy1 = false;
            player.increasedAccuracy2 = false;
            player.increasedReload1 = false;
            player.increasedReload2 = false;
            player.laserSite = false;
            player.fireBullet = false;
            player.fireReload = false;
            player.increasedReaction1 = false;
            player.increasedReaction2 = false;
            player.loseHealthKillEverything = false;
            player.poisonSkin1 = false;
            player.poisonSkin2 = false;
            player.meleeAttack = false;
            player.dodge = false;
            player.ammoManiac = false;
            player.ammoWithin = false;
            player.anxiousLoader = false;
            player.muzzleVelocity = false;
            player.chamberSpeed = false;
            player.doctor = false;
            player.fastReloader = false;
            player.healthRegen1 = false;
            player.healthRegen2 = false;
            player.monsterVision = false;
            player.poisonBullets = false;
            player.unstoppable = false;
            player.randomWeapon = false;
            player.radioactive = false;
            player.pyromaniac = false;
            player.jinxed = false;
            player.immortal = false;
            player.fatallottery = false;
            player.evileyes = false;
            player.bonusEconomist = false;
            
            player.bonusEconomyBonus = 0;
            player.bugRicochetQuantity = 3;
            player.bugUnlimited = false;
            player.bulletSpeedMultiplier = 0.0f;

            // setup gun attributes
            player.setGunAttributes();

            // reset curtain color
            player.levelColor.A = 255;

            // play game
            player.gameState = "Gameplay";
            // Music restarts here only when musicOn is set. With music off, MediaPlayer is not
            // touched.
            if (player.musicOn) MediaPlayer.Play(SONGinGame);
        }
        #endregion

        #region Save Game Methods
        /// <summary>
        /// Initiate Save (call from the main game loop)
        /// </summary>
        private void InitiateSave()
        {
            // Runs only while the system guide is closed, because the storage selector cannot open
            // over it. With the guide open, nothing happens and no flag is set. saving is raised
            // before the selector opens, and device stays null until SaveToDevice assigns the
            // chosen one.
            if (!Guide.IsVisible)
            {
                try
                {
                    player.saving = true;
                    device = null;
                    // Returns at once. SaveToDevice runs later as the callback with the selector's
                    // result.
                    StorageDevice.BeginShowSelector(SaveToDevice, null);
                }
                catch
                {
                    // No callback will run to clear the saving flag, so it is cleared here.
                    player.saving = false;
                }
            }
        }
        /// <summary>
        /// Save to storage device (call from the above method)
        /// </summary>
        /// <param name="result"></param>
        private void SaveToDevice(IAsyncResult result)
        {
            // EndShowSelector gives null when no device is chosen. The file work is then skipped,
            // but saving is still cleared at the end.
            device = StorageDevice.EndShowSelector(result);
            if (device != null)
            {
                try
                {
                    // Open a storage container.
                    IAsyncResult async = device.BeginOpenContainer(player.containerName, null, null);
                    result.AsyncWaitHandle.WaitOne();
                    using StorageContainer container = device.EndOpenContainer(async);

                    // Delete the file if it already exists.
                    if (container.FileExists(player.filename))
                        container.DeleteFile(player.filename);

                    // Create the file.
                    using Stream stream = container.CreateFile(player.filename);

                    // Convert the object to XML data and put it in the stream.
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
                    // Writes the whole saveData object as XML. Any existing file was deleted
                    // first, so the new file holds only this save.
                    serializer.Serialize(stream, saveData);

                    // Close the file.
                    stream.Close();

                    // Dispose the container, to commit changes.
                    container.Dispose();
                    // Releases the wait handle of the selector result once the save is written.
                    result.AsyncWaitHandle.Close();
                }
                catch
                {
                }
            }
            // Reached after success, after a swallowed exception inside the try, or after a null
            // device, so saving is cleared in each of these cases.
            player.saving = false;
        }
        /// <summary>
        /// Initiate Load (call from the main game loop)
        /// </summary>
        private void InitiateLoad()
        {
            // Follows the same pattern as InitiateSave: it raises loading, clears device and hands
            // LoadFromDevice to the selector.
            if (!Guide.IsVisible)
            {
                try
                {
                    player.loading = true;
                    device = null;
                    StorageDevice.BeginShowSelector(LoadFromDevice, null);
                }
                catch
                {
                    player.loading = false;
                }
            }
        }
        /// <summary>
        /// Load from storage device (call from the above method)
        /// </summary>
        /// <param name="result"></param>
        private void LoadFromDevice(IAsyncResult result)
        {
            // A null result clears device and loading without touching storage.
            if (result != null)
            {
                // If anything after this throws, including a call on a device that was not chosen
                // or a failed open, control ends in the catch below, which clears loading.
                device = StorageDevice.EndShowSelector(result);
                try
                {
                    // Open a storage container.
                    IAsyncResult async = device.BeginOpenContainer(player.containerName, null,
                                                                    null);
                    result.AsyncWaitHandle.WaitOne();
                    // The container, and the file below, are also disposed when this block is left
                    // by an exception or without a saved game.
                    using StorageContainer container = device.EndOpenContainer(async);
                    result.AsyncWaitHandle.Close();
                    // Check to see whether the save exists.
                    if (container.FileExists(player.filename))
                    {
                        // Open the file.
                        using Stream stream = container.OpenFile(player.filename, FileMode.Open);

                        // Read the data from the file.
                        XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
                        // Deserialize returns a new SaveData object that replaces saveData as a
                        // whole. No fields are merged from the previous object.
                        saveData = (SaveData)serializer.Deserialize(stream);

                        // Close the file.
                        stream.Close();

                        // Dispose the container.
                        container.Dispose();
                    }
                    else
                    {
                        // first time user? new game
                        FXmenuSelect.Play(1.0f, 0.55f, 0.0f);
                        // BeginShowMessageBox takes between one and three button labels, and a
                        // single OK is offered.
                        List<string> choices = new List<string>();
                        choices.Add("OK");

                        // Button 0 is the default, and both callback and state are null. The box
                        // is shown without waiting, its answer is not read, and saveData is left
                        // as it was.
                        Guide.BeginShowMessageBox("Warning",
                                                  "No saved game exists. A new game has been started!",
                                                  choices, 0, MessageBoxIcon.Warning, null, null);
                    }
                    // Reached on both the loaded path and the missing-file path, so loading is
                    // cleared once the container work is done.
                    player.loading = false;
                }
                catch
                {
                    player.loading = false;
                }
            }
            else
            {
                // Result is null
                device = null;
                player.loading = false;
            }
        }
        #endregion

        #region Declare can Player Buy Game Method
        /// <summary>
        /// Returns true if the specified player is permitted to buy the game,
        /// based on their privileges. Live users must have the AllowPurchaseContent
        /// privilege set in order to buy. Silver users will return false.
        /// </summary>
        public static bool CanPlayerBuyGame(PlayerIndex player)
        {
            // Get the signed in user (may be null for a silver).
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            // Silver users have no user. Nothing can be bought.
            if (gamer == null)
                return false;

            // This is a Live user.
            return gamer.Privileges.AllowPurchaseContent;
        }
        #endregion
    }
}
