/*
 * Handles bonus pickups on the ground, the timed bonus effects they start, the perk catalogue and
 * the level-up perk menu, plus two text helpers. updateBonusPickups applies an item's effect when
 * the player is close enough to it. Timed and nuke effects go through addBonus, which adds an
 * ActiveBonus entry to myCurrentBonusList. updateActiveBonus then slides each entry's banner,
 * counts it down and clears the matching player flag when it ends. The player's boolean flags are
 * shared state that both update methods read and write. managePerksList rebuilds
 * myAvailablePerksList, which addPerksToUpgradeMenu draws from, so it has to run first.
 */
#region Using Statements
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
#endregion

namespace BloodBath
{    
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs once per update. For every ground bonus it either applies the bonus's effect, if
        /// the player is within collectDistance, or ages it and fades it out. Items to drop are
        /// gathered in myBonusDeleteList and removed after the loop, because removing from
        /// myBonusList inside its own foreach would throw.
        /// </summary>
        public void updateBonusPickups()
        {
            foreach (Bonus item in myBonusList)
            {
                // This is a straight-line distance between centres, so each bonus can set its own
                // pickup radius through collectDistance.
                if (Vector2.Distance(player.position, item.position) < item.collectDistance)
                {
                    // The pickup sound plays for every type, including types with no branch below.
                    FXpowerUp.Play();

                    if (item.type == 1)
                    {
                        createMessage("NUKE", 2);
                        // The nuke is a timed entry like the others, but with delay modifier 2, so
                        // its countdown ticks every third update instead of every eleventh. Its
                        // explosions are produced in updateActiveBonus while the entry exists.
                        addBonus(1, 2);
                    }

                    if (item.type == 2)
                    {
                        createMessage("RANDOM WEAPON", 2);
                        // The looping fire sound instance is paused before the weapon changes, so
                        // it does not keep playing after the player switches to another weapon.
                        if (FXfireInstance.State == SoundState.Playing)
                        {
                            FXfireInstance.Pause();
                        }
                        // The upper bound of Next is exclusive, so this picks weapon 1 through 8,
                        // and each value has an ammo branch below.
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
                        // Max ammo is copied from the full ammo just set, and the two player calls
                        // come after the weapon and ammo fields are in place.
                        player.currentWeaponMaxAmmo = player.currentWeaponAmmo;
                        player.setGunAttributes();
                        player.checkPerks();
                    }

                    if (item.type == 3)
                    {
                        createMessage("FIREBLAST", 2);
                        // The arguments are volume, pitch and pan. Next(-10, 10) / 100f gives a
                        // pitch between -0.10 and 0.09, so repeated blasts sound slightly
                        // different.
                        FXrocket.Play(1.0f, randomizer.Next(-10,10)/100f, 0.0f);
                        int multiplier;
                        // Fires seven rockets from the player's position at once. The bullet field
                        // is reassigned with a new Bullet on each pass, so the list gets seven
                        // separate objects.
                        for (multiplier = 0; multiplier < 7; multiplier++)
                        {
                            bullet = new Bullet();
                            bullet.type = 7;
                            bullet.damage = player.bulletDamage;
                            bullet.texture = TEXrocket;
                            // The offsets 0 through 6 are added to rotationTop, so the rockets
                            // spread out from the player's aim instead of all flying along it.
                            bullet.rotation = player.rotationTop + multiplier;
                            bullet.visualRotation = bullet.rotation;
                            bullet.position = player.position;
                            bullet.origin = new Vector2(70, 35);
                            bullet.color = Color.White;
                            bullet.scale = 0.15f;
                            // The light scale follows the sprite scale: 0.15 × 10 = 1.5.
                            bullet.rocketLightScale = bullet.scale * 10;
                            bullet.speed = 3.0f;
                            bullet.acceleration = 0.5f;
                            myBulletList.Add(bullet);
                        }
                    
                    }

                    if (item.type == 4)
                    {
                        // A timed bonus that is already running is not added twice. Its existing
                        // entry's countdown is reset to the full timerMaximum instead, and an entry
                        // whose banner is sliding out after expiry becomes active again.
                        if (!player.fireBulletsActive)
                        {
                            addBonus(4, 10);
                            player.fireBulletsActive = true;
                        }
                        else
                        {
                            foreach (ActiveBonus ib in myCurrentBonusList)
                            {
                                if (ib.type == 4)
                                {
                                    ib.timerRemaining = ib.timerMaximum;
                                    ib.isActive = true;
                                }
                            }                            
                        }
                        createMessage("FIRE-BULLETS", 2);
                    }

                    if (item.type == 5)
                    {
                        if (!player.freezeEverythingActive)
                        {
                            addBonus(5, 10);
                            player.freezeEverythingActive = true;
                        }
                        else
                        {
                            foreach (ActiveBonus ib in myCurrentBonusList)
                            {
                                if (ib.type == 5)
                                {
                                    ib.timerRemaining = ib.timerMaximum;
                                    ib.isActive = true;
                                }
                            }                            
                        }
                        createMessage("FREEZE", 2);
                    }

                    if (item.type == 6)
                    {
                        createMessage("MEDIKIT", 2);
                        // The heal is capped at the maximum. For example, health 90 with maxHealth
                        // 100 becomes 110 and is then clamped to 100.
                        player.health += 20;
                        if (player.health > player.maxHealth)
                            player.health = player.maxHealth;
                    }

                    if (item.type == 7)
                    {
                        createMessage("+500 EXP", 2);
                        player.experiencePoints += 500;
                    }

                    if (item.type == 8)
                    {
                        createMessage("REFLEX BOOST", 2);
                        if (!player.reflexBoostActive)
                        {
                            addBonus(8, 10);
                            player.reflexBoostActive = true;
                        }
                        else
                        {
                            foreach (ActiveBonus ib in myCurrentBonusList)
                            {
                                if (ib.type == 8)
                                {
                                    ib.timerRemaining = ib.timerMaximum;
                                    ib.isActive = true;
                                }
                            }
                        }
                    }

                    if (item.type == 9)
                    {
                        createMessage("SPEED BOOST", 2);
                        if (!player.increasePlayerSpeedActive)
                        {
                            addBonus(9, 10);
                            player.increasePlayerSpeedActive = true;
                            // maxSpeed is raised only when the boost starts, not when it is
                            // refreshed. updateActiveBonus takes the same amount away when the
                            // entry is deleted, so the two steps stay paired as long as only one
                            // type 9 entry exists.
                            player.maxSpeed += player.playerSpeedIncreaseAmount;
                        }
                        else
                        {
                            foreach (ActiveBonus ib in myCurrentBonusList)
                            {
                                if (ib.type == 9)
                                {
                                    ib.timerRemaining = ib.timerMaximum;
                                    ib.isActive = true;
                                }
                            }
                        }
                    }

                    if (item.type == 10)
                    {
                        createMessage("WEAPON POWER-UP", 2);
                        if (!player.weaponPowerUpActive)
                        {
                            addBonus(10, 10);
                            player.weaponPowerUpActive = true;
                        }
                        else
                        {
                            foreach (ActiveBonus ib in myCurrentBonusList)
                            {
                                if (ib.type == 10)
                                {
                                    ib.timerRemaining = ib.timerMaximum;
                                    ib.isActive = true;
                                }
                            }
                        }
                    }

                    if (item.type == 11)
                    {
                        createMessage("SHIELD", 2);
                        if (!player.shieldActive)
                        {
                            addBonus(11, 10);
                            player.shieldActive = true;
                        }
                        else
                        {
                            foreach (ActiveBonus ib in myCurrentBonusList)
                            {
                                if (ib.type == 11)
                                {
                                    ib.timerRemaining = ib.timerMaximum;
                                    ib.isActive = true;
                                }
                            }
                        }
                    }

                    if (item.type == 12)
                    {
                        createMessage("+1000 EXP", 2);
                        player.experiencePoints += 1000;
                    }

                    // A collected bonus is queued for removal whatever its type, so each pickup
                    // applies only once.
                    myBonusDeleteList.Add(item);
                }
                else
                {
                    // lifeTimer counts updates while the bonus lies uncollected. The Bonus Economy
                    // value is added to the threshold, so a higher player.bonusEconomyBonus delays
                    // the fade.
                    item.lifeTimer++;
                    if (item.lifeTimer > item.lifeThreshold + player.bonusEconomyBonus)
                    {
                        // Once past its lifetime, the bonus loses one step of alpha per update. A
                        // bonus starting at alpha 255 takes 255 more updates to vanish, and it
                        // stays collectable until it is removed.
                        item.color.A -= 1;
                        if (item.color.A <= 0)
                        {
                            myBonusDeleteList.Add(item);
                        }
                    }
                }
            }

            // The deferred removal happens here, after the enumeration of myBonusList has
            // finished. The delete list is then cleared so the next update starts empty.
            foreach (Bonus item in myBonusDeleteList)
            {
                myBonusList.Remove(item);
            }
            myBonusDeleteList.Clear();
        }

