/*
 * Draws one frame of the game, picking what to draw from the string in `player.gameState`:
 * "StartMenu", "Gameplay", "Menu", "Debrief" or "WinGame". Gameplay opens several SpriteBatch
 * passes in turn: the background and the foreground in world space through `camera.Transform`, a
 * screen-space fade, an additive pass for lights and projectiles, and a screen-space HUD. Every
 * pass uses Immediate sort mode, so sprites layer in the order the calls are made. Before any
 * state is drawn, `bloom.BeginDraw` is called and the screen is cleared. After the state is drawn,
 * a curtain overlay is drawn for any state, and then `base.Draw`.
 */
using System;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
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
        protected override void Draw(GameTime gameTime)
        {

            // Runs before the clear and before any batch begins, so every draw call in this frame
            // comes after the bloom setup.
            bloom.BeginDraw();
            // Clears to black, so any area that no sprite covers stays black. Examples are the
            // edges past the tiled backgrounds and the gaps between menu bars.
            GraphicsDevice.Clear(Color.Black);


            // Shared loop counters: `x` and `y` step over the background tiles, and `i` walks the
            // ammo rounds in the HUD.
            int x, y;
            int i;


            // Each state has its own `if` rather than an `else if`. Only one string can match, so
            // only one block draws, plus the curtain at the end.
            if (player.gameState == "StartMenu")
            {
                // The title screen is drawn in screen space with no camera transform, so its
                // rectangles are in pixels from the top-left corner.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Draws the background stretched to the full screen, then the fade texture over it
                // at alpha 150, which dims the background before the title goes on top.
                spriteBatch.Draw(TEXmenuBackground, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), new Color(255, 255, 255, 150));
                // The title is inset 100 px on each side and starts 200 px down. Its height is the
                // screen height minus 500, so it leaves about 300 px below for the prompt.
                spriteBatch.Draw(TEXtitle, new Rectangle(100, 200, screenWidth-200, screenHeight-500), Color.White);
                // The prompt pulses through the PULSING animation, and its colour comes from
                // `player.menuColor`, the same colour the menus use.
                drawCentered("PRESS START", screenWidth, screenHeight, 0.8f, (int)Animations.PULSING, player.menuColor, FONTzombified, spriteBatch);
                spriteBatch.End();
            }


            // Gameplay is drawn in five separate batches, each ended before the next begins. Their
            // order sets the layering: world background, screen-space fade, world sprites,
            // additive lights and projectiles, then the HUD.
            if (player.gameState == "Gameplay")
            {
                // The first batch is in world space through `camera.Transform`, so coordinates
                // such as (-500, -500) are positions in the level, not on the screen.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, DepthStencilState.DepthRead, null, null, camera.Transform);
                // Scenarios 1 and 3 draw one large texture from `TEXscenario`, at 0.95 scale with
                // its top-left at (-500, -500). Scenario 1 uses index 4 and scenario 3 uses index
                // 3.
                if (player.scenario == 1)
                    spriteBatch.Draw(TEXscenario[4], new Vector2(-500, -500), null, Color.White, 0.0f, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0.0f);
                // Scenarios 2 and 4 tile a 512-px step instead of using one image.
                if (player.scenario == 2)
                {

                    // The loop keeps going while x <= 1300, so it draws at -500, 12, 524 and 1036,
                    // four columns. The next step, 1548, stops it. With the same four rows this
                    // makes 16 tiles from -500 up to about 1548 on each axis.
                    for (x = -500; x <= 1300; x += 512)
                    {
                        for (y = -500; y <= 1300; y += 512)
                        {
                            spriteBatch.Draw(TEXdirt, new Vector2(x, y), Color.White);
                        }
                    }
                }

                // Only values 1 to 4 draw a background. Any other scenario number leaves the world
                // black behind the sprites.
                if (player.scenario == 3)
                    spriteBatch.Draw(TEXscenario[3], new Vector2(-500, -500), null, Color.White, 0.0f, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0.0f);
                // Same 4-by-4 tiling as scenario 2, using the snow texture.
                if (player.scenario == 4)
                {
                    for (x = -500; x <= 1300; x += 512)
                    {
                        for (y = -500; y <= 1300; y += 512)
                        {
                            spriteBatch.Draw(TEXsnow, new Vector2(x, y), Color.White);
                        }
                    }
                }


                // Ends the background batch so the fade that follows can be drawn without the
                // camera transform.
                spriteBatch.End();


                //start second spritebatch begin block for all the 'blur' stuff
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null);
                // This batch passes no transform matrix, so the fade covers exactly the screen
                // rectangle wherever the camera is, and darkens the background drawn just before
                // it.
                spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                spriteBatch.End();

                //start spritebatch for all the foreground objects
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, DepthStencilState.DepthRead, null, null, camera.Transform);

                //draw any blood
                foreach (Blood c in myBloodList)
                {
                    // Each blood splat picks its texture from `TEXblood` by `c.type`, so the type
                    // must be a valid index into that array.
                    spriteBatch.Draw(TEXblood[c.type], c.position, null, c.color, c.rotation, c.origin, c.scale, SpriteEffects.None, 0);
                }


                // A status above zero makes a message line visible. The two slots are checked on
                // their own, so both, one or neither may show. The text is in world space because
                // this batch uses the camera.
                if (message.status1 > 0)
                    spriteBatch.DrawString(FONTmessage, message.text1, message.position1, message.color1);

                if (message.status2 > 0)
                    spriteBatch.DrawString(FONTmessage, message.text2, message.position2, message.color2);




                //draw any particles
                foreach (Particle d in myParticleList)
                {
                    // Every particle is drawn with the same bone texture. Only position, colour,
                    // rotation, origin and scale come from the particle.
                    spriteBatch.Draw(TEXskellyBone, d.position, null, d.color, d.rotation, d.origin, d.scale, SpriteEffects.None, 0);
                }

                //draw any enemies that are currently dead
                foreach (Enemy e in myEnemyList)
                {
                    // Dead enemies are drawn before ice, bonuses, weapons and living enemies, so
                    // corpses always sit underneath them.
                    if (e.isAlive == false)
                    {

                        // A dead enemy gets a red glow under it only when monster vision is off,
                        // and never if it is a SKELLY.
                        if (e.type != (int)Enemies.SKELLY && !player.monsterVision)
                            spriteBatch.Draw(TEXplasmaLight, e.position, null, Color.Red, 0.0f, new Vector2(50, 50), 1.2f, SpriteEffects.None, 0.0f);

                        // Death sprites are indexed by `e.deathFrame`. The zombie uses a pivot of
                        // (300, 200) and the spiders use (100, 100), not `e.origin`.
                        if (e.type == (int)Enemies.ZOMBIE)
                            spriteBatch.Draw(TEXzombieDie[e.deathFrame], e.position, null, e.color, e.rotation, new Vector2(300, 200), e.scale, SpriteEffects.None, 0);

                        // No branch here handles a dead SKELLY, so this loop draws no body sprite
                        // for it.
                        if (e.type == (int)Enemies.SPIDERBLACK)
                            spriteBatch.Draw(TEXspiderBlackDie[e.deathFrame], e.position, null, e.color, e.rotation, new Vector2(100, 100), e.scale, SpriteEffects.None, 0);

                        if (e.type == (int)Enemies.SPIDERGREEN)
                            spriteBatch.Draw(TEXspiderGreenDie[e.deathFrame], e.position, null, e.color, e.rotation, new Vector2(100, 100), e.scale, SpriteEffects.None, 0);

                        if (e.type == (int)Enemies.SPIDERRED)
                            spriteBatch.Draw(TEXspiderRedDie[e.deathFrame], e.position, null, e.color, e.rotation, new Vector2(100, 100), e.scale, SpriteEffects.None, 0);
                    }
                }

                //draw any ice crystals first so we can see through them
                foreach (Ice ice in myIceList)
                {
                    // Ice is drawn after corpses and before bonuses, weapons and living enemies,
                    // so those sprites show on top of the crystals.
                    spriteBatch.Draw(TEXiceCrystal, ice.position, null, ice.color, ice.rotation, ice.origin, ice.scale, SpriteEffects.None, 0);
                }

                //draw any bonuses
                foreach (Bonus b in myBonusList)
                {
                    // The bonus texture is chosen by `b.type` as an index into `TEXbonus`.
                    spriteBatch.Draw(TEXbonus[b.type], b.position, null, b.color, b.rotation, b.origin, b.scale, SpriteEffects.None, 0);
                }


                //draw any weapon spawns
                foreach (Weapon w in myWeaponList)
                {
                    // The crate is drawn at full white with only `w.color.A` as its opacity, so
                    // fading a weapon spawn only needs a change to its alpha.
                    spriteBatch.Draw(TEXweaponBox, w.position, null, new Color(255, 255, 255, (int)w.color.A), 0.0f, new Vector2(50, 20), 1.0f, SpriteEffects.None, 0.0f);
                    // The weapon icon is drawn over the crate with the same pivot, (50, 20), and
                    // the same alpha. Its RGB comes from `player.menuColor`, so the icon follows
                    // whatever tint the menus are using.
                    spriteBatch.Draw(TEXweapon[w.type], w.position, null, new Color((int)player.menuColor.R, (int)player.menuColor.G, (int)player.menuColor.B, w.color.A), 0.0f, new Vector2(50, 20), 1.0f, SpriteEffects.None, 0.0f);
                }

                //draw any enemies that are currently alive
                foreach (Enemy e in myEnemyList)
                {
                    // Living enemies are drawn in layers: a glow, a shadow, an optional freeze
                    // glow, the body sprite, then an optional ice overlay.
                    if (e.isAlive == true)
                    {

                        // Monster vision swaps the red plasma glow under each living enemy for an
                        // orange rocket-light glow.
                        if (player.monsterVision == false)
                            spriteBatch.Draw(TEXplasmaLight, e.position, null, Color.Red, 0.0f, new Vector2(50, 50), 1.2f, SpriteEffects.None, 0.0f);
                        else
                            spriteBatch.Draw(TEXrocketLight, e.position, null, Color.Orange, 0.0f, new Vector2(50, 50), 1.2f, SpriteEffects.None, 0.0f);

                        // The shadow is drawn at half the enemy's scale, pivoting on (20, 20).
                        spriteBatch.Draw(TEXshadow, e.position, null, new Color(255, 255, 255, 150), 0.0f, new Vector2(20, 20), e.scale / 2, SpriteEffects.None, 0.0f);
                        // While `freezeTimer` is still below `freezeThreshold`, a red rocket-light
                        // glow is added under the enemy.
                        if (e.freezeTimer < e.freezeThreshold)
                            spriteBatch.Draw(TEXrocketLight, e.position, null, Color.Red, 0.0f, new Vector2(50, 50), 1.2f, SpriteEffects.None, 0.0f);


                        // The body frame is `e.frame`, used as an index into the array for that
                        // enemy type. Each type has its own array, so the frame must be in range
                        // for that type's array.
                        if (e.type == (int)Enemies.SKELLY)
                            spriteBatch.Draw(TEXskelly[e.frame], e.position, null, e.color, e.rotation, e.origin, e.scale, SpriteEffects.None, 0);

                        if (e.type == (int)Enemies.ZOMBIE)
                            spriteBatch.Draw(TEXzombie[e.frame], e.position, null, e.color, e.rotation, e.origin, e.scale, SpriteEffects.None, 0);

                        if (e.type == (int)Enemies.SPIDERBLACK)
                            spriteBatch.Draw(TEXspiderBlack[e.frame], e.position, null, e.color, e.rotation, e.origin, e.scale, SpriteEffects.None, 0);

                        if (e.type == (int)Enemies.SPIDERGREEN)
                            spriteBatch.Draw(TEXspiderGreen[e.frame], e.position, null, e.color, e.rotation, e.origin, e.scale, SpriteEffects.None, 0);

                        if (e.type == (int)Enemies.SPIDERRED)
                            spriteBatch.Draw(TEXspiderRed[e.frame], e.position, null, e.color, e.rotation, e.origin, e.scale, SpriteEffects.None, 0);

                        // While the player's freeze-everything effect is on, every living enemy
                        // gets an ice crystal drawn over its body, scaled with the enemy.
                        if (player.freezeEverythingActive)
                            spriteBatch.Draw(TEXiceCrystal, e.position, null, player.iceCrystalColor, 0.0f, new Vector2(100, 100), e.scale, SpriteEffects.None, 0);


                    }


                    // This check sits outside the `isAlive` test, so with `player.doctor` on,
                    // health bars are drawn for dead enemies too.
                    if (player.doctor)
                    {
                        // The bar width in pixels is the enemy's health, drawn 20 px up and left
                        // of its position. Health 15 or less is red, 16 to 29 is yellow, and 30 or
                        // more is green. For example, health 22 gives a yellow bar 22 px wide.
                        if (e.health <= 15)
                            spriteBatch.Draw(TEXhealthbar, new Rectangle((int)e.position.X - 20, (int)e.position.Y - 20, e.health, 4), Color.Red);


                        if (e.health > 15 && e.health < 30)
                            spriteBatch.Draw(TEXhealthbar, new Rectangle((int)e.position.X - 20, (int)e.position.Y - 20, e.health, 4), Color.Yellow);


                        if (e.health >= 30)
                            spriteBatch.Draw(TEXhealthbar, new Rectangle((int)e.position.X - 20, (int)e.position.Y - 20, e.health, 4), Color.Green);
                    }
                }


                //draw player's shadow
                spriteBatch.Draw(TEXshadow, player.position, null, new Color(255, 255, 255, 150), 0.0f, new Vector2(0, 0), player.scale, SpriteEffects.None, 0.0f);

                // Once the game is over, the player sprites, shield, reticle and reload panel are
                // skipped. The shadow drawn just before this check still appears.
                if (player.gameOver == false)
                {
                    //draw player sprite
                    spriteBatch.Draw(TEXplasmaLight, player.position, null, Color.Red, 0.0f, new Vector2(50, 50), 1.0f, SpriteEffects.None, 0.0f);
                    // The legs are drawn before the torso, and each has its own rotation and
                    // origin. The torso can aim one way while the legs face another, and the torso
                    // covers the legs where they overlap.
                    spriteBatch.Draw(TEXplayerbottom[player.frame], player.position, null, player.color, player.rotationBottom, player.originBottom, player.scale, SpriteEffects.None, 0);
                    spriteBatch.Draw(TEXplayertop[player.frame], player.position, null, player.color, player.rotationTop, player.originTop, player.scale, SpriteEffects.None, 0);
                    // The radioactive glow is offset 5 px down and right, at triple scale, in
                    // semi-transparent yellow.
                    if (player.radioactive == true)
                        spriteBatch.Draw(TEXplasmaLight, new Vector2(player.position.X + 5, player.position.Y + 5), null, new Color(255, 255, 0, 200), 0.0f, new Vector2(50, 50), 3.0f, SpriteEffects.None, 0.0f);

                    // The shield is drawn over the player sprites, pivoting on its own centre
                    // (100, 100) at 0.6 scale.
                    if (player.shieldActive == true)
                        spriteBatch.Draw(TEXshield, player.position, null, new Color(255, 255, 255, 150), 0.0f, new Vector2(100, 100), 0.6f, SpriteEffects.None, 0.0f);


                    //draw player target reticle
                    spriteBatch.Draw(TEXtarget, new Vector2(player.position.X + 1, player.position.Y + 1), null, new Color(0, 0, 0, 180), player.rotationTop, new Vector2(-150, 25), player.targetReticuleScale, SpriteEffects.None, 0);
                    // The reticle is drawn twice, first as a black copy 1 px down and right at
                    // alpha 180, then in white. Its origin (-150, 25) places it about 150 px ahead
                    // of the player along `rotationTop`.
                    spriteBatch.Draw(TEXtarget, player.position, null, Color.White, player.rotationTop, new Vector2(-150, 25), player.targetReticuleScale, SpriteEffects.None, 0);

                    //draw reload panel
                    if (player.isReloading == true)
                    {
                        // The reload panel sits 20 px down and right of the player. The strip over
                        // it turns by `-reloadTimer / 4` radians, so it sweeps around as the timer
                        // changes. For example, a timer of 8 turns it -2 radians.
                        spriteBatch.Draw(TEXreloadPanel, new Vector2(player.position.X + 20, player.position.Y + 20), null, Color.DarkGray, 0.0f, new Vector2(16, 16), 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(TEXreloadStrip, new Vector2(player.position.X + 20, player.position.Y + 20), null, Color.Black, -(float)player.reloadTimer / 4, new Vector2(16, 16), 1.0f, SpriteEffects.None, 0.0f);
                    }
                }

                // Ends the world-sprite batch. The next batch uses additive blending, so
                // everything drawn in it brightens what is already on screen.
                spriteBatch.End();

                //start spritebatch for behind objects
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, null, DepthStencilState.DepthRead, null, null, camera.Transform);

                //draw player laser site here first so it's underneath the player top sprite
                if (player.laserSite == true)
                    spriteBatch.Draw(TEXlaserSite, player.position, null, Color.White, player.rotationTop, new Vector2(-35, -2), 1.0f, SpriteEffects.None, 0);



                //draw any after effects
                foreach (AfterEffect a in myAfterEffectList)
                {
                    // Each after-effect carries its own texture, unlike most lists here, which
                    // share one texture per list.
                    spriteBatch.Draw(a.texture, a.position, null, a.color, a.rotation, a.origin, a.scale, SpriteEffects.None, 0.0f);
                }

                //draw any bullets
                foreach (Bullet b in myBulletList)
                {
                    //draw rocket light
                    if (b.type != (int)Weapons.FLAMETHROWER && b.type != (int)Weapons.PLASMA && b.type != (int)Weapons.GUIDEDROCKET && b.type != (int)Weapons.SHOTROCKET)
                        spriteBatch.Draw(TEXrocketLight, new Vector2(b.position.X + 5, b.position.Y + 5), null, new Color(255, 255, 255, 100), b.rotation, new Vector2(50, 50), b.rocketLightScale, SpriteEffects.None, 0);

                    // Shot rockets get the same rocket light as the default case but at alpha 50
                    // instead of 100. Under additive blending this makes them about half as
                    // bright.
                    if (b.type == (int)Weapons.SHOTROCKET)
                        spriteBatch.Draw(TEXrocketLight, new Vector2(b.position.X + 5, b.position.Y + 5), null, new Color(255, 255, 255, 50), b.rotation, new Vector2(50, 50), b.rocketLightScale, SpriteEffects.None, 0);

                    //draw plasma light
                    if (b.type == (int)Weapons.PLASMA)
                        spriteBatch.Draw(TEXplasmaLight, new Vector2(b.position.X + 5, b.position.Y + 5), null, new Color(150, 150, 255, 155), b.rotation, new Vector2(50, 50), 3.0f, SpriteEffects.None, 0);

                    //draw bullets/rockets/etc
                    if (b.type == (int)Weapons.GUIDEDROCKET || b.type == (int)Weapons.ACTIVEBONUS)
                        spriteBatch.Draw(TEXplasmaLight, new Vector2(b.position.X + 5, b.position.Y + 5), null, new Color(255, 255, 0, 155), b.rotation, new Vector2(50, 50), 3.0f, SpriteEffects.None, 0);



                    // Every bullet type draws its own texture here, after any glow, using
                    // `visualRotation` rather than the `rotation` the glows use.
                    spriteBatch.Draw(b.texture, b.position, null, b.color, b.visualRotation, b.origin, b.scale, SpriteEffects.None, 0);

                    //flamethrower bullets get a second sprite at half scale
                    if (b.type == (int)Weapons.FLAMETHROWER)
                    {
                        // The half-scale copy on top stacks additively over the full-size flame,
                        // so the flame core is brighter.
                        spriteBatch.Draw(b.texture, b.position, null, b.color, b.visualRotation, b.origin, b.scale / 2, SpriteEffects.None, 0);
                    }


                }


                //draw any explosions
                foreach (Explosion e in myExplosionList)
                {
                    //draw fire
                    spriteBatch.Draw(TEXfire, e.position, null, e.color, e.rotation, e.origin, e.scale, SpriteEffects.None, 0);
                }

                //draw any sparks
                foreach (Spark s in mySparkList)
                {
                    //draw glow
                    spriteBatch.Draw(TEXspark, s.position, null, new Color((int)s.color.R, (int)s.color.G, (int)s.color.B, 30), s.rotation, s.origin, s.scale * 5, SpriteEffects.None, 0);

                    //draw spark
                    spriteBatch.Draw(TEXspark, s.position, null, s.color, s.rotation, s.origin, s.scale, SpriteEffects.None, 0);

                }



                // Ends the additive pass. The HUD batch after it calls `Begin` with no arguments,
                // so it has no camera transform and draws in screen pixels.
                spriteBatch.End();

                // start our spritebatch for foreground stuff
                spriteBatch.Begin();

                //draw any active bonuses
                foreach (ActiveBonus a in myCurrentBonusList)
                {
                    // The nuke gets no timer panel.
                    if (a.type != (int)Bonuses.NUKE)
                    {
                        // Every active bonus except the nuke gets a console panel and a timer bar.
                        // Its position is in screen space, so the panel stays still when the
                        // camera moves.
                        spriteBatch.Draw(TEXhudConsole1, a.position, null, a.color, a.rotation, a.origin, a.scale, SpriteEffects.None, 0);
                        // The black frame is `timerMaximum` px wide and 10 px tall. The red fill
                        // is offset 1 px on each axis, is 8 px tall and is `timerRemaining - 2`
                        // wide. At full time this leaves a 1-px black border all round.
                        spriteBatch.Draw(TEXhealthbar, new Rectangle((int)a.position.X + 60, (int)a.position.Y + 35, a.timerMaximum, 10), Color.Black);
                        spriteBatch.Draw(TEXhealthbar, new Rectangle((int)a.position.X + 61, (int)a.position.Y + 36, a.timerRemaining - 2, 8), Color.Red);
                        // The bonus label is drawn 60 px right of the panel's position, in line
                        // with the bar and above it.
                        spriteBatch.DrawString(FONTpowerUp, a.text, new Vector2(a.position.X + 60, a.position.Y + 8), Color.Gray);
                    }
                }

                // Each round is 10 px apart starting at x = 100. The first loop draws the loaded
                // rounds and the second fills the rest up to the maximum with empty ones. For
                // example, ammo 3 of 5 gives full rounds at 100, 110 and 120 and empty ones at 130
                // and 140.
                for (i = 0; i < player.currentWeaponAmmo; i++)
                {
                    spriteBatch.Draw(TEXfullround, new Vector2(100 + (i * 10), 100), Color.White);
                }

                // If the current ammo is at or above the maximum, this loop draws nothing.
                for (i = player.currentWeaponAmmo; i < player.currentWeaponMaxAmmo; i++)
                {
                    spriteBatch.Draw(TEXemptyround, new Vector2(100 + (i * 10), 100), Color.White);
                }


                // A dark backing, 204 by 9 px, starts 2 px left of and above the health bar. At
                // health 100, the red bar is 200 px wide, `health * 2`, and fills the inside.
                spriteBatch.Draw(TEXhealthbar, new Rectangle(98, 118, 204, 9), new Color(50, 50, 50, 255));
                // While the player is immortal, only the empty backing is drawn.
                if (player.immortal == false)
                    spriteBatch.Draw(TEXhealthbar, new Rectangle(100, 120, player.health * 2, 5), Color.Red);

                // The experience total is drawn twice: a black copy 5 px down and right, then the
                // visible copy. Adding `""` turns the number into the string `DrawString` needs.
                spriteBatch.DrawString(FONTzombified, player.experiencePoints + "", new Vector2(1005, 105), Color.Black);

                // The experience text is grey when no upgrades are waiting and uses
                // `newUpgradeColor` when one or more are available.
                if (player.upgradesAvailable <= 0)
                    spriteBatch.DrawString(FONTzombified, player.experiencePoints + "", new Vector2(1000, 100), new Color(150, 150, 150, 255));

                if (player.upgradesAvailable > 0)
                    spriteBatch.DrawString(FONTzombified, player.experiencePoints + "", new Vector2(1000, 100), player.newUpgradeColor);

                // The perks menu is drawn in the HUD batch, on top of all gameplay sprites and
                // bars.
                if (player.perksMenuOpen == true)
                {
                    //draw perks menu
                    spriteBatch.Draw(TEXperksMenu, new Vector2(120, 80), Color.White);

                    // Each of the five perk slots that holds NONE shows "EMPTY" in red. The rows
                    // are 30 px apart, starting at y = 200.
                    if (player.perkSlot0 == (int)Perks.NONE)
                        spriteBatch.DrawString(FONTperksMenu, "EMPTY", new Vector2(150, 200), Color.Red);

                    if (player.perkSlot1 == (int)Perks.NONE)
                        spriteBatch.DrawString(FONTperksMenu, "EMPTY", new Vector2(150, 230), Color.Red);

                    if (player.perkSlot2 == (int)Perks.NONE)
                        spriteBatch.DrawString(FONTperksMenu, "EMPTY", new Vector2(150, 260), Color.Red);

                    if (player.perkSlot3 == (int)Perks.NONE)
                        spriteBatch.DrawString(FONTperksMenu, "EMPTY", new Vector2(150, 290), Color.Red);

                    if (player.perkSlot4 == (int)Perks.NONE)
                        spriteBatch.DrawString(FONTperksMenu, "EMPTY", new Vector2(150, 320), Color.Red);

                    // Each perk in the short list is drawn at its own position. The entry whose
                    // `menuNumber` matches `perkMenuNumber` is highlighted.
                    foreach (Perk p in myPerkShortList)
                    {
                        if (player.perkMenuNumber == p.menuNumber)
                        {
                            // The highlight is a brown bar, 350 by 28 px, starting 10 px left of
                            // the perk name. The name is drawn in white over it.
                            spriteBatch.Draw(TEXhealthbar, new Rectangle((int)p.position.X - 10, (int)p.position.Y, 350, 28), new Color(85, 45, 0, 255));
                            spriteBatch.DrawString(FONTperksMenu, p.name, p.position, Color.White);
                            // The description comes already prepared in
                            // `player.parsedPerkDescription`. It is drawn 390 px right of the
                            // selected name and always at y = 200, whichever row is selected.
                            spriteBatch.DrawString(FONTperksMenu, player.parsedPerkDescription, new Vector2(p.position.X + 390, 200), Color.Gray);
                        }
                        else
                        {
                            // Perks that are not selected are drawn in grey, with no bar behind
                            // them.
                            spriteBatch.DrawString(FONTperksMenu, p.name, p.position, Color.Gray);
                        }
                    }
                }



                //draw the pause menu
                if (player.gamePaused == true)
                {
                    // The pause overlay draws only bars whose menu number is PAUSE. The main menu
                    // state draws all the others.
                    foreach (MenuBar m in myMenuBarList)
                    {
                        if (m.menuNumber == (int)MenuNumbers.PAUSE)
                        {
                            // Each bar is drawn with its own colour, rotation, origin and scale
                            // before its label is drawn on top.
                            spriteBatch.Draw(TEXmenuBar, m.position, null, m.color, m.rotation, m.origin, m.scale, SpriteEffects.None, 0.0f);

                            // The highlighted entry is the one whose menu and item numbers both
                            // match the player's current menu and item.
                            if (player.currentMenu == m.menuNumber && player.currentItem == m.itemNumber)
                            {
                                // Labels are drawn 180 px right and 30 px down from the bar
                                // position, over a black copy offset 2 px more. The highlighted
                                // item is white and the others use `menuColor`.
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 182, m.position.Y + 32), Color.Black);
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 180, m.position.Y + 30), Color.White);
                            }
                            else
                            {
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 182, m.position.Y + 32), Color.Black);
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 180, m.position.Y + 30), player.menuColor);
                            }
                        }
                    }
                }


                //draw the defeat text if game over
                if (player.gameOver == true)
                {
                    // The defeat graphic pivots on (350, 50), so its anchor point lands on the
                    // screen centre. Its colour and scale come from the player, so other code can
                    // fade or grow it.
                    spriteBatch.Draw(TEXdefeat, new Vector2(screenWidth / 2, screenHeight / 2), null, player.defeatColor, 0, new Vector2(350, 50), player.defeatScale, SpriteEffects.None, 0.0f);
                }

                // The level banner shows only while `levelColor` has some opacity. Full games show
                // "LEVEL" and the saved level number, and trial mode shows a fixed trial label.
                if (Guide.IsTrialMode == false)
                {
                    if (player.levelColor.A > 0)
                        drawCentered("LEVEL " + saveData.level, screenWidth, screenHeight, 0.5f, 0, player.levelColor, FONTzombified, spriteBatch);
                }

                //draw the level trial fade and text
                else
                {
                    if (player.levelColor.A > 0)
                        drawCentered("1. TRIAL LEVEL", screenWidth, screenHeight, 0.5f, 0, player.levelColor, FONTzombified, spriteBatch);
                }

                // Ends the HUD batch, and with it the last of the five gameplay batches.
                spriteBatch.End();
            }


            // The main menu is drawn in screen space over the full-screen background, with every
            // menu bar that is not a PAUSE bar.
            if (player.gameState == "Menu")
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(TEXmenuBackground, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);


                foreach (MenuBar m in myMenuBarList)
                {
                    if (m.menuNumber != (int)MenuNumbers.PAUSE)
                    {
                        // Full games draw every non-pause bar. In trial mode, bars whose item
                        // number is BACK are left out.
                        if (!Guide.IsTrialMode)
                        {
                            spriteBatch.Draw(TEXmenuBar, m.position, null, m.color, m.rotation, m.origin, m.scale, SpriteEffects.None, 0.0f);

                            // Same label rule as the pause menu: a black copy 2 px down and right,
                            // then white for the selected item or `menuColor` for the rest.
                            if (player.currentMenu == m.menuNumber && player.currentItem == m.itemNumber)
                            {
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 182, m.position.Y + 32), Color.Black);
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 180, m.position.Y + 30), Color.White);
                            }
                            else
                            {
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 182, m.position.Y + 32), Color.Black);
                                spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 180, m.position.Y + 30), player.menuColor);
                            }
                        }

                        else
                        {
                            // Apart from leaving out BACK items, the trial branch draws bars and
                            // labels the same way as the full game.
                            if (m.itemNumber != (int)MenuItems.BACK)
                            {
                                spriteBatch.Draw(TEXmenuBar, m.position, null, m.color, m.rotation, m.origin, m.scale, SpriteEffects.None, 0.0f);

                                if (player.currentMenu == m.menuNumber && player.currentItem == m.itemNumber)
                                {
                                    spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 182, m.position.Y + 32), Color.Black);
                                    spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 180, m.position.Y + 30), Color.White);
                                }
                                else
                                {
                                    spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 182, m.position.Y + 32), Color.Black);
                                    spriteBatch.DrawString(FONTmenuFont, m.text, new Vector2(m.position.X + 180, m.position.Y + 30), player.menuColor);
                                }
                            }
                        }




                    }

                }


                // The fade is drawn after the bars here, so it dims the bars and labels too, not
                // just the background as on the title screen.
                spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), new Color(255, 255, 255, 150));
                // Ends the main menu batch.
                spriteBatch.End();
            }

            // The debrief screen uses the same background and alpha-150 fade as the title screen,
            // then draws centred summary lines.
            if (player.gameState == "Debrief")
            {


                // The debrief is drawn in screen space with alpha blending, like the other menu
                // screens.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Draws the background stretched to the full screen.
                spriteBatch.Draw(TEXmenuBackground, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);

                // The fade at alpha 150 dims the background before the text goes on.
                spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), new Color(255, 255, 255, 150));


                // The fourth argument to `drawCentered` goes from 0.2 to 0.8 through this screen,
                // stepping by 0.1 for each line of the summary.
                drawCentered("MISSION " + saveData.level + " COMPLETE", screenWidth, screenHeight, 0.2f, 0, Color.White, FONTzombified, spriteBatch);

                // Shows how many enemies the player killed.
                drawCentered("Enemies Killed : " + player.enemiesKilled, screenWidth, screenHeight, 0.3f, 0, Color.White, FONTzombified, spriteBatch);

                // Shows the experience total.
                drawCentered("Experience Earned : " + player.experiencePoints, screenWidth, screenHeight, 0.4f, 0, Color.White, FONTzombified, spriteBatch);

                // The shown count is `currentUpgradeLevel - 1`. A level of 1 shows 0 upgrades
                // earned.
                drawCentered("Upgrades Earned : " + (player.currentUpgradeLevel - 1), screenWidth, screenHeight, 0.5f, 0, Color.White, FONTzombified, spriteBatch);

                // A weapon is named only if its time is strictly greater than all seven others. If
                // two weapons tie for the highest time, or all are equal, no favourite line is
                // drawn.
                if (player.pistolTime > player.machinegunTime && player.pistolTime > player.shotgunTime && player.pistolTime > player.bugTime && player.pistolTime > player.flamethrowerTime &&
                    player.pistolTime > player.plasmaTime && player.pistolTime > player.rocketTime && player.pistolTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : Pistol", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the shotgun.
                if (player.shotgunTime > player.machinegunTime && player.shotgunTime > player.pistolTime && player.shotgunTime > player.bugTime && player.shotgunTime > player.flamethrowerTime &&
                    player.shotgunTime > player.plasmaTime && player.shotgunTime > player.rocketTime && player.shotgunTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : Shotgun", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the machine gun.
                if (player.machinegunTime > player.pistolTime && player.machinegunTime > player.shotgunTime && player.machinegunTime > player.bugTime && player.machinegunTime > player.flamethrowerTime &&
                    player.machinegunTime > player.plasmaTime && player.machinegunTime > player.rocketTime && player.machinegunTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : Machinegun", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the rocket launcher.
                if (player.rocketTime > player.machinegunTime && player.rocketTime > player.shotgunTime && player.rocketTime > player.bugTime && player.rocketTime > player.flamethrowerTime &&
                    player.rocketTime > player.plasmaTime && player.rocketTime > player.pistolTime && player.rocketTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : Rocket Launcher", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the guided rocket launcher.
                if (player.guidedrocketTime > player.machinegunTime && player.guidedrocketTime > player.shotgunTime && player.guidedrocketTime > player.bugTime && player.guidedrocketTime > player.flamethrowerTime &&
                    player.guidedrocketTime > player.plasmaTime && player.guidedrocketTime > player.rocketTime && player.guidedrocketTime > player.pistolTime)
                    drawCentered("Favourite Weapon : Guided Rocket Launcher", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the flamethrower.
                if (player.flamethrowerTime > player.machinegunTime && player.flamethrowerTime > player.shotgunTime && player.flamethrowerTime > player.bugTime && player.flamethrowerTime > player.pistolTime &&
                    player.flamethrowerTime > player.plasmaTime && player.flamethrowerTime > player.rocketTime && player.flamethrowerTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : Flamethrower", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the plasma rifle.
                if (player.plasmaTime > player.machinegunTime && player.plasmaTime > player.shotgunTime && player.plasmaTime > player.bugTime && player.plasmaTime > player.flamethrowerTime &&
                    player.plasmaTime > player.pistolTime && player.plasmaTime > player.rocketTime && player.plasmaTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : Plasma Rifle", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // Same check for the bug weapon.
                if (player.bugTime > player.machinegunTime && player.bugTime > player.shotgunTime && player.bugTime > player.pistolTime && player.bugTime > player.flamethrowerTime &&
                    player.bugTime > player.plasmaTime && player.bugTime > player.rocketTime && player.bugTime > player.guidedrocketTime)
                    drawCentered("Favourite Weapon : The BUG", screenWidth, screenHeight, 0.6f, 0, Color.White, FONTzombified, spriteBatch);

                // `gameOver` picks between a "try again" prompt and a "continue" prompt. Both
                // pulse at the same height.
                if (player.gameOver == true)
                    drawCentered("PRESS ANY BUTTON TO TRY AGAIN", screenWidth, screenHeight, 0.8f, (int)Animations.PULSING, Color.White, FONTzombified, spriteBatch);

                // The continue prompt shows when the game is not over.
                if (player.gameOver == false)
                    drawCentered("PRESS ANY BUTTON TO CONTINUE", screenWidth, screenHeight, 0.8f, (int)Animations.PULSING, Color.White, FONTzombified, spriteBatch);

                // Ends the debrief batch.
                spriteBatch.End();
            }

            // The win screen uses the same background and fade as the debrief, then three centred
            // lines of text.
            if (player.gameState == "WinGame")
            {
                // The win screen is drawn in screen space with alpha blending.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Draws the background stretched to the full screen.
                spriteBatch.Draw(TEXmenuBackground, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);

                // The fade at alpha 150 dims the background behind the text.
                spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), new Color(255, 255, 255, 150));


                // The heading sits at 0.2, like the debrief heading.
                drawCentered("CONGRATULATIONS!", screenWidth, screenHeight, 0.2f, 0, Color.White, FONTzombified, spriteBatch);

                // The main message sits at 0.5.
                drawCentered("You are a winner! Remember, winners don't do drugs!", screenWidth, screenHeight, 0.5f, 0, Color.White, FONTzombified, spriteBatch);


                // The return prompt pulses at 0.8, the same height as the other screens' prompts.
                drawCentered("PRESS ANY BUTTON TO RETURN TO MENU", screenWidth, screenHeight, 0.8f, (int)Animations.PULSING, Color.White, FONTzombified, spriteBatch);

                // Ends the win screen batch.
                spriteBatch.End();
            }



            //draw the curtain stuff last to make sure it's on top
            if (player.curtainColor.A > 0)
            {
                // The curtain is drawn in its own batch after whichever state was drawn, so it
                // covers menus, HUD and gameplay alike. It is skipped only when its alpha is zero.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // The curtain's opacity comes entirely from `player.curtainColor`, so other code
                // can fade the screen in or out by changing that colour's alpha.
                spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), player.curtainColor);

                // Ends the curtain batch.
                spriteBatch.End();
            }





            // Called after every batch has ended, so the framework's own drawing runs on top of
            // the finished scene.
            base.Draw(gameTime);
        }
        
    }

}
