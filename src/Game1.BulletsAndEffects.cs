/*
 * Advances bullets, their trailing after-images, blood, weapon pickups, bone and ice particles,
 * explosions and sparks by one update step each. Each update method walks one shared list and
 * changes its items in place. It gathers finished items in a matching delete list and removes them
 * after the loop, because the main list is being enumerated. updateBullets also queues spawned
 * bullets in myNewBulletList and appends them before it runs its deletions. Bullet hits call
 * createSparks and createExplosion, which fill the lists that updateSparks and updateExplosions
 * advance, and moving bullets add after-images that updateAfterEffects fades. Bullet type numbers
 * choose the trajectory, the trail and the hit behaviour.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
#endregion

namespace BloodBath {
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game {

        /// <summary>
        /// Moves every bullet according to its type number, adds trail after-images, steers homing
        /// rockets, and resolves hits against living enemies. Bullets are never removed during the
        /// loop; they are flagged in myBulletDeleteList, and ricochet spawns wait in
        /// myNewBulletList, so both lists are applied only after the pass.
        /// </summary>
        public void updateBullets() {

            foreach (Bullet myBullet in myBulletList) {
                // Culls bullets outside a 2000 by 1200 box centred on the player. For example,
                // with the player at (0,0), a bullet at X = 1001 is flagged. The bullet still
                // moves and can still hit in this pass, because flagging only takes effect after
                // the loop.
                if (myBullet.position.X > player.position.X + 1000) myBulletDeleteList.Add(myBullet);
                if (myBullet.position.X < player.position.X - 1000) myBulletDeleteList.Add(myBullet);
                if (myBullet.position.Y > player.position.Y + 600) myBulletDeleteList.Add(myBullet);
                if (myBullet.position.Y < player.position.Y - 600) myBulletDeleteList.Add(myBullet);

                #region Normal bullet trajectory

                // Every trajectory branch steps along the bullet's rotation angle. With rotation 0
                // and speed 10, X grows by 10. With rotation pi/2, Y grows by 10 instead.
                if (myBullet.type == 1) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    // Leaves a copy of the bullet's look at its new position with alpha 50, giving
                    // a faint trail that updateAfterEffects fades. No type is set here, so the
                    // after-effect branches there don't move or scale it.
                    effect = new AfterEffect();
                    effect.texture = myBullet.texture;
                    effect.position = myBullet.position;
                    effect.origin = myBullet.origin;
                    effect.scale = myBullet.scale;
                    effect.rotation = myBullet.rotation;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 50);
                    myAfterEffectList.Add(effect);

                }
                #endregion

                #region BUG bullet trajectory
                // Moves and trails exactly like type 1.
                if (myBullet.type == 2) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    effect = new AfterEffect();
                    effect.texture = myBullet.texture;
                    effect.position = myBullet.position;
                    effect.origin = myBullet.origin;
                    effect.scale = myBullet.scale;
                    effect.rotation = myBullet.rotation;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 50);
                    myAfterEffectList.Add(effect);
                }
                #endregion

                #region Shotgun bullet trajectory
                // Type 3 moves but leaves no after-image.
                if (myBullet.type == 3) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;
                }
                #endregion

                #region Flamethrower bullet trajectory
                // Flame bullets spin, grow by 0.03 scale and lose one alpha step per update, and
                // they are flagged once alpha reaches 1 or less. A flame that starts at alpha 150
                // therefore lasts about 149 updates.
                if (myBullet.type == 4) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.visualRotation += myBullet.visualRotationSpeed;
                    myBullet.scale += 0.03f;
                    myBullet.color.A -= 1;

                    if (myBullet.color.A <= 1) myBulletDeleteList.Add(myBullet);

                    // distance counts updates. Once it is at least 1, speed is pinned to 3. The
                    // move above already used the launch speed, so the slow-down applies from the
                    // next update on.
                    myBullet.distance += 1;

                    if (myBullet.distance >= 1) myBullet.speed = 3;
                }
                #endregion

                #region Rocket bullet trajectory
                // Guided rocket: it accelerates each update and drops a smoke puff with a random
                // spin. Next(-100, 100) gives -100 to 99, so dividing by 50 yields -2.0 to 1.98
                // radians.
                if (myBullet.type == 5) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.speed += myBullet.acceleration;

                    effect = new AfterEffect();
                    effect.type = 5;
                    effect.texture = TEXsmoke;
                    effect.position = myBullet.position;
                    effect.origin = new Vector2(25, 25);
                    effect.scale = myBullet.scale;
                    effect.rotation = randomizer.Next(-100, 100) / 50f;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 150);
                    myAfterEffectList.Add(effect);

                    // Homing works in two phases. While target is 0, meaning no lock, the first
                    // living enemy in list order that lies within tracking range is locked by its
                    // serial number. Afterwards, only that enemy steers the rocket, and only while
                    // it is alive. A lock taken in this pass starts steering on the next update,
                    // because the remaining enemies in this loop don't match the new serial.
                    foreach (Enemy myEnemy in myEnemyList) {
                        if (myEnemy.isAlive) {
                            if (myBullet.target == 0) {
                                if (Vector2.Distance(myEnemy.position,
                                    myBullet.position) < player.rocketLauncherRocketTrackingRange) {
                                    myBullet.target = myEnemy.serialNumber;
                                }
                            } else if (myBullet.target == myEnemy.serialNumber) {
                                Vector2 direction = myEnemy.position - myBullet.position;
                                float myAngle = (float)Math.Atan2(direction.Y, direction.X);
                                // WrapAngle maps the heading error into -pi to pi, so the rocket
                                // turns the short way. For example, rotation 3.0 toward angle -3.0
                                // gives a raw -6.0 that wraps to about 0.28. Multiplying by the
                                // tracking speed turns only a fraction of that error per update,
                                // so with a speed of 0.1 the rocket turns about 0.028.
                                float deltaAngle = MathHelper.WrapAngle(myAngle - myBullet.rotation) *
                                    player.rocketLauncherRocketTrackingSpeed;
                                myBullet.rotation += deltaAngle;
                                // The sprite angle follows the new heading, so the drawn rocket
                                // points where it flies.
                                myBullet.visualRotation = myBullet.rotation;
                            }
                        }
                    }
                }
                #endregion

                #region Plasma bullet trajectory
                // Plasma records the bullet's current speed, cast to int, and its direction on the
                // after-effect so the trail can keep drifting forward. A speed of 7.8 is stored as
                // 7.
                if (myBullet.type == 6) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.speed += myBullet.acceleration;

                    effect = new AfterEffect();
                    effect.sourceBulletSpeed = (int)myBullet.speed;
                    effect.sourceBulletDirection = myBullet.rotation;
                    effect.type = 6;
                    effect.texture = TEXplasma;
                    effect.position = myBullet.position;
                    effect.origin = myBullet.origin;
                    effect.scale = myBullet.scale;
                    effect.rotation = randomizer.Next(-100, 100) / 50f;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 150);
                    myAfterEffectList.Add(effect);
                }
                #endregion

                #region Grenade Launcher bullet trajectory
                // Same acceleration and smoke trail as the guided rocket, without homing.
                if (myBullet.type == 7) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.speed += myBullet.acceleration;

                    effect = new AfterEffect();
                    effect.type = 7;
                    effect.texture = TEXsmoke;
                    effect.position = myBullet.position;
                    effect.origin = new Vector2(25, 25);
                    effect.scale = myBullet.scale;
                    effect.rotation = randomizer.Next(-100, 100) / 50f;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 150);
                    myAfterEffectList.Add(effect);
                }
                #endregion

                #region BUG001 bullet trajectory
                // BUG bullets trail opaque plasma puffs (alpha 250) that store speed and
                // direction. Type 8 is also the only type that can spawn ricochets on a hit,
                // further below.
                if (myBullet.type == 8) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.speed += myBullet.acceleration;

                    effect = new AfterEffect();
                    effect.sourceBulletSpeed = (int)myBullet.speed;
                    effect.sourceBulletDirection = myBullet.rotation;
                    effect.type = 8;
                    effect.texture = TEXplasma;
                    effect.position = myBullet.position;
                    effect.origin = new Vector2(25, 25);
                    effect.scale = myBullet.scale;
                    effect.rotation = randomizer.Next(-100, 100) / 50f;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 250);
                    myAfterEffectList.Add(effect);
                }
                #endregion

                #region BUG002 bullet trajectory
                // Ricochet children use this branch. It is the same as type 8 except for a lighter
                // trail (alpha 150), and a hit never makes this type spawn further bullets.
                if (myBullet.type == 9) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.speed += myBullet.acceleration;

                    effect = new AfterEffect();
                    effect.sourceBulletSpeed = (int)myBullet.speed;
                    effect.sourceBulletDirection = myBullet.rotation;
                    effect.type = 9;
                    effect.texture = TEXplasma;
                    effect.position = myBullet.position;
                    effect.origin = new Vector2(25, 25);
                    effect.scale = myBullet.scale;
                    effect.rotation = randomizer.Next(-100, 100) / 50f;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 150);
                    myAfterEffectList.Add(effect);
                }
                #endregion

                #region Rocket bullet trajectory
                // The after-image uses the rocket texture and visualRotation as both its drawn
                // angle and its drift direction, and it records the current speed, so the copy
                // keeps sliding forward after the bullet has passed.
                if (myBullet.type == 12) {
                    // Move forward
                    myBullet.position.X += (float)Math.Cos(myBullet.rotation) * myBullet.speed;
                    myBullet.position.Y += (float)Math.Sin(myBullet.rotation) * myBullet.speed;

                    myBullet.speed += myBullet.acceleration;

                    effect = new AfterEffect();
                    effect.type = 12;
                    effect.texture = TEXrocket;
                    effect.position = myBullet.position;
                    effect.origin = myBullet.origin;
                    effect.scale = myBullet.scale;
                    effect.rotation = myBullet.visualRotation;
                    effect.sourceBulletDirection = myBullet.visualRotation;
                    effect.sourceBulletSpeed = (int)myBullet.speed;
                    effect.color = new Color((int)myBullet.color.R,
                        (int)myBullet.color.G, (int)myBullet.color.B, 150);
                    myAfterEffectList.Add(effect);
                }
                #endregion

                #region Enemy detection

                // Hit test against each living enemy's bounding radius. The loop doesn't stop
                // after a hit, so a bullet that overlaps several enemies in one update applies its
                // effects to each of them.
                foreach (Enemy myEnemy in myEnemyList) {
                    if (myEnemy.isAlive) {
                        if (Vector2.Distance(myEnemy.position,
                                myBullet.position) < myEnemy.boundingSphereSize) {
                            // With the player option on, a hit from any bullet type poisons the
                            // enemy, including flame contact that deals no damage this update.
                            if (player.poisonBullets) {
                                myEnemy.isPoisioned = true;
                            }
                            if (myBullet.type == 1 || myBullet.type == 2 || myBullet.type == 3) {
                                // Next(1, 7) picks an index from 1 to 6 in FXricochet.
                                FXricochet[randomizer.Next(1, 7)].Play();
                                createSparks(myEnemy.position, myBullet.color);
                            }

                            if (myBullet.type == 12) {
                                FXricochet[randomizer.Next(1, 7)].Play();
                                createSparks(myEnemy.position, myBullet.color);
                            }

                            // Rocket and grenade hits shake the screen, play the explosion sound
                            // and spawn six explosion puffs at the enemy. The puffs deal their own
                            // area damage later in updateExplosions, on top of the direct hit.
                            if (myBullet.type == 5 || myBullet.type == 7) {
                                createShake(20, 25);
                                FXexplosion.Play();
                                createExplosion(myEnemy.position, 1f, 6);
                            }

                            // Flame contact deals damage only when fireDamageTimer passes the
                            // threshold, then resets the timer. With a threshold of 10, damage
                            // lands on every 11th update of contact.
                            if (myBullet.type != 4) myEnemy.health -= myBullet.damage;
                            else {
                                myEnemy.fireDamageTimer += 1;
                                if (myEnemy.fireDamageTimer > myEnemy.fireDamageThreshold) {
                                    myEnemy.fireDamageTimer = 0;
                                    myEnemy.health -= myBullet.damage;
                                }
                            }
                            // Set on every hit, whether or not this hit kills the enemy.
                            myEnemy.killedByWeaponType = myBullet.type;
                            if (myBullet.type == 8) {
                                // Only generations 0 and 1 spawn children. With bugUnlimited,
                                // children stay type 8 with number parent + 1: a hit by 0 spawns
                                // 1s, a hit by a 1 spawns 2s, and a 2 fails this test. Without
                                // bugUnlimited, children are type 9, which never spawns more.
                                if (myBullet.BUGricochetNumber < 2) {
                                    createSparks(myEnemy.position, myBullet.color);
                                    FXbugRicochet.Play(1, myBullet.BUGricochetNumber / 5, 0);
                                    // Spawns player.bugRicochetQuantity bullets at the hit point.
                                    // They go to myNewBulletList rather than myBulletList because
                                    // that list is being enumerated.
                                    for (int i = 0; i < player.bugRicochetQuantity; i++) {
                                        bullet = new Bullet();
                                        if (!player.bugUnlimited) {
                                            bullet.type = 9;
                                            // The < 4 test reads the freshly created bullet's own
                                            // value, not the parent's.
                                            if (bullet.BUGricochetNumber < 4) bullet.BUGricochetNumber =
                                                myBullet.BUGricochetNumber + 1;
                                        } else if (player.bugUnlimited) {
                                            bullet.type = 8;
                                            if (bullet.BUGricochetNumber < 4) bullet.BUGricochetNumber =
                                                myBullet.BUGricochetNumber + 1;
                                        }
                                        bullet.damage = player.bulletDamage / 2;
                                        bullet.texture = TEXplasma;
                                        // Next(0, 1000) / 50f spans 0 to 19.98 radians, several
                                        // full turns, so the ricochet direction is effectively any
                                        // angle.
                                        bullet.rotation = randomizer.Next(0, 1000) / 50f;
                                        // Vector2 is a struct, so the child gets its own copy of
                                        // the position and moving it leaves the parent unaffected.
                                        bullet.position = myBullet.position;
                                        bullet.origin = new Vector2(70, 35);
                                        bullet.color = Color.Orange;
                                        bullet.scale = 0.2f;
                                        bullet.rocketLightScale = bullet.scale * 10f;
                                        bullet.speed = player.bulletSpeed;
                                        myNewBulletList.Add(bullet);
                                    }
                                }
                            }
                            // Flame bullets pass through enemies and expire only by fading. Every
                            // other type is flagged for removal on its first hit.
                            if (myBullet.type != 4) myBulletDeleteList.Add(myBullet);
                        }
                    }
                }
                #endregion

            }

            // Spawned bullets join the main list before the deletions run, and they first move on
            // the next call.
            foreach (Bullet myNewBullet in myNewBulletList) {
                myBulletList.Add(myNewBullet);
            }
            myNewBulletList.Clear();

            foreach (Bullet myDeleteBullet in myBulletDeleteList) {
                myBulletList.Remove(myDeleteBullet);
            }
            myBulletDeleteList.Clear();
        }

        /// <summary>
        /// Fades every after-image by its fadeSpeed and applies per-type drift and scaling. Types
        /// without a branch here only fade.
        /// </summary>
        public void updateAfterEffects() {
            foreach (AfterEffect myAfterEffect in myAfterEffectList) {
                myAfterEffect.color.A -= ((byte)myAfterEffect.fadeSpeed);
                // An item is flagged once alpha falls to fadeSpeed or below, so it is removed
                // before another subtraction. For example, alpha 150 with fadeSpeed 10 is flagged
                // after the 14th update, at alpha 10.
                if (myAfterEffect.color.A <= myAfterEffect.fadeSpeed) {
                    myAfterEffectDeleteList.Add(myAfterEffect);
                }
                #region Guided rocket afterEffect
                // Smoke puffs from guided rockets and grenades grow 0.01 scale per update, so they
                // look like they spread out.
                if (myAfterEffect.type == 5) {
                    myAfterEffect.scale += 0.01f;
                }
                #endregion

                #region RocketLauncher afterEffect
                if (myAfterEffect.type == 7) {
                    myAfterEffect.scale += 0.01f;
                }
                #endregion

                #region Plasma afterEffect
                if (myAfterEffect.type == 6) {
                    // Plasma puffs drift along the stored bullet direction at half the stored
                    // speed. A stored speed of 7 at direction 0 moves 3.5 pixels per update, and
                    // the puff shrinks by 0.005 scale per update.
                    myAfterEffect.position.X += (float)Math.Cos(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed / 2;
                    myAfterEffect.position.Y += (float)Math.Sin(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed / 2;
                    myAfterEffect.scale -= 0.005f;
                }
                #endregion

                #region BUG001 afterEffect
                // BUG puffs drift at the full stored speed, so they keep pace with the bullet that
                // left them.
                if (myAfterEffect.type == 8) {
                    myAfterEffect.position.X += (float)Math.Cos(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed;
                    myAfterEffect.position.Y += (float)Math.Sin(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed;
                    myAfterEffect.scale -= 0.005f;
                }
                #endregion

                #region BUG002 afterEffect
                // Drifts like type 8 but shrinks five times slower, 0.001 per update.
                if (myAfterEffect.type == 9) {
                    myAfterEffect.position.X += (float)Math.Cos(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed;
                    myAfterEffect.position.Y += (float)Math.Sin(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed;
                    myAfterEffect.scale -= 0.001f;
                }
                #endregion

                #region Rocket afterEffect
                // Rocket after-images slide along the rocket's visual heading at its speed and
                // shrink 0.0025 per update.
                if (myAfterEffect.type == 12) {
                    myAfterEffect.position.X += (float)Math.Cos(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed;
                    myAfterEffect.position.Y += (float)Math.Sin(myAfterEffect.sourceBulletDirection) * myAfterEffect.sourceBulletSpeed;
                    myAfterEffect.scale -= 0.0025f;
                }
                #endregion
            }

            foreach (AfterEffect myAfterEffect in myAfterEffectDeleteList) {
                myAfterEffectList.Remove(myAfterEffect);
            }
            myAfterEffectDeleteList.Clear();
        }

        /// <summary>
        /// Blood stays fully visible until lifeTimer reaches lifeThreshold. After that it loses one
        /// alpha step per update and is removed at zero, so blood at alpha 200 disappears 200
        /// updates after the threshold.
        /// </summary>
        public void updateBlood() {
            foreach (Blood myBlood in myBloodList) {
                myBlood.lifeTimer += 1;
                if (myBlood.lifeTimer >= myBlood.lifeThreshold) {
                    myBlood.color.A -= 1;
                    if (myBlood.color.A <= 0) {
                        myBloodDeleteList.Add(myBlood);
                    }
                }
            }

            foreach (Blood myBlood in myBloodDeleteList) {
                myBloodList.Remove(myBlood);
            }
            myBloodDeleteList.Clear();
        }

        /// <summary>
        /// Handles the player touching weapon pickups and ages unclaimed pickups. A pickup within
        /// collectDistance sets full ammo for its type, announces it, makes it the current weapon
        /// and is flagged for removal.
        /// </summary>
        public void updateWeaponPickups() {
            foreach (Weapon myWeapon in myWeaponList) {
                if (Vector2.Distance(player.position,
                    myWeapon.position) < myWeapon.collectDistance) {

                    if (myWeapon.type == 1) {
                        createMessage("PISTOL", 1);
                        player.currentWeaponAmmo = player.maxPistolBullets;
                        player.currentWeaponMaxAmmo = player.maxPistolBullets;
                    }

                    if (myWeapon.type == 2) {
                        createMessage("MACHINE-GUN", 1);
                        player.currentWeaponAmmo = player.maxMachineGun;
                        player.currentWeaponMaxAmmo = player.maxMachineGun;
                    }

                    if (myWeapon.type == 3) {
                        createMessage("SHOT-GUN", 1);
                        player.currentWeaponAmmo = player.maxShotgun;
                        player.currentWeaponMaxAmmo = player.maxShotgun;
                    }

                    if (myWeapon.type == 4) {
                        createMessage("FLAMETHROWER", 1);
                        player.currentWeaponAmmo = player.maxFlame;
                        player.currentWeaponMaxAmmo = player.maxFlame;
                    }

                    // Guided rockets (5) and the plain rocket launcher (7) share the same ammo
                    // maximum.
                    if (myWeapon.type == 5) {
                        createMessage("GUIDED ROCKET-LAUNCHER", 1);
                        player.currentWeaponAmmo = player.maxRockets;
                        player.currentWeaponMaxAmmo = player.maxRockets;
                    }

                    if (myWeapon.type == 6) {
                        createMessage("PLASMA-RIFLE", 1);
                        player.currentWeaponAmmo = player.maxPlasma;
                        player.currentWeaponMaxAmmo = player.maxPlasma;
                    }

                    if (myWeapon.type == 7) {
                        createMessage("ROCKET-LAUNCHER", 1);
                        player.currentWeaponAmmo = player.maxRockets;
                        player.currentWeaponMaxAmmo = player.maxRockets;
                    }

                    if (myWeapon.type == 8) {
                        createMessage("BUG", 1);
                        player.currentWeaponAmmo = player.maxBUG;
                        player.currentWeaponMaxAmmo = player.maxBUG;
                    }
                    // These steps run for any pickup in range. A type outside 1 to 8 still becomes
                    // currentWeapon, but the ammo values are left as they were.
                    FXreload.Play();
                    player.currentWeapon = myWeapon.type;
                    player.setGunAttributes();
                    player.checkPerks();
                    myWeaponDeleteList.Add(myWeapon);

                    // A looping fire sound still playing from the previous weapon is paused when
                    // the weapon changes.
                    if (FXfireInstance.State == SoundState.Playing) {
                        FXfireInstance.Pause();
                    }
                }
                // Aging also runs for a pickup collected this update. After lifeThreshold, an
                // uncollected pickup fades one alpha step and shrinks 0.001 scale per update until
                // it is removed at zero alpha.
                myWeapon.lifeTimer += 1;
                if (myWeapon.lifeTimer > myWeapon.lifeThreshold) {
                    myWeapon.color.A -= 1;
                    myWeapon.scale -= 0.001f;
                    if (myWeapon.color.A <= 0) {
                        myWeaponDeleteList.Add(myWeapon);
                    }
                }
            }

            foreach (Weapon myWeapon in myWeaponDeleteList) {
                myWeaponList.Remove(myWeapon);
            }
            myWeaponDeleteList.Clear();
        }

        /// <summary>
        /// Spawns ten bone fragments at one point with random motion. updateParticles then slows
        /// them down and fades them.
        /// </summary>
        public void createBoneParticles(Vector2 position) {
            for (int i = 0; i < 10; i++) {
                particle = new Particle();
                particle.position = position;
                // Next(-10, 10) yields whole speeds from -10 to 9 per axis.
                particle.speed.X = randomizer.Next(-10, 10);
                particle.speed.Y = randomizer.Next(-10, 10);
                particle.rotation = randomizer.Next(-10, 10) / 100f;
                // The random 40 to 59 pivot makes fragments wobble as they spin. updateParticles
                // eases the pivot back toward 50.
                particle.origin = new Vector2(randomizer.Next(40, 60),
                    randomizer.Next(40, 60));
                // Scale ranges from 0.5 to 0.9 in steps of 0.1.
                particle.scale = randomizer.Next(5, 10) / 10f;
                particle.rotationSpeed = randomizer.Next(-10, 10) / 100f;
                myParticleList.Add(particle);
            }
        }

        /// <summary>
        /// Applies friction, pivot easing, spin decay and delayed fading to the bone particles.
        /// </summary>
        public void updateParticles() {

            foreach (Particle myParticle in myParticleList) {

                myParticle.position.X += myParticle.speed.X;
                myParticle.position.Y += myParticle.speed.Y;

                // Friction removes 0.1 per axis per update, so a speed of 5 stops after about 50
                // updates.
                if (myParticle.speed.X > 0) myParticle.speed.X -= 0.1f;
                if (myParticle.speed.X < 0) myParticle.speed.X += 0.1f;

                if (myParticle.speed.Y > 0) myParticle.speed.Y -= 0.1f;
                if (myParticle.speed.Y < 0) myParticle.speed.Y += 0.1f;

                // Speeds left within plus or minus 0.1 snap to zero, so a particle can't creep
                // forever on a tiny float remainder.
                if (myParticle.speed.X <= 0.1f && myParticle.speed.X >= -0.1f) myParticle.speed.X = 0;
                if (myParticle.speed.Y <= 0.1f && myParticle.speed.Y >= -0.1f) myParticle.speed.Y = 0;

                // The pivot moves 0.5 per update toward 50. Starting values are whole numbers, so
                // 44 reaches exactly 50 after 12 updates and then stays there.
                if (myParticle.origin.X > 50) myParticle.origin.X -= 0.5f;
                if (myParticle.origin.X < 50) myParticle.origin.X += 0.5f;
                if (myParticle.origin.Y > 50) myParticle.origin.Y -= 0.5f;
                if (myParticle.origin.Y < 50) myParticle.origin.Y += 0.5f;


                // Spin slows by 0.0005 per update toward zero, and there is no snap as there is
                // for speed.
                myParticle.rotation += myParticle.rotationSpeed;
                if (myParticle.rotationSpeed > 0) myParticle.rotationSpeed -= 0.0005f;
                if (myParticle.rotationSpeed < 0) myParticle.rotationSpeed += 0.0005f;

                myParticle.lifeTimer += 1;
                // Fading starts only after lifeThreshold updates, at one alpha step per update,
                // and the particle is removed at zero alpha.
                if (myParticle.lifeTimer > myParticle.lifeThreshold) {
                    myParticle.color.A -= 1;
                    if (myParticle.color.A <= 0) {
                        myParticleDeleteList.Add(myParticle);
                    }
                }
            }

            foreach (Particle myParticle in myParticleDeleteList) {
                myParticleList.Remove(myParticle);
            }
            myParticleDeleteList.Clear();
        }

        /// <summary>
        /// Spawns ten small ice shards at alpha 150 that fly outward. updateIce moves them and
        /// fades them.
        /// </summary>
        public void createIceParticles(Vector2 position) {
            for (int i = 0; i < 10; i++) {
                ice = new Ice();
                ice.position = position;
                // Next(-50, 50) / 10f gives speeds from -5.0 to 4.9 per axis.
                ice.speed.X = randomizer.Next(-50, 50) / 10f;
                ice.speed.Y = randomizer.Next(-50, 50) / 10f;
                ice.rotation = randomizer.Next(-10, 10) / 100f;
                ice.origin = new Vector2(randomizer.Next(40, 60),
                    randomizer.Next(40, 60));
                // Scale ranges from 0.1 to 0.18, a fifth of the bone fragment size.
                ice.scale = randomizer.Next(5, 10) / 50f;
                ice.rotationSpeed = randomizer.Next(-10, 10) / 100f;
                ice.color = new Color(255,255,255,150);
                myIceList.Add(ice);
            }
        }

        /// <summary>
        /// Moves the ice shards with the same friction and snap-to-zero rules as bone particles.
        /// Spin decays faster, by 0.01 per update.
        /// </summary>
        public void updateIce() {

            foreach (Ice myIce in myIceList) {

                myIce.position.X += myIce.speed.X;
                myIce.position.Y += myIce.speed.Y;

                if (myIce.speed.X > 0) myIce.speed.X -= 0.1f;
                if (myIce.speed.X < 0) myIce.speed.X += 0.1f;

                if (myIce.speed.Y > 0) myIce.speed.Y -= 0.1f;
                if (myIce.speed.Y < 0) myIce.speed.Y += 0.1f;

                if (myIce.speed.X <= 0.1f && myIce.speed.X >= -0.1f) myIce.speed.X = 0;
                if (myIce.speed.Y <= 0.1f && myIce.speed.Y >= -0.1f) myIce.speed.Y = 0;


                myIce.rotation += myIce.rotationSpeed;
                if (myIce.rotationSpeed > 0) myIce.rotationSpeed -= 0.01f;
                if (myIce.rotationSpeed < 0) myIce.rotationSpeed += 0.01f;

                // Ice fades from the first update with no delay, so a shard created at alpha 150
                // is removed after 150 updates.
                myIce.color.A -= 1;
                if (myIce.color.A <= 0) myIceDeleteList.Add(myIce);
            }

            foreach (Ice myIce in myIceDeleteList) {
                myIceList.Remove(myIce);
            }
            myIceDeleteList.Clear();
        }

        /// <summary>
        /// Starts a controller rumble through the player's vibe fields and spawns quantity
        /// explosion puffs. Each puff sits within -20 to 19 pixels of the centre and has a random
        /// slow drift.
        /// </summary>
        public void createExplosion(Vector2 position, float scale, int quantity) {
            player.vibeDuration = 50;
            player.vibeLeft = 0.3f;
            for (int i = 0; i < quantity; i++) {
                explosion = new Explosion();
                explosion.position.X = position.X + randomizer.Next(-20, 20);
                explosion.position.Y = position.Y + randomizer.Next(-20, 20);
                explosion.rotation = randomizer.Next(-50, 50) / 10f;
                explosion.origin = new Vector2(50, 50);
                explosion.scale = scale;
                explosion.color = new Color(255, 255, 255, 150);
                // Next(-50, 50) / 50f gives drift speeds from -1.0 to 0.98 per axis.
                explosion.speed.X = randomizer.Next(-50, 50) / 50f;
                explosion.speed.Y = randomizer.Next(-50, 50) / 50f;
                myExplosionList.Add(explosion);
            }
        }

        /// <summary>
        /// Expands, drifts and fades the explosion puffs, and applies area damage from each puff
        /// once.
        /// </summary>
        public void updateExplosions() {
            foreach (Explosion myExplosion in myExplosionList) {
                // Damage fires only on the update when alpha equals exactly 100. A puff created at
                // alpha 150 and fading by 2 reaches 100 after 25 updates, so each puff hits once,
                // at that moment. Six puffs can therefore damage the same enemy up to six times.
                if (myExplosion.color.A == 100) {

                    foreach (Enemy myEnemy in myEnemyList) {
                        if (Vector2.Distance(myEnemy.position,
                            myExplosion.position) < 100) {
                            // Integer damage falls off with distance d (0 to 99 after the cast):
                            // 25 at the centre, d = 60 gives 25 * 40 / 100 = 10, and d above 96
                            // gives 0.
                            myEnemy.health -= 25 * (100 -
                                (int)Vector2.Distance(myEnemy.position,
                                            myExplosion.position)) / 100;
                        }
                    }
                }

                // Puffs spin slowly in the direction of their horizontal drift.
                myExplosion.rotation += myExplosion.speed.X / 1000;
                myExplosion.position.X += myExplosion.speed.X;
                myExplosion.position.Y += myExplosion.speed.Y;

                myExplosion.scale += 0.02f;

                myExplosion.color.A -= 2;
                // Starting from 150, the puff is flagged after 74 updates, when its alpha reaches
                // 2.
                if (myExplosion.color.A <= 2) {
                    myExplosionDeleteList.Add(myExplosion);
                }
            }

            foreach (Explosion myExplosion in myExplosionDeleteList) {
                myExplosionList.Remove(myExplosion);
            }
            myExplosionDeleteList.Clear();
        }

        /// <summary>
        /// Adds two white sparks within -20 to 19 pixels of the given point. They fly outward fast,
        /// at speeds from -10 to 9.8 per axis.
        /// </summary>
        public void createSparks(Vector2 position, Color color) {
            for (int i = 0; i < 2; i++) {
                spark = new Spark();
                spark.position.X = position.X + randomizer.Next(-20, 20);
                spark.position.Y = position.Y + randomizer.Next(-20, 20);
                spark.origin = new Vector2(25, 25);
                spark.scale = 0.2f;
                spark.color = Color.White;
                spark.speed.X = randomizer.Next(-50, 50) / 5f;
                spark.speed.Y = randomizer.Next(-50, 50) / 5f;
                mySparkList.Add(spark);
            }
        }

        /// <summary>
        /// Moves the sparks and fades them quickly, by 10 alpha steps per update.
        /// </summary>
        public void updateSparks() {
            foreach (Spark mySpark in mySparkList) {
                mySpark.position.X += mySpark.speed.X;
                mySpark.position.Y += mySpark.speed.Y;

                mySpark.color.A -= 10;

                // A White spark starts at alpha 255 and is flagged on the 25th update, when its
                // alpha reaches 5.
                if (mySpark.color.A <= 10) {
                    mySparkDeleteList.Add(mySpark);
                }
            }

            foreach (Spark mySpark in mySparkDeleteList) {
                mySparkList.Remove(mySpark);
            }
            mySparkDeleteList.Clear();
        }


    }
}