        /// <summary>
        /// Creates an ActiveBonus for a timed effect or a nuke and appends it to
        /// myCurrentBonusList. delayModifier becomes the number of updates the countdown waits
        /// between ticks. The entry is stored in the activeBonus field before it is added.
        /// timerRemaining is not set here.
        /// </summary>
        public void addBonus(int type, int delayModifier)
        {
            activeBonus = new ActiveBonus();
            
            activeBonus.type = type;
            activeBonus.delayModifierThreshold = delayModifier;
            activeBonus.scale = 0.6f;
            activeBonus.rotation = 0;
            // Every banner starts 200 pixels off the left edge. updateActiveBonus slides it in at
            // 5 pixels per update, which takes 40 updates to reach X = 0.
            activeBonus.position.X = -200;

            if (type == 1) //nuclear explosion
            {
                // The explosion centre is fixed where the player was at pickup, so later blasts
                // happen around that spot and do not follow the player.
                activeBonus.nukePosition = player.position;
            }

            if (type == 4) //fire bullets
            {
                // Each timed type has its own banner row, spaced 75 pixels apart from Y = 200 to
                // 575, so several active bonuses never overlap. Types 1 and others keep the
                // default Y and text.
                activeBonus.position.Y = 200;
                activeBonus.text = "FIRE BULLETS";
            }
            if (type == 5) //freeze
            {
                activeBonus.position.Y = 275;
                activeBonus.text = "FREEZE";
            }
            if (type == 8) //reflex
            {
                activeBonus.position.Y = 350;
                activeBonus.text = "REFLEX";
            }
            if (type == 9) //speed
            {
                activeBonus.position.Y = 425;
                activeBonus.text = "SPEED";
            }
            if (type == 10) //power up
            {
                activeBonus.position.Y = 500;
                activeBonus.text = "POWER UP";
            }
            if (type == 11) //shield
            {
                activeBonus.position.Y = 575;
                activeBonus.text = "SHIELD";
            }
            // The effect itself is switched on by the caller through the player flag. This method
            // only records the entry that later expires it.
            myCurrentBonusList.Add(activeBonus);
        }

