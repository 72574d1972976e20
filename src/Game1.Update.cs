/*
 * Runs one frame of the game. It reads the controlling gamepad, then walks a state machine keyed
 * by strings in a fixed order: StartMenu, Menu, the pause overlay, Gameplay with its perks menu,
 * Debrief and WinGame. Each stage is a separate if, so a state change made by an earlier stage can
 * let a later stage run in the same frame. Most state lives on the shared player object, with
 * saveData holding the level, and the bullet, blood, menu bar and perk lists are filled here and
 * advanced by the update helpers. Button presses compare padState with lastPadState, which is
 * stored only at the end, so each press acts once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace BloodBath
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// XNA calls this once per frame before drawing. The work is ordered so that every branch
        /// sees this frame's padState and last frame's lastPadState; the closing assignment of
        /// lastPadState must stay after every input check.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {

            // Only the controlling player's pad is read here, and this one snapshot serves every
            // edge check below. When the start screen picks a new controllingPlayer, this variable
            // still holds the old pad's state for the rest of the frame.
            GamePadState padState = GamePad.GetState(controllingPlayer);


            // The curtain fades in every state, by one alpha step per frame, so setting it to 255
            // gives a fade of 255 frames. The A > 0 guard stops the byte from wrapping from 0 to
            // 255.
            if (player.curtainColor.A > 0)
                player.curtainColor.A -= 1;


            // Title screen: it pulses the menu colour and waits for Start on any of the four pads,
            // after padTimer passes padThreshold.
            if (player.gameState == "StartMenu")
            {
                
                // The pulse keeps red fixed and moves green and blue together. On the frame
                // direction flips from 1 to 2, the second if also runs, so a peak of 255 is at
                // once lowered to 253. The trough is reached by steps of 2: 253, 251, ... 101, 99,
                // and then the value climbs by 1 back to 255.
                if (player.menuColorDirection == 1)
                {
                    player.menuColor.G += 1;
                    player.menuColor.B += 1;

                    // The test is made at 255 because one more byte increment would wrap to 0.
                    if (player.menuColor.G > 254)
                    {
                        player.menuColorDirection = 2;
                    }

                }

                if (player.menuColorDirection == 2)
                {
                    player.menuColor.G -= 2;
                    player.menuColor.B -= 2;

                    // Falling by 2 from an odd value gives 99 as the first value under 100. The
                    // increment block has already run this frame, so the climb starts next frame.
                    if (player.menuColor.G < 100)
                    {
                        player.menuColorDirection = 1;
                    }
                }

                // padTimer counts frames, so a held Start cannot fire again until padThreshold
                // frames have passed since the last reset.
                player.padTimer++;


                // Every pad is polled, and Start is tested as held, not as a new press. After the
                // first accepted pad, padTimer is 0, so later pads in the same loop fail the
                // threshold test and the lowest-numbered pad wins.
                for (PlayerIndex control = PlayerIndex.One; control <= PlayerIndex.Four; control++)
                {
                    if (GamePad.GetState(control).Buttons.Start == ButtonState.Pressed)
                    {

                        if (player.padTimer > player.padThreshold)
                        {
                            // Changing gameState here lets the Menu block below run in this same
                            // frame.
                            player.gameState = "Menu";
                            FXmenuBarCreek.Play();
                            player.padTimer = 0;
                            // From the next frame on, padState and all gameplay input come from
                            // this pad.
                            controllingPlayer = control;
                            FXmenuSelect.Play(); 
                        }
                    }
                }
            }





            // Main menu handling. It is skipped while the system Guide or a message box is on
            // screen, so input meant for those overlays does not move the menu underneath.
            if (player.gameState == "Menu" && (!Guide.IsVisible))
            {

                #region Colors

                // Same colour pulse as on the title screen, with the same 253 to 99 cycle.
                if (player.menuColorDirection == 1)
                {
                    player.menuColor.G += 1;
                    player.menuColor.B += 1;

                    if (player.menuColor.G > 254)
                    {
                        player.menuColorDirection = 2;
                    }

                }

                if (player.menuColorDirection == 2)
                {
                    player.menuColor.G -= 2;
                    player.menuColor.B -= 2;

                    if (player.menuColor.G < 100)
                    {
                        player.menuColorDirection = 1;
                    }
                }

                #endregion Colors
                #region User Input

                #region Enter
                //blue a or x Enter
                if (padState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A))
                {
                    // Each press of A compares the (currentMenu, currentItem) pair against the
                    // list below in order, and the first match runs. The menu numbers and item
                    // numbers come from EnumerationManager and are stored on player as ints.
                    if ((player.currentMenu == (int)EnumerationManager.Menu.Main && player.currentItem == (int)EnumerationManager.MenuMain.StartNewGame))
                    {
                        // A new game restarts from level 1. levelColor at full white fades one
                        // alpha step per gameplay frame, and the curtain fade covers the change to
                        // the level that resetLevel builds.
                        saveData.level = 1;
                        player.levelColor = Color.White;
                        player.curtainColor.A = 255;
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        resetLevel();
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.ContinueGame && player.currentItem == (int)EnumerationManager.MenuContinueGame.LoadGame))
                    {
                        // Loading is only allowed outside trial mode. In trial mode a message box
                        // opens instead, and while it is visible the whole menu block is skipped.
                        if (!Guide.IsTrialMode)
                        {
                            player.curtainColor.A = 255;
                            player.levelColor = Color.White;
                            FXmenuSelect.Play(1f, 0.5f, 0f);
                            // InitiateLoad runs before resetLevel, so the level is built from
                            // whatever the load step puts into saveData.
                            InitiateLoad();
                            resetLevel();
                        }
                        else
                        {
                            // The slightly higher pitch, 0.55 against 0.5, marks a refused or
                            // "off" choice here and in the music toggle below.
                            FXmenuSelect.Play(1f, 0.55f, 0f);
                            List<string> choices = new List<string>();
                            choices.Add("OK");
                            // BeginShowMessageBox is asynchronous and is given no callback, so
                            // nothing runs when it closes. The only button offered is OK, at index
                            // 0.
                            Guide.BeginShowMessageBox("Trial Limitation", "Saving and Loading is disabled in trial mode. Please purchase the full game.", choices, 0, MessageBoxIcon.Warning, null, null);
                        }
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.ContinueGame && player.currentItem == (int)EnumerationManager.MenuContinueGame.Return))
                    {

                        FXmenuBarCreek.Play();
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        // Returning to the main menu selects the entry that opened this submenu,
                        // so the cursor lands where the player left it.
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.ContinueGame;
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Options && player.currentItem == (int)EnumerationManager.MenuOptions.Music))
                    {
                        // The music option toggles the musicOn flag and starts or stops the menu
                        // song at once. Other code reads musicOn before playing SONGmenuMusic.
                        if (player.musicOn)
                        {
                            FXmenuSelect.Play(1f, 0.55f, 0f);
                            player.musicOn = false;
                            MediaPlayer.Stop();
                        }
                        else
                        {
                            FXmenuSelect.Play(1f, 0.5f, 0f);
                            player.musicOn = true;
                            MediaPlayer.Play(SONGmenuMusic);
                        }
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Options && player.currentItem == (int)EnumerationManager.MenuOptions.Return))
                    {
                        FXmenuBarCreek.Play();
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        // Back on the main menu, the Options entry is selected again.
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.Options;
                    }

                    else if ((player.currentMenu == (int)EnumerationManager.Menu.QuitGame && player.currentItem == (int)EnumerationManager.MenuQuitGame.Return))
                    {
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        FXmenuBarCreek.Play();
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        // Leaving the quit menu puts the cursor back on the main menu's Dashboard
                        // entry, which opened it.
                        player.currentItem = (int)EnumerationManager.MenuMain.Dashboard;
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.QuitGame && player.currentItem == (int)EnumerationManager.MenuQuitGame.Yes))
                    {
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        // Choosing Yes ends the game loop through Game.Exit.
                        this.Exit();
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Main && player.currentItem == (int)EnumerationManager.MenuMain.StartNewGame))
                    {
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        FXmenuBarCreek.Play();
                        // This branch tests the same pair as the first branch, which already
                        // handled it, so menu 10 is set only through this line.
                        player.currentMenu = 10;
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Main && player.currentItem == (int)EnumerationManager.MenuMain.ContinueGame))
                    {

                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        FXmenuBarCreek.Play();
                        // Entering the continue menu selects LoadGame first.
                        player.currentMenu = (int)EnumerationManager.Menu.ContinueGame;
                        player.currentItem = (int)EnumerationManager.MenuContinueGame.LoadGame;
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Main && player.currentItem == (int)EnumerationManager.MenuMain.Options))
                    {

                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        FXmenuBarCreek.Play();
                        player.currentMenu = (int)EnumerationManager.Menu.Options;
                        player.currentItem = (int)EnumerationManager.MenuOptions.Music;
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Main && player.currentItem == (int)EnumerationManager.MenuMain.Dashboard))
                    {

                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        FXmenuBarCreek.Play();
                        // The quit menu opens with Return selected, so a quick second A press
                        // leaves the game running.
                        player.currentMenu = (int)EnumerationManager.Menu.QuitGame;
                        player.currentItem = (int)EnumerationManager.MenuQuitGame.Return;
                    }
                    else if ((player.currentMenu == (int)EnumerationManager.Menu.Main && player.currentItem == (int)EnumerationManager.MenuMain.BuyGame))
                    {

                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.BuyGame;
                        player.padTimer = 0;
                        FXmenuSelect.Play();
                        // CanPlayerBuyGame decides for the controlling pad whether the Marketplace
                        // opens or a message box explains that a Live-enabled profile is needed.
                        if (CanPlayerBuyGame(controllingPlayer))
                        {
                            Guide.ShowMarketplace(controllingPlayer);
                            player.padTimer = 0;
                        }
                        else
                        {
                            // The message box is only started when no Guide UI is already showing.
                            // Menu state and padTimer are reset around it so the BuyGame entry
                            // stays selected.
                            if (!Guide.IsVisible)
                            {

                                List<string> choices = new List<string>();
                                choices.Add("OK");

                                // Show the message box will full parameters            
                                Guide.BeginShowMessageBox("Live Profile Required", "This Profile Is Not Able To Buy Content From The Marketplace. Please Select 'Unlock' With A Live Enabled Profile.", choices, 0, MessageBoxIcon.Warning, null, null);
                                player.currentMenu = (int)EnumerationManager.Menu.Main;
                                player.currentItem = (int)EnumerationManager.MenuMain.BuyGame;
                                player.padTimer = 0;
                            }

                        }
                    }


                }
                #endregion Enter
                #region Back


                // B is a one-step back from any submenu to the main menu, playing the same creak
                // and select sounds as Return.
                if (padState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B)) //red b or o but clicked
                {
                    // These are two plain ifs in a row, so after the first branch sets the main
                    // menu, the Options test sees the new value. Both of its comparisons then
                    // fail, because the menu is now Main.
                    if (player.currentMenu == (int)EnumerationManager.Menu.ContinueGame)
                    {
                        FXmenuBarCreek.Play();
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.ContinueGame;
                    }
                    if (player.currentMenu == (int)EnumerationManager.Menu.Options)
                    {
                        FXmenuBarCreek.Play();
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.Options;
                    }

                    else if (player.currentMenu == (int)EnumerationManager.Menu.QuitGame)
                    {
                        FXmenuBarCreek.Play();
                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.Dashboard;
                    }
                }

                #endregion





                #region Down
                // D-pad presses move by one entry. The matching stick moves count only when the
                // stick crosses 0.2 in that direction since the last frame, so holding the stick
                // moves one step, not one per frame.
                if (padState.IsButtonDown(Buttons.DPadDown) && lastPadState.IsButtonUp(Buttons.DPadDown))
                {
                    // Moving down uses pitch 0.5 and moving up uses 0.55, so the two directions
                    // sound different.
                    FXmenuBarQuickCreek.Play();
                    player.currentItem += 1;
                    FXmenuMove.Play(1f, 0.5f, 0f);
                }

                if (padState.IsButtonDown(Buttons.DPadUp) && lastPadState.IsButtonUp(Buttons.DPadUp))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem -= 1;
                    FXmenuMove.Play(1f, 0.55f, 0f);
                }

                // Stick up is a positive Y on the gamepad, so it lowers currentItem, the same as
                // D-pad up.
                if ((padState.ThumbSticks.Left.Y > 0.2) && (lastPadState.ThumbSticks.Left.Y < 0.2))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem -= 1;
                    FXmenuMove.Play(1f, 0.55f, 0f);
                }

                // The D-pad and the stick are tested separately, so pressing both in one frame
                // moves two entries. The range checks below then wrap the result.
                if ((padState.ThumbSticks.Left.Y < -0.2) && (lastPadState.ThumbSticks.Left.Y > -0.2))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem += 1;
                    FXmenuMove.Play(1f, 0.5f, 0f);
                }
                #endregion Down



                #endregion User Input

                #region Items

                #region Change Menu
                // currentItem may have gone one past either end above. These checks wrap it within
                // each menu's range, for example 5 becomes 1 and 0 becomes 4 on the full main
                // menu.
                if (player.currentMenu == (int)EnumerationManager.Menu.Main)
                {
                    // Trial mode gives the main menu a fifth entry, so its range is 1 to 5 there
                    // and 1 to 4 otherwise.
                    if (!Guide.IsTrialMode)
                    {
                        if (player.currentItem > 4)
                            player.currentItem = 1;

                        if (player.currentItem < 1)
                            player.currentItem = 4;
                    }
                    else if (Guide.IsTrialMode)
                    {
                        if (player.currentItem > 5)
                            player.currentItem = 1;

                        if (player.currentItem < 1)
                            player.currentItem = 5;
                    }
                }

                // The continue, options, quit and menu 10 screens each have two entries, so the
                // cursor alternates between 1 and 2.
                if (player.currentMenu == (int)EnumerationManager.Menu.ContinueGame)
                {
                    if (player.currentItem > 2)
                        player.currentItem = 1;

                    if (player.currentItem < 1)
                        player.currentItem = 2;
                }






                if (player.currentMenu == 10)
                {
                    if (player.currentItem > 2)
                        player.currentItem = 1;

                    if (player.currentItem < 1)
                        player.currentItem = 2;
                }
                if (player.currentMenu == (int)EnumerationManager.Menu.Options)
                {
                    if (player.currentItem > 2)
                        player.currentItem = 1;

                    if (player.currentItem < 1)
                        player.currentItem = 2;
                }

                if (player.currentMenu == (int)EnumerationManager.Menu.QuitGame)
                {
                    if (player.currentItem > 2)
                        player.currentItem = 1;

                    if (player.currentItem < 1)
                        player.currentItem = 2;
                }
                #endregion Change Menu

                #region Text Bars
                // Each bar eases toward a target X every frame. The selected bar of the open menu
                // slides right by 9 until X is no longer negative, so it can stop up to 8 pixels
                // past 0. Other bars in the open menu settle near -120, and bars of other menus
                // settle near -500.
                foreach (MenuBar bar in myMenuBarList)
                {
                    if (player.currentItem == bar.itemNumber && player.currentMenu == bar.menuNumber)
                    {
                        if (bar.position.X < 0)
                            bar.position.X += 9;
                    }
                    else
                    {
                        if (player.currentMenu != bar.menuNumber)
                        {
                            // Both tests run in the same frame. A bar that arrives just past the
                            // target is pushed 10 one way and 10 back, so it stays put within 10
                            // of the target. For example, from 6 a deselected bar steps down to
                            // -114, then holds there.
                            if (bar.position.X > -500)
                                bar.position.X -= 10;

                            if (bar.position.X < -500)
                                bar.position.X += 10;
                        }

                        if (player.currentMenu == bar.menuNumber)
                        {
                            if (bar.position.X > -120)
                                bar.position.X -= 10;

                            if (bar.position.X < -120)
                                bar.position.X += 10;
                        }
                    }
                }
                #endregion Text Bars

                #endregion Items
            }






            // The pause overlay runs whenever gamePaused is set, whatever gameState says. The
            // gameplay block below requires gamePaused to be false, so the world stands still
            // while this runs.
            if (player.gamePaused == true)
            {
                #region Colors

                // Same colour pulse as the menus, so the pause bars keep pulsing while play is
                // frozen.
                if (player.menuColorDirection == 1)
                {
                    player.menuColor.G += 1;
                    player.menuColor.B += 1;

                    if (player.menuColor.G > 254)
                    {
                        player.menuColorDirection = 2;
                    }

                }

                if (player.menuColorDirection == 2)
                {
                    player.menuColor.G -= 2;
                    player.menuColor.B -= 2;

                    if (player.menuColor.G < 100)
                    {
                        player.menuColorDirection = 1;
                    }
                }

                #endregion Colors

                #region User Input

                // Pause menu navigation uses the same edge rules as the main menu: D-pad on press,
                // and the stick on crossing 0.2.
                if (padState.IsButtonDown(Buttons.DPadDown) && lastPadState.IsButtonUp(Buttons.DPadDown))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem += 1;
                    FXmenuMove.Play(1f, 0.5f, 0f);
                }

                if (padState.IsButtonDown(Buttons.DPadUp) && lastPadState.IsButtonUp(Buttons.DPadUp))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem -= 1;
                    FXmenuMove.Play(1f, 0.55f, 0f);
                }

                if ((padState.ThumbSticks.Left.Y > 0.2) && (lastPadState.ThumbSticks.Left.Y < 0.2))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem -= 1;
                    FXmenuMove.Play(1f, 0.55f, 0f);
                }

                if ((padState.ThumbSticks.Left.Y < -0.2) && (lastPadState.ThumbSticks.Left.Y > -0.2))
                {
                    FXmenuBarQuickCreek.Play();
                    player.currentItem += 1;
                    FXmenuMove.Play(1f, 0.5f, 0f);
                }


                if (padState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) //yes paused
                {
                    // Unpausing puts back the bloom preset at index 1, which the Return branch
                    // replaces with preset 3 for the menus.
                    if (player.currentItem == (int)EnumerationManager.MenuPause.Unpause)
                    {
                        FXmenuBarCreek.Play();
                        bloom.Settings = BloomSettings.PresetSettings[1];

                        player.gamePaused = false;
                        FXmenuSelect.Play(1f, 0.6f, 0f);
                    }


                    // Returning to the main menu from a paused game sets the curtain, changes the
                    // bloom preset, restarts the menu song if music is on, and puts the cursor on
                    // the first main menu entry. The level is left as it is.
                    if (player.currentItem == (int)EnumerationManager.MenuPause.Return)
                    {
                        player.curtainColor.A = 255;
                        bloom.Settings = BloomSettings.PresetSettings[3];
                        if (player.musicOn) MediaPlayer.Play(SONGmenuMusic);

                        FXmenuSelect.Play(1f, 0.5f, 0f);
                        player.gamePaused = false;
                        player.gameState = "Menu";
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                    }
                }

                // B is a quick resume. It unpauses without changing the bloom settings, unlike the
                // Unpause entry.
                if (padState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B)) //red b or o but clicked
                {
                    FXmenuBarCreek.Play();

                    player.gamePaused = false;
                    FXmenuSelect.Play(1f, 0.6f, 0f);
                }


                // The range check only runs when the pause menu is the current menu, wrapping the
                // cursor between its two entries.
                if (player.currentMenu == (int)EnumerationManager.Menu.Pause)
                {
                    if (player.currentItem > 2)
                        player.currentItem = 1;

                    if (player.currentItem < 1)
                        player.currentItem = 2;
                }

                // Only bars that belong to the pause menu are animated here, with the same 9-right
                // and 10-toward -120 easing as the main menu bars.
                foreach (MenuBar bar in myMenuBarList)
                {
                    if (bar.menuNumber == (int)EnumerationManager.Menu.Pause)
                    {


                        if (player.currentItem == bar.itemNumber && player.currentMenu == bar.menuNumber)
                        {
                            if (bar.position.X < 0)
                                bar.position.X += 9;
                        }
                        else
                        {
                            if (player.currentMenu == bar.menuNumber)
                            {

                                if (bar.position.X > -120)
                                    bar.position.X -= 10;

                                if (bar.position.X < -120)
                                    bar.position.X += 10;

                            }
                        }
                    }
                }


                #endregion User Input
                #region Items

                #endregion Items


            }
            else //not paused
            {
                // When not paused, every pause-menu bar slides left by 10 per frame until it is no
                // further right than -500. Only this leftward move is made here.
                foreach (MenuBar bar in myMenuBarList)
                {
                    if (bar.menuNumber == (int)EnumerationManager.Menu.Pause)
                    {
                        if (bar.position.X > -500)
                            bar.position.X -= 10;
                    }

                }

            }









            // Gameplay runs only when the state is Gameplay, the game is not paused and no Guide
            // UI is visible. The perks menu further down lives inside this same block.
            if (player.gameState == "Gameplay" && player.gamePaused == false && (!Guide.IsVisible))
            {

                #region Gameplay





                #region Event loop stuff / Rules of the world

                // Health is clamped at 0 before the death check, so any number of hits in a frame
                // end with health at 0.
                if (player.health < 0)
                {
                    player.health = 0;
                }


                // Death is handled once: gameOver is set at the end, so the blood burst, vibration
                // and defeat sound are not repeated on later frames.
                if (!player.gameOver)
                {
                    if (player.health <= 0)
                    {
                        // Five blood splats with random types from 1 to 6, rotations from -10.0 to
                        // 9.9, and offsets from -20 to 19 pixels around the player.
                        for (int blood1 = 0; blood1 < 5; blood1++)
                        {
                            blood = new Blood();
                            blood.color = new Color(255, 255, 255, 255);
                            blood.origin = new Vector2(125, 125);
                            blood.type = randomizer.Next(1, 7);
                            blood.rotation = randomizer.Next(-100, 100) / 10f;
                            blood.scale = 1;
                            blood.position.X = player.position.X + randomizer.Next(-20, 20);
                            blood.position.Y = player.position.Y + randomizer.Next(-20, 20);
                            myBloodList.Add(blood);
                        }

                        player.vibeDuration = 100;
                        player.vibeRight = 0.4f;
                        player.vibeLeft = 0.4f;

                        FXdefeat.Play();
                        player.gameOver = true;

                    }
                }
                #region Game Over

                // The defeat text grows by 0.01 and fades by one alpha step each frame. From alpha
                // 255 and scale 0.5, it reaches alpha 0 after 255 frames at scale 3.05, and then
                // the state moves to Debrief.
                if (player.gameOver)
                {
                    player.defeatScale += 0.01f;

                    player.defeatColor.A -= 1;
                    // Alpha is a byte, so this test is true only at exactly 0. The values are
                    // reset to 0.5 and 255 so the next death starts the same animation.
                    if (player.defeatColor.A <= 0)
                    {
                        player.defeatScale = 0.5f;
                        player.defeatColor.A = 255;
                        player.curtainColor.A = 255;
                        if (player.musicOn) MediaPlayer.Play(SONGmenuMusic);
                        player.gameState = "Debrief";

                    }
                }

                #endregion Game Over

                #endregion
                #region Colors

                // The same colour pulse carries on during gameplay, for any menu-coloured text
                // drawn over the level.
                if (player.menuColorDirection == 1)
                {
                    player.menuColor.G += 1;
                    player.menuColor.B += 1;

                    if (player.menuColor.G > 254)
                    {
                        player.menuColorDirection = 2;
                    }

                }

                if (player.menuColorDirection == 2)
                {
                    player.menuColor.G -= 2;
                    player.menuColor.B -= 2;

                    if (player.menuColor.G < 100)
                    {
                        player.menuColorDirection = 1;
                    }
                }

                // The level banner set to white at level start fades out one alpha step per frame,
                // down to 0.
                if (player.levelColor.A > 0)
                    player.levelColor.A -= 1;


                #endregion Colors
                #region User Input

                #region Pause Game
                // Back pauses the game. The looping flame sound is stopped, not paused, and the
                // pause menu opens on Unpause. The rest of this frame's gameplay still runs, and
                // from the next frame the block above takes over.
                if (padState.IsButtonDown(Buttons.Back) && lastPadState.IsButtonUp(Buttons.Back))
                {
                    if (FXfireInstance.State == SoundState.Playing)
                    {
                        FXfireInstance.Stop();
                    }
                    FXmenuBarCreek.Play();
                    player.currentMenu = (int)EnumerationManager.Menu.Pause;
                    player.currentItem = (int)EnumerationManager.MenuPause.Unpause;
                    player.gamePaused = true;
                    FXmenuSelect.Play();
                }
                #endregion Pause

                // Everything inside this if freezes while the perks menu is open, including
                // firing, reloading, movement, the camera and all the world updates.
                if (!player.perksMenuOpen) //if your in the perks menu you shouldnt hear sounds of firing or even shoot
                {


                    // Only the weapon in hand counts up its own time counter, one per frame.
                    if (player.currentWeapon == 1)
                        player.pistolTime++;

                    if (player.currentWeapon == 2)
                        player.machinegunTime++;

                    if (player.currentWeapon == 3)
                        player.shotgunTime++;

                    if (player.currentWeapon == 4)
                        player.flamethrowerTime++;

                    if (player.currentWeapon == 5)
                        player.guidedrocketTime++;

                    if (player.currentWeapon == 6)
                        player.plasmaTime++;

                    if (player.currentWeapon == 7)
                        player.rocketTime++;

                    if (player.currentWeapon == 8)
                        player.bugTime++;



                    // While an upgrade is waiting, the upgrade colour's RGB rises by 3 per frame.
                    // The byte values wrap past 255, which makes them cycle.
                    if (player.upgradesAvailable > 0)
                    {
                        player.newUpgradeColor.R += 3;
                        player.newUpgradeColor.G += 3;
                        player.newUpgradeColor.B += 3;
                    }


                    // Upgrades come every 10000 experience per level reached. At
                    // currentUpgradeLevel 1 the first comes at 10000; at level 2 the next needs at
                    // least 20000. At most one upgrade is granted per frame, so a large gain pays
                    // out over several frames.
                    if (player.experiencePoints / player.currentUpgradeLevel >= 10000)
                    {
                        // A negative count is raised to 0 before adding, so the new upgrade leaves
                        // exactly one available.
                        if (player.upgradesAvailable < 0)
                            player.upgradesAvailable = 0;

                        FXnewUpgrade.Play();
                        player.currentUpgradeLevel++;
                        player.upgradesAvailable++;


                    }



                    #region Last Position
                    // This is stored before this frame's movement, so it holds the position the
                    // player had at the end of the last frame.
                    player.lastPosition = player.position;
                    #endregion Last Position
                    #region Reloading

                    // isReloading is worked out again from ammo every frame, so it turns true as
                    // soon as the magazine empties.
                    if (player.currentWeaponAmmo > 0)
                        player.isReloading = false;
                    else
                        player.isReloading = true;

                    if (player.currentWeaponAmmo <= 0)
                    {

                        // With the anxiousLoader perk, each new trigger pull during a reload adds
                        // two reload steps at once.
                        if (player.anxiousLoader)
                        {
                            if (padState.IsButtonDown(Buttons.RightTrigger) && lastPadState.IsButtonUp(Buttons.RightTrigger))
                            {
                                player.reloadTimer += 2;
                            }
                        }






                        // A reload goes in two levels. The weapon's own timer counts frames until
                        // it passes that weapon's threshold, and each pass adds one to the shared
                        // reloadTimer. When reloadTimer passes reload, the magazine refills. For
                        // example, threshold 3 and reload 10 make each step 4 frames and a full
                        // reload 11 steps, so 44 frames.
                        if (player.currentWeapon == 1)
                        {
                            player.pistolReloadTimer++;
                            if (player.pistolReloadTimer > player.pistolReloadThreshold)
                            {
                                player.pistolReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    // A refill always restores currentWeaponMaxAmmo, the capacity
                                    // set for the weapon now held.
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    // The fireReload perk fires seven rockets on every finished
                                    // reload, at the aim angle plus 0 to 6 radians. At one radian
                                    // apart they spread almost all the way round the player.
                                    if (player.fireReload)
                                    {
                                        // The pitch is a random value from -0.10 to 0.09, so
                                        // repeated reload bursts sound slightly different.
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }









                        // Same two-level reload for the machine gun, using its own timer and
                        // threshold. reloadTimer is shared by all weapons, so progress made with
                        // one weapon carries over to the next.
                        if (player.currentWeapon == 2)
                        {
                            player.machinegunReloadTimer++;
                            if (player.machinegunReloadTimer > player.machinegunReloadThreshold)
                            {
                                player.machinegunReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }








                        // Same reload for the shotgun. A lower shotgunReloadThreshold, as set by
                        // the reload perks, shortens each step.
                        if (player.currentWeapon == 3)
                        {
                            player.shotgunReloadTimer++;
                            if (player.shotgunReloadTimer > player.shotgunReloadThreshold)
                            {
                                player.shotgunReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }












                        // Same reload for the flamethrower, paced by the flamethrower reload timer
                        // and threshold.
                        if (player.currentWeapon == 4)
                        {
                            player.flamethrowerReloadTimer++;
                            if (player.flamethrowerReloadTimer > player.flamethrowerReloadThreshold)
                            {
                                player.flamethrowerReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }














                        // Same reload for the guided rocket launcher, using
                        // guidedRocketReloadTimer and its threshold.
                        if (player.currentWeapon == 5)
                        {
                            player.guidedRocketReloadTimer++;
                            if (player.guidedRocketReloadTimer > player.guidedRocketReloadThreshold)
                            {
                                player.guidedRocketReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }















                        // Same reload for the plasma weapon.
                        if (player.currentWeapon == 6)
                        {
                            player.plasmaReloadTimer++;
                            if (player.plasmaReloadTimer > player.plasmaReloadThreshold)
                            {
                                player.plasmaReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }









                        // Same reload for the rocket launcher, which has its own timer, separate
                        // from the guided rockets.
                        if (player.currentWeapon == 7)
                        {
                            player.rocketReloadTimer++;
                            if (player.rocketReloadTimer > player.rocketReloadThreshold)
                            {
                                player.rocketReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }






                        // Same reload for weapon 8, using the bug timer and threshold.
                        if (player.currentWeapon == 8)
                        {
                            player.bugReloadTimer++;
                            if (player.bugReloadTimer > player.bugReloadThreshold)
                            {
                                player.bugReloadTimer = 0;
                                player.reloadTimer++;
                                if (player.reloadTimer > player.reload)
                                {
                                    FXreload.Play();
                                    player.reloadTimer = 0;
                                    player.currentWeaponAmmo = player.currentWeaponMaxAmmo;
                                    player.isReloading = false;
                                    if (player.fireReload)
                                    {
                                        FXrocket.Play(1f, randomizer.Next(-10, 10) / 100f, 0); //future pitch

                                        for (int time = 0; time < 7; time++)
                                        {
                                            bullet = new Bullet();
                                            bullet.type = 7;
                                            bullet.damage = player.bulletDamage;
                                            bullet.texture = TEXrocket;
                                            bullet.rotation = player.rotationTop + time;
                                            bullet.visualRotation = bullet.rotation;
                                            bullet.position = player.position;
                                            bullet.origin = new Vector2(70, 35);
                                            bullet.color = Color.White;
                                            bullet.scale = 0.15f;
                                            bullet.rocketLightScale = bullet.scale * 10;
                                            bullet.speed = 3f;
                                            bullet.acceleration = 0.5f;
                                            myBulletList.Add(bullet);
                                        }
                                    }
                                }
                            }
                        }


                    }
                    #endregion Reloading

                    #region Slowed
                    // While slowed, speed is forced to slowedSpeed every frame until slowedTimer
                    // passes slowedThreshold. The timer is not reset in this method.
                    if (!player.unstoppable)
                    {
                        if (player.isSlowed == true)
                        {
                            player.speed = player.slowedSpeed;
                            player.slowedTimer++;
                            if (player.slowedTimer > player.slowedThreshold)
                            {
                                player.isSlowed = false;
                            }
                        }
                    }
                    else
                    {
                        // The unstoppable perk cancels any slow and moves the timer past its
                        // threshold, so a leftover slow cannot take effect again.
                        player.isSlowed = false;
                        player.slowedTimer = player.slowedThreshold + 1;
                    }
                    #endregion Slowed

                    #region Perks special bullets

                    // fireBulletsActive is only ever set here, never cleared in this method, so
                    // once the perk is taken the extra fire bullets stay on.
                    if (player.fireBullet == true)
                    {
                        player.fireBulletsActive = true;
                    }

                    #endregion Perks special bullets

                    #region healthregen
                    // Regeneration ticks every healthRegenThreshold + 1 frames. Each regen perk
                    // adds 1, so with both, health at 99 rises to 101 on one tick.
                    player.healthRegenTimer++;
                    if (player.healthRegenTimer > player.healthRegenThreshold)
                    {
                        player.healthRegenTimer = 0;

                        if (player.health < 100)
                        {
                            if (player.healthRegen1)
                                player.health += 1;
                            if (player.healthRegen2)
                                player.health += 1;
                        }


                    }
                    #endregion healthregen


                    #region Pause Upgrades

                    // A waiting upgrade opens the perks menu on its own, as long as unchosen perks
                    // remain. Because this sits inside the not-in-menu check, it runs once per
                    // opening. After a perk is picked, it runs again next frame while
                    // upgradesAvailable is still positive.
                    if (myAvailablePerksList.Count > 0)
                    {
                        if (player.upgradesAvailable > 0)
                        {

                            FXmenuSelect.Play(1f, 0.5f, 0f);
                            if (FXfireInstance.State == SoundState.Playing)
                            {
                                FXfireInstance.Stop();
                            }
                            FXmenuSelect.Play(1f, 0.7f, 0f);


                            // All six slots are cleared to NONE first, so a slot the new shortlist
                            // leaves empty does not keep an old perk.
                            player.perkSlot0 = (int)Perks.NONE;
                            player.perkSlot1 = (int)Perks.NONE;
                            player.perkSlot2 = (int)Perks.NONE;
                            player.perkSlot3 = (int)Perks.NONE;
                            player.perkSlot4 = (int)Perks.NONE;
                            player.perkSlot5 = (int)Perks.NONE;
                            myPerkShortList.Clear();
                            // addPerksToUpgradeMenu fills myPerkShortList. Each entry's
                            // menuNumber, from 0 to 5, picks the slot it fills, and its number is
                            // the perk id that the selection code below matches.
                            addPerksToUpgradeMenu();


                            foreach (Perk showPerk in myPerkShortList)
                            {
                                if (showPerk.menuNumber == 0) { player.perkSlot0 = showPerk.number; }
                                if (showPerk.menuNumber == 1) { player.perkSlot1 = showPerk.number; }
                                if (showPerk.menuNumber == 2) { player.perkSlot2 = showPerk.number; }
                                if (showPerk.menuNumber == 3) { player.perkSlot3 = showPerk.number; }
                                if (showPerk.menuNumber == 4) { player.perkSlot4 = showPerk.number; }
                                if (showPerk.menuNumber == 5) { player.perkSlot5 = showPerk.number; }
                            }


                            // The cursor starts at slot 0 and skips empty slots. The checks run in
                            // rising order, so empty slots in a row are skipped in turn. If slots
                            // 0 and 1 are empty, the cursor moves 0 to 1 to 2. If all six are
                            // empty, it ends at 6.
                            player.perkMenuNumber = 0;
                            if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber += 1;
                            if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber += 1;
                            if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber += 1;
                            if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber += 1;
                            if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber += 1;
                            if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber += 1;


                            foreach (Perk showDescripPerk in myPerkShortList)
                            {
                                if (showDescripPerk.menuNumber == player.perkMenuNumber)
                                {
                                    // The chosen perk's description is wrapped to fit a 500 by 300
                                    // box in the perks menu font. Whenever the cursor moves, the
                                    // text is parsed again in the same way.
                                    player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                                }

                            }



                            player.perksMenuOpen = true;
                        }
                    }
                        #endregion Pause Upgrades

                    #region Camera

                    #region @Camera

                    // The camera follows the player, but its centre is clamped to X 150 to 650 and
                    // Y -100 to 800, so near the map edges the view stops and the player moves
                    // within it.
                    camera.cameraPosition = player.position;

                    //constrain camera to perimter of map(well, if the screen can see the end thats really bad)
                    if (camera.cameraPosition.X < 150)
                        camera.cameraPosition.X = 150;

                    if (camera.cameraPosition.X > 650)
                        camera.cameraPosition.X = 650;

                    if (camera.cameraPosition.Y < -100)
                        camera.cameraPosition.Y = -100;

                    if (camera.cameraPosition.Y > 800)
                        camera.cameraPosition.Y = 800;




                    // The player is kept within X -450 to 1250 and Y -400 to 1100. This runs
                    // before this frame's movement, so the position left after a frame can be up
                    // to one step outside these bounds until the next frame.
                    if (player.position.X < -450)
                        player.position.X = -450;

                    if (player.position.X > 1250)
                        player.position.X = 1250;

                    if (player.position.Y < -400)
                        player.position.Y = -400;

                    if (player.position.Y > 1100)
                        player.position.Y = 1100;


                    if (player.screenShakeDuration > 0)
                    {
                        float shakeX, shakeY;
                        // Random.Next's upper bound is exclusive, so an amount a gives offsets
                        // from -a/10 to (a-1)/10. For example, amount 30 shakes up to about 3
                        // pixels. The amount falls by one per frame down to 10, so a long shake
                        // ends at about 1 pixel.
                        shakeX = randomizer.Next(-player.screenShakeAmount, player.screenShakeAmount) / 10f;
                        shakeY = randomizer.Next(-player.screenShakeAmount, player.screenShakeAmount) / 10f;



                        if (player.screenShakeAmount > 10)
                            player.screenShakeAmount--;

                        // The duration counts down one frame at a time. The shake offsets go only
                        // to the camera, not to the player.
                        player.screenShakeDuration--;
                        camera.cameraPosition.X += shakeX;
                        camera.cameraPosition.Y += shakeY;

                    }
                    /// reversed because to move camera in a direction everything else moves opposite distances, so essentially I just did a reverse because its easier to move the player.
                    camera.Position = -camera.cameraPosition;
                    #endregion Camera
                    #endregion Camera

                    #region Movement

                    // If speed is above maxSpeed, for example after acceleration overshoots or a
                    // slow ends, it falls by 0.05 per frame instead of dropping at once.
                    if (player.speed > player.maxSpeed)
                    {
                        player.speed -= 0.05f;
                    }

                    // The body moves along its facing angle, rotationBottom, at the current speed.
                    // It keeps going along that angle while decelerating after the stick is
                    // released.
                    player.position.X += (float)Math.Cos(player.rotationBottom) * player.speed;
                    player.position.Y += (float)Math.Sin(player.rotationBottom) * player.speed;

                    #region Control Movement

                    // A dead zone of 0.2 on each stick axis decides between steering with
                    // acceleration and coasting with deceleration.
                    if ((padState.ThumbSticks.Left.X > 0.2f) || (padState.ThumbSticks.Left.X < -0.2f) || (padState.ThumbSticks.Left.Y > 0.2f) || (padState.ThumbSticks.Left.Y < -0.2f))
                    {
                        // Stick Y is positive upward, but screen Y grows downward, so Y is negated
                        // before Atan2 to get a screen angle.
                        float targetAngle = (float)Math.Atan2(-GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y, GamePad.GetState(controllingPlayer).ThumbSticks.Left.X);
                        //turn
                        float changeAngle = MathHelper.WrapAngle(targetAngle - player.rotationBottom) * player.turnSpeed;
                        player.rotationBottom += changeAngle;


                        // Acceleration is added only while below maxSpeed, so speed can overshoot
                        // by less than one acceleration step. The decay at the top of the movement
                        // section then trims it.
                        if (player.speed < player.maxSpeed)
                        {
                            player.speed += player.acceleration;
                        }




                        // The walk animation steps through frames 1 to 29, one step every
                        // frameThreshold frames, and only while the stick is steering.
                        player.frameTimer++;
                        if (player.frameTimer >= player.frameThreshold)
                        {
                            player.frame++;
                            player.frameTimer = 0;
                            if (player.frame > 29)
                            {
                                player.frame = 1;
                            }



                        }
                    }
                    else
                    {
                        if ((padState.ThumbSticks.Left.X < 0.2f) && (padState.ThumbSticks.Left.X > -0.2f) && (padState.ThumbSticks.Left.Y < 0.2f) && (padState.ThumbSticks.Left.Y > -0.2f))
                        {
                            if (player.speed > 0)
                            {
                                // Speed drops by decceleration each frame, and anything under
                                // 0.075 is snapped to 0, so speed settles at exactly 0 and does
                                // not hover just above it.
                                player.speed -= player.decceleration;
                            }
                            if (player.speed < 0.075f)
                            {
                                player.speed = 0;
                            }

                        }

                    }
                    #endregion Control Movement

                    #region Bottom Rotation

                    // The right stick aims the upper body, rotationTop, independently of movement.
                    // It turns a tenth of the remaining wrapped angle each frame: a 1-radian gap
                    // closes by 0.1, then 0.09, and so on.
                    if ((padState.ThumbSticks.Right.X > 0.2f) || (padState.ThumbSticks.Right.X < -0.2f) || (padState.ThumbSticks.Right.Y > 0.2f) || (padState.ThumbSticks.Right.Y < -0.2f))
                    {
                        float targetAngleRight = (float)Math.Atan2(-GamePad.GetState(controllingPlayer).ThumbSticks.Right.Y, GamePad.GetState(controllingPlayer).ThumbSticks.Right.X);
                        //turn
                        float changeAngleRight = MathHelper.WrapAngle(targetAngleRight - player.rotationTop) * 0.1f;
                        player.rotationTop += changeAngleRight;


                    }
                    #endregion Bottom Rotation


                    #endregion Movement

                    #region Fire




                    // The fire timers count every frame whether or not the trigger is held, so the
                    // first shot after a pause in firing can come at once.
                    player.fireTimer++;
                    player.weaponPowerUpTimer++;
                    player.fireBulletTimer++;

                    if (padState.IsButtonDown(Buttons.RightTrigger)) //RightTrigger      
                    {
                        // Firing needs ammo, unless the ammoWithin perk is held; with it, firing
                        // goes on with an empty magazine and is paid for in health.
                        if (player.currentWeaponAmmo > 0 || player.ammoWithin)
                        {

                            // A weapon power-up gives fireTimer an extra tick every
                            // fireThreshold/2 + 1 frames, so the weapon thresholds below are
                            // reached sooner.
                            if (player.weaponPowerUpActive == true)
                            {
                                if (player.weaponPowerUpTimer > player.fireThreshold / 2)
                                {
                                    player.weaponPowerUpTimer = 0;
                                    player.fireTimer++;
                                }
                            }

                            // The flame sound is one looping instance. It is started only when not
                            // already playing, and is paused when the trigger is released.
                            if (player.currentWeapon == 4)
                            {
                                if (FXfireInstance.State != SoundState.Playing)
                                {
                                    FXfireInstance.Play();
                                }
                            }

                            // Fire bullets from the perk come on their own timer, beside the
                            // weapon's shots, at most one per fireBulletThreshold + 1 frames.
                            if (player.fireBulletsActive)
                            {
                                if (player.fireBulletTimer > player.fireBulletThreshold)
                                {
                                    createFireBullet();
                                    player.fireBulletTimer = 0;
                                }
                            }
                            if (player.currentWeapon == 1)
                            {

                                // A pistol shot fires when fireTimer passes pistolThreshold, so
                                // shots come every pistolThreshold + 1 frames while held.
                                if (player.fireTimer > player.pistolThreshold)
                                {
                                    createPistolBullet();
                                    player.fireTimer = 0;
                                    // Without ammoWithin, each shot costs one round. With it, a
                                    // shot costs a round while any remain, then 2 health while
                                    // health is above 10. From 11 health a shot leaves 9, and
                                    // further shots are free.
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;




                                }
                            }


                            if (player.currentWeapon == 2)
                            {

                                // The machine gun uses the same firing and ammo rules with its own
                                // threshold.
                                if (player.fireTimer > player.machinegunThreshold)
                                {
                                    createMachineGunBullet();
                                    player.fireTimer = 0;
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;

                                }


                            }
                            if (player.currentWeapon == 3)
                            {

                                // The shotgun fires through createShotGunBullet with the same ammo
                                // and ammoWithin health rules.
                                if (player.fireTimer > player.shotgunThreshold)
                                {
                                    createShotGunBullet();
                                    player.fireTimer = 0;
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;
                                }
                            }
                            if (player.currentWeapon == 4)
                            {

                                // The flamethrower branch changes neither ammo nor health here.
                                // With the chamberSpeed perk its threshold becomes 0, and since
                                // fireTimer is at least 1 after each frame's increment, a flame is
                                // then created every frame.
                                if (player.fireTimer > player.flamethrowerThreshold)
                                {
                                    createFlameThrowerBullet();
                                    player.fireTimer = 0;
                                }
                            }



                            if (player.currentWeapon == 5)
                            {

                                // Guided rockets follow the same ammo and ammoWithin rules with
                                // their own threshold.
                                if (player.fireTimer > player.guidedRocketThreshold)
                                {
                                    createGuidedRocketLauncherBullet();
                                    player.fireTimer = 0;
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;
                                }
                            }




                            if (player.currentWeapon == 6)
                            {

                                // Plasma follows the same ammo and ammoWithin rules with
                                // plasmaThreshold.
                                if (player.fireTimer > player.plasmaThreshold)
                                {
                                    createPlasmaBullet();
                                    player.fireTimer = 0;
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;
                                }
                            }


                            if (player.currentWeapon == 7)
                            {

                                // Rockets follow the same rules with rocketThreshold.
                                if (player.fireTimer > player.rocketThreshold)
                                {
                                    createRocketLauncherBullet();
                                    player.fireTimer = 0;
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;
                                }
                            }




                            if (player.currentWeapon == 8)
                            {

                                // Weapon 8 follows the same rules with bugThreshold.
                                if (player.fireTimer > player.bugThreshold)
                                {
                                    createBugBullet();
                                    player.fireTimer = 0;
                                    if (!player.ammoWithin)
                                        player.currentWeaponAmmo -= 1;
                                    else
                                        if (player.currentWeaponAmmo > 0)
                                            player.currentWeaponAmmo -= 1;
                                        else
                                            if (player.currentWeaponAmmo <= 0 && player.health > 10)
                                                player.health -= 2;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Releasing the trigger pauses the flame loop, so the next pull resumes
                        // it.
                        if (FXfireInstance.State == SoundState.Playing)
                        {
                            FXfireInstance.Pause();
                        }
                    }
                    #endregion Fire

                    #region Update Stuff



                    // The world helpers run after input and firing, so they see this frame's new
                    // bullets and player position. None of them run while the perks menu is open
                    // or the game is paused.
                    updateEnemies();
                    updateBullets();
                    updateAfterEffects();
                    updateBlood();
                    updateParticles();
                    updateIce();
                    updateWeaponPickups();
                    updateBonusPickups();
                    updateExplosions();
                    updateMessage();
                    updateSparks();
                    updateActiveBonus();

                    // manageLevels runs last, after every update for this frame.
                    manageLevels();
                    #endregion Update Stuff
                }

                // This runs in the same frame the menu was opened above, and on every frame after
                // while it stays open. The world stays frozen because the block above is skipped.
                if (player.perksMenuOpen) //perks menu is open
                {
                    if (FXfireInstance.State == SoundState.Playing)
                    {
                        FXfireInstance.Pause();
                    }

                    #region Paused Input
                    #region Should add perk?


                    // A applies the shortlisted perk whose menuNumber matches the cursor. Each
                    // perk id from 1 to 40 has its own effect, and most also take the perk out of
                    // myAvailablePerksList so it is not offered again.
                    if (padState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A))
                    {
                        FXmenuSelect.Play(1f, 0.7f, 0f);

                        // myPerkShortList is being walked here, so chosen entries are gathered in
                        // myPerkShortDeleteList and removed after the loop. Removing from a List
                        // during its own foreach would throw InvalidOperationException.
                        foreach (Perk showPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showPerk.menuNumber)
                            {
                                // Each run-speed perk raises maxSpeed by 0.5. Speed then builds up
                                // to the new cap through acceleration.
                                if (showPerk.number == 1) { player.increasedRunSpeed1 = true; player.maxSpeed += 0.5f; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 2) { player.increasedRunSpeed2 = true; player.maxSpeed += 0.5f; myAvailablePerksList.Remove(showPerk); }

                                // The accuracy perks lower the accuracy figures by different
                                // amounts per weapon, then setGunAttributes is called so the
                                // weapon in hand picks up the new values.
                                if (showPerk.number == 3) { player.increasedAccuracy1 = true; player.machinegunAccuracy -= 3; player.shotgunAccuracy -= 2; player.rocketAccuracy -= 1; player.plasmaAccuracy -= 1; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 4) { player.increasedAccuracy2 = true; player.laserSite = true; player.machinegunAccuracy -= 3; player.shotgunAccuracy -= 1; player.rocketAccuracy -= 1; player.plasmaAccuracy -= 1; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }

                                // Each reload perk takes one frame off every weapon's reload step
                                // threshold except the flamethrower's. With reload 10, each perk
                                // shortens a reload by 11 frames.
                                if (showPerk.number == 5) { player.increasedReload1 = true; player.pistolReloadThreshold -= 1; player.machinegunReloadThreshold -= 1; player.shotgunReloadThreshold -= 1; player.rocketReloadThreshold -= 1; player.plasmaReloadThreshold -= 1; player.bugReloadThreshold -= 1; player.guidedRocketReloadThreshold -= 1; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 6) { player.increasedReload2 = true; player.pistolReloadThreshold -= 1; player.machinegunReloadThreshold -= 1; player.shotgunReloadThreshold -= 1; player.rocketReloadThreshold -= 1; player.plasmaReloadThreshold -= 1; player.bugReloadThreshold -= 1; player.guidedRocketReloadThreshold -= 1; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 7) { player.fireReload = true; myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 8) { player.fireBullet = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 9) { player.increasedReaction1 = true; player.reactionTime -= 4; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 10) { player.increasedReaction2 = true; player.reactionTime -= 4; myAvailablePerksList.Remove(showPerk); }
                                // This perk cuts health to a third, for example 90 to 30, and sets
                                // every enemy's health to 0. Removing the dead is left to the
                                // enemy update.
                                if (showPerk.number == 11) { player.loseHealthKillEverything = true; player.health = player.health / 3; foreach (Enemy deadEnemy in myEnemyList) { deadEnemy.health = 0; } myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 12) { player.poisonSkin1 = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 13) { player.poisonSkin2 = true; myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 14) { player.meleeAttack = true; myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 15) { player.dodge = true; myAvailablePerksList.Remove(showPerk); }

                                // ammoManiac raises every capacity, and doubles the flamethrower's
                                // by adding maxFlame to itself.
                                if (showPerk.number == 16) { player.ammoManiac = true; player.maxPistolBullets += 5; player.maxRockets += 3; player.maxMachineGun += 10; player.maxFlame += player.maxFlame; player.maxPlasma += 5; player.maxShotgun += 1; player.maxBUG += 2; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 17) { player.ammoWithin = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 18) { player.anxiousLoader = true; myAvailablePerksList.Remove(showPerk); }
                                // muzzleVelocity raises each weapon's bullet speed by between 1
                                // and 5, with the smallest rise, 1, for the flamethrower.
                                if (showPerk.number == 19) { player.muzzleVelocity = true; player.pistolBulletSpeed += 5; player.machinegunBulletSpeed += 5; player.shotgunBulletSpeed += 4; player.flamethrowerBulletSpeed += 1; player.rocketBulletSpeed += 2; player.guidedRocketBulletSpeed += 2; player.plasmaBulletSpeed += 5; player.bugBulletSpeed += 4; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }
                                // chamberSpeed lowers every fire threshold. The flamethrower's is
                                // subtracted from itself and so becomes 0.
                                if (showPerk.number == 20) { player.chamberSpeed = true; player.pistolThreshold -= 10; player.machinegunThreshold -= 2; player.shotgunThreshold -= 10; player.flamethrowerThreshold -= player.flamethrowerThreshold; player.rocketThreshold -= 5; player.guidedRocketThreshold -= 5; player.plasmaThreshold -= 2; player.bugThreshold -= 20; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 21) { player.doctor = true; myAvailablePerksList.Remove(showPerk); }
                                // Fast reloads take 7 off the reload step count. The capacities of
                                // the flamethrower and shotgun lose half of themselves, rounded
                                // down, so they never reach 0.
                                if (showPerk.number == 22) { player.fastReloader = true; player.reload -= 7; player.maxPistolBullets -= 5; player.maxRockets -= 1; player.maxMachineGun -= 10; player.maxFlame -= player.maxFlame / 2; player.maxPlasma -= 5; player.maxShotgun -= player.maxShotgun / 2; player.maxBUG -= 1; player.setGunAttributes(); myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 23) { player.healthRegen1 = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 24) { player.healthRegen2 = true; myAvailablePerksList.Remove(showPerk); }

                                if (showPerk.number == 25) { player.monsterVision = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 26) { player.poisonBullets = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 27) { player.unstoppable = true; myAvailablePerksList.Remove(showPerk); }
                                // The random weapon perk picks a weapon id from 1 to 8
                                // (Random.Next's upper bound is exclusive) and fills it to that
                                // weapon's capacity. Ids 5 and 7 both take maxRockets. The flame
                                // loop is paused first in case the flamethrower is being dropped.
                                if (showPerk.number == 28)
                                {
                                    createMessage("RANDOM WEAPON", 2);
                                    if (FXfireInstance.State == SoundState.Playing)
                                    {
                                        FXfireInstance.Pause();
                                    }
                                    player.currentWeapon = randomizer.Next(1, 9);

                                    if (player.currentWeapon == 1)
                                        player.currentWeaponAmmo = player.maxPistolBullets;

                                    if (player.currentWeapon == 2)
                                        player.currentWeaponAmmo = player.maxMachineGun;

                                    if (player.currentWeapon == 3)
                                        player.currentWeaponAmmo = player.maxShotgun;

                                    if (player.currentWeapon == 4)
                                        player.currentWeaponAmmo = player.maxFlame;

                                    if (player.currentWeapon == 5)
                                        player.currentWeaponAmmo = player.maxRockets;

                                    if (player.currentWeapon == 6)
                                        player.currentWeaponAmmo = player.maxPlasma;

                                    if (player.currentWeapon == 7)
                                        player.currentWeaponAmmo = player.maxRockets;

                                    if (player.currentWeapon == 8)
                                        player.currentWeaponAmmo = player.maxBUG;


                                    // currentWeaponMaxAmmo is set from the fresh fill so later
                                    // reloads refill to this weapon's capacity. setGunAttributes
                                    // and checkPerks then bring the rest of the weapon state up to
                                    // date.
                                    player.currentWeaponMaxAmmo = player.currentWeaponAmmo;
                                    player.setGunAttributes();
                                    player.checkPerks();
                                    myAvailablePerksList.Remove(showPerk);
                                }
                                if (showPerk.number == 29) { player.radioactive = true; myAvailablePerksList.Remove(showPerk); }
                                // pyromaniac adds 5 to rocket damage and 1 to guided rocket
                                // damage.
                                if (showPerk.number == 30) { player.pyromaniac = true; player.rocketBulletDamage += 5; player.guidedRocketBulletDamage += 1; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 31) { player.jinxed = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 32) { player.immortal = true; myAvailablePerksList.Remove(showPerk); }
                                // Random.Next(1, 100) returns 1 to 99. Rolls of 61 to 99, 39 of
                                // the 99, set health to 0, and the death check ends the game on
                                // the next gameplay frame. Rolls of 1 to 60 add 50000 experience,
                                // which the upgrade check pays out as several upgrades over later
                                // frames.
                                if (showPerk.number == 33) { player.fatallottery = true; int random = randomizer.Next(1, 100); if (random > 60) player.health = 0; if (random <= 60) player.experiencePoints += 50000; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 34) { player.evileyes = true; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 35) { player.bonusEconomist = true; player.bonusEconomyBonus = 350; myAvailablePerksList.Remove(showPerk); }



                                // Perks 36 and 37 each add one bug ricochet, so taking both gives
                                // two more.
                                if (showPerk.number == 36) { player.bugRicochetQuantity += 1; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 37) { player.bugRicochetQuantity += 1; myAvailablePerksList.Remove(showPerk); }
                                if (showPerk.number == 38) { player.bugUnlimited = true; myAvailablePerksList.Remove(showPerk); }

                                // Perks 39 and 40 raise fireBulletQuantity but are not removed
                                // from myAvailablePerksList, so they can be offered again.
                                if (showPerk.number == 39) { player.fireBulletQuantity += 1; }
                                if (showPerk.number == 40) { player.fireBulletQuantity += 1; }

                                // Any match closes the menu, uses up one upgrade and marks the
                                // entry for removal. If more upgrades remain, the opening code
                                // builds a fresh shortlist on the next frame.
                                player.perksMenuOpen = false;
                                myPerkShortDeleteList.Add(showPerk);
                                player.upgradesAvailable--;
                            }
                        }
                        foreach (Perk remove in myPerkShortDeleteList)
                        {
                            myPerkShortList.Remove(remove);
                        }
                        myPerkShortDeleteList.Clear();

                    }

                    #endregion should add perk
                    #region Down
                    // D-pad down moves the cursor one slot and skips empty slots upward in turn.
                    // The description is parsed again for the new slot.
                    if (padState.IsButtonDown(Buttons.DPadDown) && lastPadState.IsButtonUp(Buttons.DPadDown))
                    {
                        FXmenuMove.Play(1f, 0.5f, 0f);

                        player.perkMenuNumber++;
                        if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber += 1;

                        foreach (Perk showDescripPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showDescripPerk.menuNumber)
                            {
                                player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                            }
                        }
                    }

                    #endregion Down
                    #region Up
                    // Up moves the cursor one slot and skips empty slots downward, checking from
                    // slot 5 to 0 so empty slots in a row are passed in one press.
                    if (padState.IsButtonDown(Buttons.DPadUp) && lastPadState.IsButtonUp(Buttons.DPadUp))
                    {
                        FXmenuMove.Play(1f, 0.55f, 0f);
                        player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber -= 1;

                        foreach (Perk showDescripPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showDescripPerk.menuNumber)
                            {
                                player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                            }
                        }
                    }

                    // The stick is handled like the D-pad, on a crossing of 0.2 since the last
                    // frame, so pressing both in one frame moves two slots.
                    if ((padState.ThumbSticks.Left.Y > 0.2) && (lastPadState.ThumbSticks.Left.Y < 0.2))
                    {
                        FXmenuMove.Play(1f, 0.55f, 0f);
                        player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber -= 1;

                        foreach (Perk showDescripPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showDescripPerk.menuNumber)
                            {
                                player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                            }
                        }

                    }

                    if ((padState.ThumbSticks.Left.Y < -0.2) && (lastPadState.ThumbSticks.Left.Y > -0.2))
                    {
                        FXmenuMove.Play(1f, 0.5f, 0f);

                        player.perkMenuNumber++;
                        if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber += 1;

                        foreach (Perk showDescripPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showDescripPerk.menuNumber)
                            {
                                player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                            }
                        }

                    }

                    // These wrap checks run every frame the menu is open, not only after a move.
                    // Past the last index, for example 3 with three perks, the cursor returns to 0
                    // and skips empty slots upward.
                    if (player.perkMenuNumber > myPerkShortList.Count - 1)
                    {
                        player.perkMenuNumber = 0;
                        if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber += 1;
                        if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber += 1;

                        foreach (Perk showDescripPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showDescripPerk.menuNumber)
                            {
                                player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                            }
                        }
                    }

                    // Below 0, the cursor goes to the last index, Count - 1, and skips empty slots
                    // downward from there.
                    if (player.perkMenuNumber < 0)
                    {
                        player.perkMenuNumber = myPerkShortList.Count - 1;
                        if (player.perkMenuNumber == 5 && player.perkSlot5 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 4 && player.perkSlot4 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 3 && player.perkSlot3 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 2 && player.perkSlot2 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 1 && player.perkSlot1 == (int)Perks.NONE) player.perkMenuNumber -= 1;
                        if (player.perkMenuNumber == 0 && player.perkSlot0 == (int)Perks.NONE) player.perkMenuNumber -= 1;

                        foreach (Perk showDescripPerk in myPerkShortList)
                        {
                            if (player.perkMenuNumber == showDescripPerk.menuNumber)
                            {
                                player.parsedPerkDescription = parseText(showDescripPerk.description, FONTperksMenu, new Rectangle(0, 0, 500, 300));// software scaling!!

                            }
                        }
                    }
                    #endregion Up

                    #endregion Paused Input
                }
                #endregion User Input
                #endregion Gameplay
            }




            // The debrief screen shows after a death, or after manageLevels moves the state here,
            // and waits for a button.
            if (player.gameState == "Debrief")
            {
                #region Colors

                if (player.menuColorDirection == 1)
                {
                    player.menuColor.G += 1;
                    player.menuColor.B += 1;

                    if (player.menuColor.G > 254)
                    {
                        player.menuColorDirection = 2;
                    }

                }

                if (player.menuColorDirection == 2)
                {
                    player.menuColor.G -= 2;
                    player.menuColor.B -= 2;

                    if (player.menuColor.G < 100)
                    {
                        player.menuColorDirection = 1;
                    }
                }

                #endregion Colors
                #region User Input



                // In the debrief any of A, B, X, Y, Start or Back continues. Below level 10, or
                // after a death, a level is played; a won level 10 shows the victory screen.
                if (padState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) //blue a & x moves onto next level if possible return to menu
                {
                    FXmenuSelect.Play(1f, 0.5f, 0f);

                    // After a win below level 10, the level goes up by one and is saved before the
                    // reset, so a save made after level 9 holds level 10. After a death the level
                    // stays the same and is replayed. Both the level test and the increment read
                    // gameOver before resetLevel runs.
                    if (saveData.level < 10 || player.gameOver)
                    {
                        player.curtainColor.A = 255;

                        if (!player.gameOver)
                            saveData.level += 1;

                        if (!Guide.IsTrialMode)
                        {
                            // Saving is skipped in trial mode, the same as loading on the continue
                            // menu.
                            InitiateSave();
                        }

                        resetLevel();
                        player.gameState = "Gameplay";

                    }
                    else
                    {
                        // After winning level 10, the level is not raised and the state goes to
                        // the victory screen.
                        FXmenuSelect.Play();
                        player.gameState = "WinGame";
                    }
                }

                // B does the same as A. The six button blocks are separate ifs, so two buttons
                // first pressed in the same frame each run their block.
                if (padState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B))
                {
                    FXmenuSelect.Play(1f, 0.5f, 0f);

                    if (saveData.level < 10 || player.gameOver)
                    {
                        player.curtainColor.A = 255;

                        if (!player.gameOver)
                            saveData.level += 1;

                        if (!Guide.IsTrialMode)
                        {
                            InitiateSave();
                        }

                        resetLevel();
                        player.gameState = "Gameplay";

                    }
                    else
                    {
                        FXmenuSelect.Play();
                        player.gameState = "WinGame";

                    }
                }

                // X does the same as A.
                if (padState.IsButtonDown(Buttons.X) && lastPadState.IsButtonUp(Buttons.X))
                {
                    FXmenuSelect.Play(1f, 0.5f, 0f);

                    if (saveData.level < 10 || player.gameOver)
                    {
                        player.curtainColor.A = 255;

                        if (!player.gameOver)
                            saveData.level += 1;

                        if (!Guide.IsTrialMode)
                        {
                            InitiateSave();
                        }

                        resetLevel();
                        player.gameState = "Gameplay";

                    }
                    else
                    {
                        FXmenuSelect.Play();
                        player.gameState = "WinGame";

                    }
                }

                // Y does the same as A.
                if (padState.IsButtonDown(Buttons.Y) && lastPadState.IsButtonUp(Buttons.Y))
                {
                    FXmenuSelect.Play(1f, 0.5f, 0f);

                    if (saveData.level < 10 || player.gameOver)
                    {
                        player.curtainColor.A = 255;

                        if (!player.gameOver)
                            saveData.level += 1;

                        if (!Guide.IsTrialMode)
                        {
                            InitiateSave();
                        }

                        resetLevel();
                        player.gameState = "Gameplay";

                    }
                    else
                    {
                        FXmenuSelect.Play();
                        player.gameState = "WinGame";

                    }
                }

                // Start does the same as A.
                if (padState.IsButtonDown(Buttons.Start) && lastPadState.IsButtonUp(Buttons.Start))
                {
                    FXmenuSelect.Play(1f, 0.5f, 0f);

                    if (saveData.level < 10 || player.gameOver)
                    {
                        player.curtainColor.A = 255;

                        if (!player.gameOver)
                            saveData.level += 1;

                        if (!Guide.IsTrialMode)
                        {
                            InitiateSave();
                        }

                        resetLevel();
                        player.gameState = "Gameplay";

                    }
                    else
                    {
                        FXmenuSelect.Play();
                        player.gameState = "WinGame";

                    }
                }

                // Back does the same as A.
                if (padState.IsButtonDown(Buttons.Back) && lastPadState.IsButtonUp(Buttons.Back))
                {
                    FXmenuSelect.Play(1f, 0.5f, 0f);

                    if (saveData.level < 10 || player.gameOver)
                    {
                        player.curtainColor.A = 255;

                        if (!player.gameOver)
                            saveData.level += 1;

                        if (!Guide.IsTrialMode)
                        {
                            InitiateSave();
                        }

                        resetLevel();
                        player.gameState = "Gameplay";

                    }
                    else
                    {
                        FXmenuSelect.Play();
                        player.gameState = "WinGame";

                    }
                }

                #endregion User Input
            }


            // The victory screen keeps the colour pulse and returns to the main menu on any of six
            // buttons.
            if (player.gameState == "WinGame")
            {
                #region Colors

                if (player.menuColorDirection == 1)
                {
                    player.menuColor.G += 1;
                    player.menuColor.B += 1;

                    if (player.menuColor.G > 254)
                    {
                        player.menuColorDirection = 2;
                    }

                }

                if (player.menuColorDirection == 2)
                {
                    player.menuColor.G -= 2;
                    player.menuColor.B -= 2;

                    if (player.menuColor.G < 100)
                    {
                        player.menuColorDirection = 1;
                    }
                }

                #endregion Colors
                #region User Input
                // Input is ignored until padTimer passes padThreshold. Each accepted press resets
                // it to 0, so a held button does not go straight through the next screen's timed
                // checks.
                player.padTimer++;
                if (player.padTimer > player.padThreshold)
                {

                    if (padState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A))
                    {
                        // Each button returns to the main menu with the first entry selected and
                        // the curtain at full, the same for all six buttons.
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.padTimer = 0;
                        player.curtainColor.A = 255;

                        FXmenuSelect.Play();

                        player.gameState = "Menu";
                    }

                    if (padState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B))
                    {
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.padTimer = 0;
                        player.curtainColor.A = 255;

                        FXmenuSelect.Play();

                        player.gameState = "Menu";
                    }

                    if (padState.IsButtonDown(Buttons.X) && lastPadState.IsButtonUp(Buttons.X))
                    {
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.padTimer = 0;
                        player.curtainColor.A = 255;

                        FXmenuSelect.Play();

                        player.gameState = "Menu";
                    }

                    if (padState.IsButtonDown(Buttons.Y) && lastPadState.IsButtonUp(Buttons.Y))
                    {
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.padTimer = 0;
                        player.curtainColor.A = 255;

                        FXmenuSelect.Play();

                        player.gameState = "Menu";
                    }

                    if (padState.IsButtonDown(Buttons.Start) && lastPadState.IsButtonUp(Buttons.Start))
                    {
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.padTimer = 0;
                        player.curtainColor.A = 255;

                        FXmenuSelect.Play();

                        player.gameState = "Menu";
                    }

                    if (padState.IsButtonDown(Buttons.Back) && lastPadState.IsButtonUp(Buttons.Back))
                    {
                        player.currentMenu = (int)EnumerationManager.Menu.Main;
                        player.currentItem = (int)EnumerationManager.MenuMain.StartNewGame;
                        player.padTimer = 0;
                        player.curtainColor.A = 255;

                        FXmenuSelect.Play();

                        player.gameState = "Menu";
                    }
                }
                #endregion User Input
            }



            // updateVibration runs in every state, so rumble set here, such as the death rumble,
            // goes on during menus as well.
            updateVibration();
            // This must stay after every input check, so that next frame's edge tests compare
            // against this frame's buttons.
            lastPadState = padState;
            // The base Update lets XNA's game components and services update after this game's own
            // frame logic.
            base.Update(gameTime);


            }

    }
}