        /// <summary>
        /// Runs once per update. It eases the game speed toward the reflex-boost or normal rate and
        /// fades the freeze tint in or out. It then walks myCurrentBonusList to animate banners,
        /// set off nuke explosions and count down each entry, and finally removes finished entries
        /// and clears their player flags.
        /// </summary>
        public void updateActiveBonus()
        {
            // frameRate moves by only 1 per update. Without reflex boost it drifts back to
            // reactionTime from either side. With the boost it only moves down toward
            // reflexBoostFrameRate, so the slowdown and the recovery are both gradual.
            if (!player.reflexBoostActive)
            {
                if (player.frameRate < player.reactionTime)
                    player.frameRate += 1;
                if (player.frameRate > player.reactionTime)
                    player.frameRate -= 1;    
            }
            else
            {
                if (player.frameRate > player.reflexBoostFrameRate)
                    player.frameRate -= 1;                    
            }
            // The game runs at a fixed step, so a lower frameRate means fewer updates per second
            // and the whole game slows in real time. At 60 the step is about 16.7 ms, and at 30 it
            // is about 33.3 ms. frameRate must stay above zero for this division.
            TargetElapsedTime = TimeSpan.FromSeconds(1.0f / player.frameRate);

            //if freeze bonus is active, a shade of blue fades in.
            if (player.freezeEverythingActive == true)
            {
                if (player.iceCrystalColor.A < 155)
                    player.iceCrystalColor.A += 1;
            }
            else
            {
                if (player.iceCrystalColor.A > 0)
                    player.iceCrystalColor.A -= 1;
            }

            // Items are only queued in myCurrentBonusDeleteList during this loop, because the list
            // cannot be changed while it is being enumerated.
            foreach (ActiveBonus item in myCurrentBonusList)
            {
                if (item.type == 1)
                {
                    // Next(1, 30) returns 1 through 29, so each nuke entry sets off a blast on
                    // about 1 in 29 updates, at a random spot up to 100 pixels from nukePosition.
                    int randomFactor = randomizer.Next(1, 30);
                    if (randomFactor == 10)
                    {
                        createShake(20, 100);
                        FXexplosion.Play();
                        // The size argument is an integer division: Next(10, 30) gives 10 to 29,
                        // and dividing by 10 gives 1 or 2.
                        createExplosion(new Vector2(item.nukePosition.X + randomizer.Next(-100, 100), item.nukePosition.Y + randomizer.Next(-100, 100)), (randomizer.Next(10, 30) / 10), 5);
                    }
                }

                // An active banner moves right 5 pixels per update until its X reaches 0, then it
                // stays there.
                if (item.isActive)
                {
                    if (item.position.X < 0f)
                    {
                        item.position.X += 5;
                    }
                }

                // An inactive banner moves back left, and once it reaches -200 the entry is queued
                // for deletion. Until then the entry stays in the list and keeps being counted
                // down.
                if (!item.isActive)
                {
                    if (item.position.X > -200f)
                    {
                        item.position.X -= 5;
                    }
                    if (item.position.X <= -200)
                        myCurrentBonusDeleteList.Add(item);                    
                }

                // Each listed entry sets its flag to true again at this point, before the
                // countdown check. So on an update where the countdown ends, the flag still
                // finishes false.
                if (item.type == 4)
                    player.fireBulletsActive = true;

                if (item.type == 5)
                    player.freezeEverythingActive = true;

                if (item.type == 8)
                    player.reflexBoostActive = true;

                if (item.type == 9)
                    player.increasePlayerSpeedActive = true;

                if (item.type == 10)
                    player.weaponPowerUpActive = true;

                if (item.type == 11)
                    player.shieldActive = true;


                // The countdown ticks once every threshold + 1 updates. A delay modifier of 10
                // ticks every 11 updates, and the nuke's 2 ticks every 3 updates.
                item.delayModifierTimer++;
                if (item.delayModifierTimer > item.delayModifierThreshold)
                {
                    item.delayModifierTimer = 0;
                    item.timerRemaining--;
                    if (item.timerRemaining <= 0)
                    {
                        // The nuke entry is removed only once the freeze tint is almost gone
                        // (alpha below 10). Otherwise it stays, and this check repeats on each
                        // later tick as timerRemaining keeps going down.
                        if (item.type == 1 && player.iceCrystalColor.A < 10)
                        {
                            myCurrentBonusDeleteList.Add(item);
                        }

                        // When a timed entry ends, its flag is cleared and the banner is set to
                        // slide out. The entry itself is deleted later, once the banner is off
                        // screen. A pickup during the slide sets isActive again and brings it
                        // back.
                        if (item.type == 4)
                        {
                            player.fireBulletsActive = false;
                            item.isActive = false;
                        }

                        if (item.type == 5)
                        {
                            player.freezeEverythingActive = false;
                            item.isActive = false;
                        }

                        if (item.type == 8)
                        {
                            player.reflexBoostActive = false;
                            item.isActive = false;
                        }

                        if (item.type == 9)
                        {
                            player.increasePlayerSpeedActive = false;
                            item.isActive = false;
                        }

                        if (item.type == 10)
                        {
                            player.weaponPowerUpActive = false;
                            item.isActive = false;
                        }

                        if (item.type == 11)
                        {
                            player.shieldActive = false;
                            item.isActive = false;
                        }
                       
                    }
                }
            }

            // Clears the flags of the removed entries here as well, because the loop above sets
            // them back to true on every update.
            foreach (ActiveBonus item in myCurrentBonusDeleteList)
            {
                if (item.type == 4)
                    player.fireBulletsActive = false;

                if (item.type == 5)
                    player.freezeEverythingActive = false;

                if (item.type == 8)
                    player.reflexBoostActive = false;

                if (item.type == 9)
                {
                    player.increasePlayerSpeedActive = false;
                    // Undoes the speed increase added when the speed boost was first picked up.
                    player.maxSpeed -= player.playerSpeedIncreaseAmount;
                }

                if (item.type == 10)
                    player.weaponPowerUpActive = false;

                if (item.type == 11)
                    player.shieldActive = false;

                myCurrentBonusList.Remove(item);
            }
            // Emptied so entries removed here are not processed again on the next update.
            myCurrentBonusDeleteList.Clear();
        }

        /// <summary>
        /// Only stores the shake duration and strength on the player. Nothing here applies the
        /// shake.
        /// </summary>
        public void createShake(int duration, int intensity)
        {
            player.screenShakeDuration = duration;
            player.screenShakeAmount = intensity;
        }

        /// <summary>
        /// Word-wraps text to the width of rectangle for spriteFont and returns it with '\n' line
        /// breaks. A token that is exactly "#" forces a break. For example, "A # B" becomes "A \nB
        /// ". The rectangle's height and position are not used.
        /// </summary>
        private string parseText(string text, SpriteFont spriteFont, Rectangle rectangle)
        {
            string line = string.Empty;
            string returnString = string.Empty;
            // Splitting on single spaces turns each extra space into an empty word, and each of
            // these still adds one space to the line.
            string[] wordArray = text.Split(' ');

            foreach (String word in wordArray)
            {
                String word_new = word;

                // The forced break flushes the current line. Setting word_new to null makes the
                // append below add nothing, so "#" never appears in the output.
                if (word == "#")
                {
                    word_new = null;
                    returnString += line + '\n';
                    line = string.Empty;
                }

                // This checks whether adding the next word would make the line too wide. If so,
                // the current line is flushed first. A word wider than the rectangle on its own
                // still goes on its own line, and can flush an empty line before it.
                if (spriteFont.MeasureString(line + word).Length() > rectangle.Width)
                {
                    returnString += line + '\n';
                    line = string.Empty;
                }

                // Each kept word is followed by a space, so every returned line ends with a
                // trailing space.
                if (word_new != null)
                    line = line + word_new + ' ';
                else
                    line = line + word_new;
            }

            // The last, unfinished line has no trailing '\n'.
            return returnString + line;
        }

        /// <summary>
        /// Rebuilds the full perk catalogue from scratch. It empties both the active and available
        /// perk lists, then adds 40 new Perk objects numbered 1 to 40. The shared perk field is
        /// reassigned for each one. Calling it again replaces every Perk object, and anything
        /// stored on the old ones is lost.
        /// </summary>
        public void managePerksList()
        {
            // The active list is emptied too, so after this call no perks are recorded as taken.
            myActivePerksList.Clear();
            myAvailablePerksList.Clear();

            perk = new Perk();
            perk.number = 1;
            perk.name = "Run Forest, Run";
            perk.description = "Ever found yourself in a situation where you wished you could run faster? This is one those situations.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 2;
            // requires holds the number of another perk in this catalogue. Here it links the
            // second tier to the first for perks 2, 4, 6, 10, 13 and 37.
            perk.requires = 1;
            perk.name = "Flash Lightning";
            perk.description = "When running faster just isn't fast enough.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 3;
            perk.name = "Sharp Shooter";
            perk.description = "Improves your aim dramatically. It's like firing your weapon sober, " +
                                "but rather than having to quit, it's an upgrade. What a perk!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 4;
            perk.requires = 3;
            perk.name = "Sharp Shooter 2";
            perk.description = "This is how you'd fire if you took the upgrade AND layed off the booze. " +
                               "Order today and get a MARK-IV laser-site, absolutely FREE!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 5;
            perk.name = "Fast Reloader";
            perk.description = "Through a process of logical reasoning, you've deduced that 9 out of 10 players die on the reload. " +
                               "Practicing this is therefore time well-spent.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 6;
            perk.requires = 5;
            perk.name = "Fast Reloader 2";
            perk.description = "You hate reloading. You figure another reload upgrade means more time doing the things you really enjoy.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 7;
            perk.name = "Angry Reloader";
            perk.description = "You HATE HATE HATE having to reload. In fact, every time you reload, you let a bit of that anger out on those around you.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 8;
            perk.name = "Fire Bullet";
            perk.description = "You shoot two-extra bullets of fire. Score!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 9;
            perk.name = "Increased Reaction";
            perk.description = "The world seems to move slower around you by about 5%, giving you more time to react. But boy, does taking a dump feel frustrating.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.requires = 9;
            perk.number = 10;
            perk.name = "Increased Reaction 2";
            perk.description = "House chores like washing dishes are a shlep for someone with such good reflexes, luckily you're too busy killing things to do chores.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 11;
            perk.name = "Unholy Pact";
            perk.description = "You make a shady deal with a shadowy stranger. Everything on the screen dies, but you lose two-thirds of your health.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 12;
            perk.name = "Poison Skin";
            perk.description = "One day you applied a particular brand of moisturizer to help with chaffing. " +
                               "Turns out monsters don't react well to certain types of moisturization. Who knew?";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 13;
            perk.requires = 12;
            perk.name = "Poison Skin 2";
            perk.description = "Like with everything you tend to do, you've taken the moisterizer thing too far. " +
                               "You bathe in moisterizer, sleep in moisterizer, even EAT moisterizer! " +
                               "You ARE moisterizer! Boy, do monsters HATE moisterizer!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 14;
            perk.name = "Melee Defense";
            perk.description = "When monsters close in, you hit back. Hard!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 15;
            perk.name = "Dodge";
            perk.description = "You stand a 50% chance of avoiding taking damage from each attack.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 16;
            perk.name = "Ammo Obsession";
            perk.description = "You always thought it was so stupid how you used to run out ammo all the time. " +
                               "Defying the laws of physics, you somehow cram up to 20% more rounds into your clip.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 17;
            perk.name = "Ammo for Life";
            perk.description = "By focusing your Chi, you manage to make your gun spit bullets despite an empty clip. " +
                               "This consumes health however. Hey, no pain, no glory! Right?";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 18;
            perk.name = "Anxious Loader";
            perk.description = "Repeatedly pulling the trigger during reload actually reloads the gun faster! Go figure!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 19;
            perk.name = "Custom Bullets";
            perk.description = "Custom made bullets = increased muzzle velocity = MORE PAIN!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 20;
            perk.name = "Trigger Happy";
            perk.description = "Either you've been exercising your finger, or you just sure know how to spit out bullets faster than the next guy.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 21;
            perk.name = "Doctor Doctor";
            perk.description = "One look at an enemy, and you can quickly assess it's physical condition. Great for prioritizing your kills.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 22;
            perk.name = "Clumsy Reloader";
            perk.description = "When you rush to load your gun, bullets get dropped, mistakes get made. " +
                               "On the up-side, dropping a shell or two saves you time on the reload! Yay!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 23;
            perk.name = "Health Regeneration";
            perk.description = "Your health slowly regenerates.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 24;
            perk.name = "Health Regeneration 2";
            perk.description = "Your health slowly regenerates.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 25;
            perk.name = "Monster Sight";
            perk.description = "Highlights the nasties on the screen.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 26;
            perk.name = "Poison-tipped Bullets";
            perk.description = "You tip your bullets with moisterizer. Now not only do they kill... slowly, they smell like aloe and patchulia too!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 27;
            perk.name = "Unstoppable";
            perk.description = "The bites and scratches of enemies don't slow you down.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 28;
            perk.name = "Random Weapon";
            perk.description = "Here... have a random weapon... no refunds, no questions asked.";
            myAvailablePerksList.Add(perk);


            perk = new Perk();
            perk.number = 29;
            perk.name = "Radioactive";
            perk.description = "You're all green and glowy. It started shortly after your trip to Chernobyl. " +
                               "Interestingly, enemies seem to get sick and drop dead when they get too close to you. " +
                               "It's a great party trick, though, you find you don't meet alot of women.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 30;
            perk.name = "Pyromaniac";
            perk.description = "All incindiary weapons do greater damage. That means flamethrowers and rocket launchers, stupid.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 31;
            perk.name = "Jinxed";
            perk.description = "All nearby enemies stand a small chance of just dropping dead. Eeexcellent...";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 32;
            perk.name = "Immortal";
            perk.description = "You immortal, kinda. Instead of losing health, you stand a 5 - 10% chance of dying with each attack.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 33;
            perk.name = "Fatal Lottery";
            perk.description = "You've always been a gambling man. Take the fatal lottery, and stand a 50-50 chance of either dropping dead " +
                               "where you stand, or gain loads of instant experience. Just scratch and win!";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 34;
            perk.name = "Evil Eye";
            perk.description = "When the Chinese-Eyeball or the Chameleon-Eye just won't do. Enemies slow right down when they catch a glimpse of the evil eye. YOUR evil eye.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 35;
            perk.name = "Bonus Economy";
            perk.description = "Bonuses stick around for 65% longer.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 36;
            perk.name = "Increase BUG ricochet";
            perk.description = "Increases size of BUG ricochet..";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.requires = 36;
            perk.number = 37;
            perk.name = "Increase BUG ricochet 2";
            perk.description = "Another power-up that increases the size of the BUG ricochet.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 38;
            perk.name = "Extended BUG ricochet";
            perk.description = "This perk used to allow INFINITE bug ricochets. Boy was it "
                                + "a sight to behold, unfortunately it meant BUG = WIN GAME. "
                                + "The extended BUG ricochet is our answer to that problem.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 39;
            perk.name = "Increase Fire Bullet Quantity";
            perk.description = "Adds an extra fire-bullet to your fire-bullet upgrade.";
            myAvailablePerksList.Add(perk);

            perk = new Perk();
            perk.number = 40;
            perk.name = "Increase Fire Bullet Quantity";
            perk.description = "Adds an extra fire-bullet to your fire-bullet upgrade.";
            myAvailablePerksList.Add(perk);
        }

        /// <summary>
        /// Fills myPerkShortList with up to five random perks from myAvailablePerksList, giving
        /// each a menu index and a screen position. myPerkShortList is not cleared here. Entries
        /// already in it keep their index and position, and they only stop the same perk from being
        /// added again.
        /// </summary>
        public void addPerksToUpgradeMenu()
        {
            // The menu selection is reset to the first entry each time the menu is filled.
            player.perkMenuNumber = 0;

            // The counter only goes up when a perk is placed. At least one available perk not
            // already in the shortlist is needed, or this loop never finishes.
            for (int i = 0; i < 5; )
            {
                // Random.Next's upper bound is exclusive, so this draws perk numbers 1 through 40,
                // the whole catalogue.
                int newNum = randomizer.Next(1, 41);
                // The number is redrawn after every perk checked, matched or not. Each perk in the
                // list is therefore compared against a different roll, and a perk already placed
                // counts as no match. A full pass with no match just starts the outer loop again.
                foreach (Perk newPerk in myAvailablePerksList)
                {
                    if (newNum == newPerk.number && !myPerkShortList.Contains(newPerk))
                    {
                        // Perks are laid out in a column 30 pixels apart: index 0 at Y = 200, and
                        // index 4 at Y = 320.
                        newPerk.position = new Vector2(150, 200 + (i * 30));
                        newPerk.menuNumber = i;
                        myPerkShortList.Add(newPerk);

                        // The menu index chosen above picks which perkRemoveSlot field records
                        // this perk's number.
                        if (i == 1)
                            player.perkRemoveSlot1 = newPerk.number;
                        if (i == 2)
                            player.perkRemoveSlot2 = newPerk.number;
                        if (i == 3)
                            player.perkRemoveSlot3 = newPerk.number;
                        if (i == 4)
                            player.perkRemoveSlot4 = newPerk.number;
                        if (i == 5)
                            player.perkRemoveSlot5 = newPerk.number;
                      
                        
                        i++;
                        if (i >= 5 || i >= myAvailablePerksList.Count)
                        {
                            // Returns as soon as five perks, or every perk left, are placed, so
                            // the duplicate-removal pass below only runs when this method leaves
                            // the loop some other way.
                            return;
                        }
                        newNum = randomizer.Next(1, 41);                   
                    }
                    else
                        newNum = randomizer.Next(1, 41);
                }
            }

            foreach (Perk item in myPerkShortList)
            {
                foreach (Perk checkPerk in myPerkShortList)
                {
                    if (item.number == checkPerk.number)
                    {
                        myPerkShortDeleteList.Add(item);
                    }
                }
            }

            foreach (Perk item in myPerkShortDeleteList)
            {
                myPerkShortList.Remove(item);
            }
            myPerkShortDeleteList.Clear();
        }

        /// <summary>
        /// Draws text centred horizontally, with a black copy 2 pixels down and to the right drawn
        /// first as a drop shadow. The coloured text then lands on top of it.
        /// </summary>
        public void drawCentered(string text, int ScreenWidth, int ScreenHeight, float customHeight, int animation, Color drawColor, SpriteFont spriteFont, SpriteBatch spriteBatch)
        {
            Vector2 origin = spriteFont.MeasureString(text);
            // The text width comes from MeasureString, and the halves use integer division. For
            // example, ScreenWidth 800 with text 201 pixels wide gives 400 - 100 = 300.
            int centerWidth = ScreenWidth / 2 - (int)origin.X / 2;

            // Only animation values 0 and 2 draw anything. 0 uses the level colour and 2 the menu
            // colour, and drawColor is never used.
            if (animation == 0)
            {
                // The vertical position uses the screenHeight field, not the ScreenHeight
                // parameter, scaled by customHeight as a fraction of the screen.
                spriteBatch.DrawString(spriteFont, text, new Vector2(centerWidth + 2, screenHeight * customHeight + 2), Color.Black);
                // With customHeight 0.5 and a screenHeight of 600, the text is drawn at Y = 300
                // and its shadow at Y = 302.
                spriteBatch.DrawString(spriteFont, text, new Vector2(centerWidth, screenHeight * customHeight), player.levelColor);
            }

            if (animation == 2)
            {
                spriteBatch.DrawString(spriteFont, text, new Vector2(centerWidth + 2, screenHeight * customHeight + 2), Color.Black);
                // This is the same shadow-then-text pair as above, but in the menu colour.
                spriteBatch.DrawString(spriteFont, text, new Vector2(centerWidth, screenHeight * customHeight), player.menuColor);
            }
        }
    }
}
