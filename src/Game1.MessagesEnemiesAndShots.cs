/*
 * Runs the per-frame logic for on-screen messages, enemies and projectiles as members of the
 * shared Game1 partial class. createMessage fills one of two message channels, and updateMessage
 * moves each channel through hold, fade and idle states. createEnemy adds enemies at random edges
 * of the play area. updateEnemies then advances each enemy: dead ones play out their death and are
 * removed, and living ones take status effects, block and hurt the player, die with rewards and
 * move by their AI state. The create...Bullet methods build projectiles from the player's
 * position, aim and weapon stats and append them to myBulletList, mostly working through shared
 * fields such as player, randomizer and the object lists.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
namespace BloodBath
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Starts a message on channel 1 or 2 at a random offset from the player: X from 1000 to 1
        /// units left and Y from 400 above to 99 below, since Random.Next excludes its upper bound.
        /// Calling again on a busy channel overwrites it and restarts its timer; any other channel
        /// number does nothing.
        /// </summary>
        public void createMessage(string text,int channel)
        {
            if (channel == 1)
            {
                message.position1.X = player.position.X + randomizer.Next(-1000, 0);
                message.position1.Y = player.position.Y + randomizer.Next(-400, 100);
                // The starting alpha sets the fade length, because updateMessage removes one unit
                // per call: 30 calls here and 50 on channel 2.
                message.color1 = new Color(255,255,255, 30);
                message.scale1 = 1.0f;
                message.text1 = text;
                message.timer1 = 0;
                // Status 1 means holding; updateMessage takes the channel on from here.
                message.status1 = 1;
            }
            else if (channel == 2)
            {
                message.position2.X = player.position.X + randomizer.Next(-1000, 0);
                message.position2.Y = player.position.Y + randomizer.Next(-400, 100);
                message.color2 = new Color(150,150,255, 50);
                message.scale2 = 1.0f;
                message.text2 = text;
                message.timer2 = 0;
                message.status2 = 1;
            }
        }
        /// <summary>
        /// Advances both channels once per call through status 1 (hold until the timer passes
        /// threshold1 or threshold2), status 2 (lower alpha by 1) and status 0 (idle). The
        /// threshold fields are not set in this file.
        /// </summary>
        public void updateMessage()
        {
            if (message.status1 == 1)
            {
                message.timer1++;
                if (message.timer1 > message.threshold1)
                    message.status1 = 2;
            }
            // Because this check follows the hold step, the first fade step happens in the same
            // call that ends the hold.
            if (message.status1 == 2)
            {
                message.color1.A-=1;
                // Alpha is a byte, so this is reached when it hits exactly 0; status 0 then stops
                // any further decrement.
                if (message.color1.A <= 0)
                {
                    message.status1 = 0;
                    message.color1.A = 0;
                }
            }
            if (message.status2 == 1)
            {
                message.timer2++;
                if (message.timer2 > message.threshold2 )
                    message.status2 = 2;
            }
            if (message.status2 == 2)
            {
                message.color2.A-=1;
                if (message.color2.A <= 0)
                {
                    message.status2 = 0;
                    message.color2.A = 0;
                }
            }
        }
        /// <summary>
        /// Adds at most one enemy per call, and only while myEnemyList holds fewer than
        /// player.maxEnemyQuantity. Next(1, 100) yields 1 to 99, so a spawn has a 1 in 99 chance
        /// per call, e.g. about once every 99 frames when called each frame.
        /// </summary>
        public void createEnemy(int type,int spawnPoints)
        {
            if (myEnemyList.Count < player.maxEnemyQuantity)
            {
                int rnd = randomizer.Next(1, 100);
                if (rnd == 10)
                {
                    // spawnPoints 1 to 4 fix the spawn side, because Next(n, n + 1) always returns
                    // n; 0 picks one of the four sides at random. Any other value leaves spawn at
                    // 0, so no position block runs and the enemy keeps the position Enemy starts
                    // with.
                    int spawn = 0;
                    if(spawnPoints == 1) spawn = randomizer.Next(1, 2);
                    if(spawnPoints == 2) spawn = randomizer.Next(2, 3);
                    if(spawnPoints == 3) spawn = randomizer.Next(3, 4);
                    if(spawnPoints == 4) spawn = randomizer.Next(4, 5);
                    if(spawnPoints == 0) spawn = randomizer.Next(1, 5);
                    enemy = new Enemy();
                    // updateEnemies compares this serial number to tell an enemy apart from itself
                    // in its neighbour loops.
                    enemy.serialNumber = randomizer.Next(1, 100000);
                    enemy.type = type;
                    // Sides: 1 is left at X -500, 2 is right at X 1350, 3 is top at Y -500 and 4
                    // is bottom at Y 1300, each with a random coordinate along that edge.
                    if (spawn == 1)
                    {
                        enemy.position.X = -500;
                        enemy.position.Y = randomizer.Next(-460, 1160);
                    }
                    if (spawn == 2)
                    {
                        enemy.position.X = 1350;
                        enemy.position.Y = randomizer.Next(-460, 1160);
                    }
                    if (spawn == 3)
                    {
                        enemy.position.X = randomizer.Next(-510, 1310);
                        enemy.position.Y = -500;
                    }
                    if (spawn == 4)
                    {
                        enemy.position.X = randomizer.Next(-510, 1310);
                        enemy.position.Y = 1300;
                    }
                    // Runs after type is assigned. The evileyes effect in updateEnemies calls the
                    // same method to end a freeze.
                    enemy.setEnemyAttributes();
                    myEnemyList.Add(enemy);
                }
            }
        }
        /// <summary>
        /// Advances every enemy by one frame. Removal is deferred to myEnemyDeleteList and done
        /// after the loop, because removing from a list while foreach enumerates it throws
        /// InvalidOperationException.
        /// </summary>
        public void updateEnemies()
        {
            foreach (Enemy myEnemy in myEnemyList)
            {

                // The dead branch runs before the alive check, so an enemy killed later in this
                // same iteration starts its death sequence on the next frame.
                if (myEnemy.isAlive == false)
                {
                    if (myEnemy.freezeColor.A > 0) myEnemy.freezeColor.A-=1;

                    // This threshold sets the death animation pace. A frame advances when the
                    // timer exceeds it, so 1 gives a new frame every 2 calls and 3 gives one every
                    // 4 calls.
                    if (myEnemy.type == (int)Enemies.SKELLY) myEnemy.deathFrameThreshold = 1;
                    if (myEnemy.type == (int)Enemies.ZOMBIE) myEnemy.deathFrameThreshold = 1;
                    if (myEnemy.type == (int)Enemies.SPIDERBLACK || myEnemy.type == (int)Enemies.SPIDERGREEN || myEnemy.type == (int)Enemies.SPIDERRED) myEnemy.deathFrameThreshold = 3;

                    // Skeletons and zombies slide backwards after death at the speed chosen from
                    // killedByWeaponType below, losing 0.04 per frame; a speed of 3 takes about 75
                    // frames to stop. The negated speed moves them opposite their facing.
                    if (myEnemy.type == (int)Enemies.SKELLY || myEnemy.type == (int)Enemies.ZOMBIE)
                    {
                        if (myEnemy.speed > 0) myEnemy.speed-=0.04f;
                        if (myEnemy.speed < 0) myEnemy.speed+=0.04f;
                        myEnemy.position.X += (float)Math.Cos(myEnemy.rotation) * -myEnemy.speed;
                        myEnemy.position.Y += (float)Math.Sin(myEnemy.rotation) * -myEnemy.speed;
                    }
                    myEnemy.deathFrameTimer+=1;
                    if (myEnemy.deathFrameTimer > myEnemy.deathFrameThreshold)
                    {
                        myEnemy.deathFrameTimer = 0;
                        if (myEnemy.deathFrame < 9) myEnemy.deathFrame++;
                    }
                    // Frame 9 is the last death frame. Once decomposeThreshold frames have passed
                    // on it, the corpse fades by one alpha unit per frame (255 frames from full
                    // opacity) and is then queued for removal.
                    if (myEnemy.deathFrame == 9)
                    {
                        myEnemy.decomposeTimer+=1;
                        if (myEnemy.decomposeTimer > myEnemy.decomposeThreshold)
                        {
                            myEnemy.color.A-=1;
                            if (myEnemy.color.A <= 0)
                                myEnemyDeleteList.Add(myEnemy);
                        }
                    }
                }

                // Timers in the alive branch count frames, so a threshold of N makes its effect
                // fire every N + 1 frames.
                if (myEnemy.isAlive == true)
                {
                    //melee attack rate
                    myEnemy.attackTimer+=1;

                    //radiation
                    if (player.radioactive == true)
                    {
                        // Radiation costs 1 health every radiationSpeed + 1 frames while the enemy
                        // is inside the player's radiationRange.
                        if (Vector2.Distance(myEnemy.position, player.position) < player.radiationRange)
                        {
                            myEnemy.radiationTimer+=1;
                            if (myEnemy.radiationTimer > player.radiationSpeed)
                            {
                                myEnemy.radiationTimer = 0;
                                myEnemy.health-=1;
                            }
                        }
                    }

                    //poisoning
                    if (myEnemy.isPoisioned == true)
                    {
                        // poisonLife caps how long the poison lasts and is reset to 0 whenever
                        // poison is applied. The damage tick below still runs in the frame the
                        // poison expires.
                        myEnemy.poisonLife+=1;
                        if (myEnemy.poisonLife > myEnemy.poisonLifeThreshold)
                        {
                            myEnemy.poisonLife = 0;
                            myEnemy.isPoisioned = false;
                        }
                        myEnemy.poisonTimer+=1;
                        if (myEnemy.poisonTimer > myEnemy.poisonThreshold)
                        {
                            myEnemy.poisonTimer = 0;
                            myEnemy.health-=1;
                        }
                    }

                    //jinxed
                    if (player.jinxed == true)
                    {
                        // Within 250 units, each frame has a 1 in 2999 chance of setting health to
                        // 0, which the death check below picks up in the same frame.
                        if (Vector2.Distance(myEnemy.position, player.position) < 250)
                        {
                            int rnd = randomizer.Next(1, 3000);
                            if (rnd == 50)
                            {
                                myEnemy.health = 0;
                            }
                        }
                    }

                    //evileyes
                    if (player.evileyes == true)
                    {
                        // Any enemy at speed 0 counts as frozen here. After freezeThreshold
                        // frames, setEnemyAttributes is called to restore it, and it keeps being
                        // called each frame while speed stays 0.
                        if (myEnemy.speed == 0)
                        {
                            myEnemy.freezeTimer+=1;
                            if (myEnemy.freezeTimer > myEnemy.freezeThreshold)
                            {
                                myEnemy.setEnemyAttributes();
                            }
                        }
                        if (Vector2.Distance(myEnemy.position, player.position) < 250)
                        {
                            // Within 250 units, a 1 in 1999 chance per frame freezes the enemy by
                            // zeroing its speed and restarting the freeze timer.
                            int rnd = randomizer.Next(1, 2000);
                            if (rnd == 10)
                            {
                                myEnemy.freezeTimer = 0;
                                myEnemy.speed = 0;
                            }
                        }
                    }

                    //collision
                    if (player.position.Y > myEnemy.position.Y - myEnemy.boundingSphereSize && player.position.Y < myEnemy.position.Y + myEnemy.boundingSphereSize)
                    {
                        if (player.position.X > myEnemy.position.X - myEnemy.boundingSphereSize && player.position.X < myEnemy.position.X + myEnemy.boundingSphereSize)
                        {
                            if (player.unstoppable == false) player.speed = 0;
                            player.position = player.lastPosition;
                        }
                    }

                    //hit test
                    if (player.shieldActive == false && player.freezeEverythingActive == false)
                    {
                        // Strikes need the enemy within attackRange, and are skipped entirely
                        // while the shield or freeze-everything is active or the game is over.
                        if (Vector2.Distance(myEnemy.position, player.position) < myEnemy.attackRange && player.gameOver == false)
                        {
                            //melee attack
                            if (player.meleeAttack == true)
                            {
                                // Melee counterattack by the player: a 1 in 299 chance per frame
                                // in range, costing the enemy 10 health.
                                int rnd2 = randomizer.Next(1, 300);
                                if (rnd2 == 1)
                                {
                                    FXpunch.Play();
                                    myEnemy.health -= 10;
                                }
                            }

                            // The enemy strikes once attackTimer passes attackRate, so its attack
                            // interval is attackRate + 1 frames.
                            if (myEnemy.attackTimer > myEnemy.attackRate)
                            {
                                myEnemy.attackTimer = 0;

                                //poisonous skin
                                if (player.poisonSkin1 == true)
                                {
                                    // Next(1, 5) yields 1 to 4, so each poison-skin flag gives its
                                    // own 1 in 4 chance; with both flags set the chance is 7 in
                                    // 16.
                                    int rnd = randomizer.Next(1, 5);
                                    if (rnd == 1)
                                    {
                                        myEnemy.isPoisioned = true;
                                        myEnemy.poisonLife = 0;
                                    }
                                }
                                if (player.poisonSkin2 == true)
                                {
                                    int rnd = randomizer.Next(1, 5);
                                    if (rnd == 1)
                                    {
                                        myEnemy.isPoisioned = true;
                                        myEnemy.poisonLife = 0;
                                    }
                                }

                                //immortal
                                if (player.immortal == false)
                                {
                                    // With dodge, Next(1, 3) yields 1 or 2, so half the strikes
                                    // land. A landed strike slows the player unless unstoppable,
                                    // restarts slowedTimer and subtracts the enemy's damage.
                                    if (player.dodge == true)
                                    {
                                        int rnd = randomizer.Next(1, 3);
                                        if (rnd == 1)
                                        {
                                            if (player.unstoppable == false)
                                            {
                                                player.speed = player.slowedSpeed;
                                                player.slowedTimer = 0;
                                            }
                                            player.health -= myEnemy.damage;
                                            // The pain sound index runs from 1 to 6, so FXpain
                                            // must hold entries up to index 6.
                                            FXpain[randomizer.Next(1, 7)].Play();

                                        }
                                    }
                                    else
                                    {
                                        if (player.unstoppable == false)
                                        {
                                            player.speed = player.slowedSpeed;
                                            player.slowedTimer = 0;
                                        }
                                        // Without dodge every strike lands.
                                        player.health -= myEnemy.damage;
                                        FXpain[randomizer.Next(1, 7)].Play();
                                    }
                                }

                                // An immortal player takes no damage, but a strike still kills
                                // outright when Next(1, 100) lands on 90 to 99, a 10 in 99 chance.
                                // With dodge the strike must first pass the 1 in 2 roll, which
                                // gives about 5 percent.
                                if (player.immortal == true)
                                {
                                    if (player.dodge == true)
                                    {
                                        int rndNew = randomizer.Next(1, 3);
                                        if (rndNew == 1)
                                        {
                                            int rnd = randomizer.Next(1, 100);
                                            if (rnd >= 90)
                                            {
                                                player.health = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        int rnd = randomizer.Next(1, 100);
                                        if (rnd >= 90)
                                        {
                                            player.health = 0;
                                        }
                                    }
                                }
                            }//end rate
                        }//in range
                    }//not active

                    // Death handling runs once per enemy, since isAlive is set to false at its
                    // end.
                    if (myEnemy.health <= 0)
                    {
                        player.vibeRight = 0.2f;
                        player.vibeDuration = 20;

                        player.killCount++;

                        if (myEnemy.type == (int)Enemies.SKELLY) FXskeletonDie[1].Play();
                        // Sound indices: zombie 1 to 5, spider 1 to 3, and skeleton always 1.
                        if (myEnemy.type == (int)Enemies.ZOMBIE) FXzombieDie[randomizer.Next(1, 6)].Play();
                        if (myEnemy.type == (int)Enemies.SPIDERBLACK || myEnemy.type == (int)Enemies.SPIDERGREEN || myEnemy.type == (int)Enemies.SPIDERRED) FXspiderDie[randomizer.Next(1, 4)].Play();

                        //#############################
                        //create blood for this enemy
                        //#############################
                        blood = new Blood();

                        // Blood lands within -10 to 9 units of the enemy on each axis, with a type
                        // from 1 to 6 and a rotation from -10.0 to 9.9 radians.
                        blood.position.X = myEnemy.position.X + randomizer.Next(-10, 10);
                        blood.position.Y = myEnemy.position.Y + randomizer.Next(-10, 10);
                        blood.origin = new Vector2(125, 125);
                        blood.type = randomizer.Next(1, 7);
                        blood.rotation = randomizer.Next(-100, 100) / 10.00f;
                        blood.scale = 1;
                        blood.color = new Color(255, 255, 255, 255);


                        // Ice particles appear when freezeTimer is below freezeThreshold, which is
                        // the case while an evileyes freeze lasts.
                        if (myEnemy.freezeTimer < myEnemy.freezeThreshold)
                        {
                            createIceParticles(myEnemy.position);
                        }
                        if (myEnemy.type == (int)Enemies.SKELLY)
                            createBoneParticles(myEnemy.position);
                        if (player.freezeEverythingActive == true)
                        {
                            FXiceCrack[randomizer.Next(1, 6)].Play();
                            createIceParticles(myEnemy.position);
                        }

                        //#############################
                        //add Experience
                        //#############################
                        player.experiencePoints += myEnemy.experienceValue;

                        myBloodList.Add(blood);

                        //#############################
                        //rocket speed impact
                        //#############################
                        if (myEnemy.killedByWeaponType == 1) myEnemy.speed = 1;
                        // The speeds set from killedByWeaponType 1 to 8 become the backward slide
                        // speed used in the dead branch. Other weapon types keep the enemy's
                        // current speed.
                        if (myEnemy.killedByWeaponType == 2) myEnemy.speed = 2;
                        if (myEnemy.killedByWeaponType == 3) myEnemy.speed = 3;
                        if (myEnemy.killedByWeaponType == 4) myEnemy.speed = 0.5f;
                        if (myEnemy.killedByWeaponType == 5) myEnemy.speed = 2;
                        if (myEnemy.killedByWeaponType == 6) myEnemy.speed = 3;
                        if (myEnemy.killedByWeaponType == 7) myEnemy.speed = 2;
                        if (myEnemy.killedByWeaponType == 8) myEnemy.speed = 4;

                        // From the next frame on, the dead branch handles this enemy, and the
                        // movement code below skips it.
                        myEnemy.isAlive = false;
                        myEnemy.frameTimer = 0;

                        // Next(0, n) returns 0 to n - 1, so a result of 1 has a 1 in n chance when
                        // n is at least 2 (e.g. 1 in 50 for a newWeaponChance of 50), and never
                        // occurs for n of 0 or 1. A bonus is rolled only when no weapon drops.
                        int weaponGenerator = randomizer.Next(0, player.newWeaponChance);
                        int bonusGenerator = randomizer.Next(0, player.newBonusChance);

                        if (player.enemiesKilled > 0)
                        {
                            if (weaponGenerator == 1)
                            {
                                weapon = new Weapon();
                                weapon.position = myEnemy.position;
                                // The weapon type runs from 1 to availableWeapons - 1, since the
                                // upper bound is excluded.
                                weapon.type = randomizer.Next(1, player.availableWeapons);
                                weapon.setWeaponAttributes();
                                myWeaponList.Add(weapon);
                            }
                            else
                            {
                                if (bonusGenerator == 1)
                                {
                                    bonus = new Bonus();
                                    bonus.position = myEnemy.position;
                                    // The bonus type runs from 1 to 12.
                                    bonus.type = randomizer.Next(1, 13);
                                    bonus.setBonusAttributes();
                                    myBonusList.Add(bonus);
                                }
                            }
                        }
                        else if (player.enemiesKilled == 0)
                        {
                            // The very first kill always drops a weapon, with no roll.
                            weapon = new Weapon();
                            weapon.position = myEnemy.position;
                            weapon.type = randomizer.Next(1, player.availableWeapons);
                            weapon.setWeaponAttributes();
                            myWeaponList.Add(weapon);
                        }
                        // enemiesKilled drives the first-kill drop above. killCount, counted
                        // separately, drives the AI switch below.
                        player.enemiesKilled = player.enemiesKilled + 1;
                    }

                // Movement runs only for living enemies, and stops for all of them while
                // freeze-everything is active.
                if (player.freezeEverythingActive == false)
                {
                    // Close to the kill target, every living enemy switches to AI 10, e.g. from
                    // kill 81 for a target of 100. This check sets it again every frame, so
                    // enemies stay in that mode.
                    if (player.killCount > player.killCountTarget - 20)
                    {
                        myEnemy.AI = 10;
                    }

                    //#############################
                    //attacking
                    //#############################
                    if (myEnemy.AI == 10)
                    {
                        // As in standard mode, collisionTimer counts frames since the last
                        // collision, so the walk animation resumes after one.
                        myEnemy.collisionTimer++;
                        // Aims at a point ahead of the player along rotationBottom, 100 times the
                        // player's speed away. At speed 3 that is 300 units ahead, so enemies head
                        // for where the player is going.
                        myEnemy.targetPosition.X = player.position.X + (float)Math.Cos(player.rotationBottom) * player.speed * 100;
                        myEnemy.targetPosition.Y = player.position.Y + (float)Math.Sin(player.rotationBottom) * player.speed * 100;

                        Vector2 direction = myEnemy.targetPosition - myEnemy.position;
                        float angle = (float)Math.Atan2(direction.Y, direction.X);
                        // Turns by 1.5 percent of the wrapped angle gap per frame, so a 1 radian
                        // gap closes by 0.015 radians this frame and by less each frame after.
                        // WrapAngle keeps the turn on the short side of the circle.
                        float angle2 = MathHelper.WrapAngle(angle - myEnemy.rotation) * 0.015f;
                        myEnemy.rotation += angle2;

                        if (Vector2.Distance(myEnemy.position, player.position) > myEnemy.attackRange)
                        {
                            myEnemy.position.X = myEnemy.position.X + (float)Math.Cos(myEnemy.rotation) * myEnemy.speed;
                            myEnemy.position.Y = myEnemy.position.Y + (float)Math.Sin(myEnemy.rotation) * myEnemy.speed;
                            // Walk frames cycle from 1 to 29, advancing every frameThreshold + 1
                            // frames, and pause while collisionTimer is at most 1.
                            if (myEnemy.speed > 0 && myEnemy.collisionTimer > 1)
                            {
                                myEnemy.frameTimer +=1;
                                if (myEnemy.frameTimer > myEnemy.frameThreshold)
                                {
                                    myEnemy.frameTimer = 0;
                                    myEnemy.frame +=1;
                                    if (myEnemy.frame > 29)
                                    {
                                        myEnemy.frame = 1;
                                    }
                                }
                            }
                        }
                    }

                    //#############################
                    //waiting
                    //#############################
                    if (myEnemy.AI == 2)
                    {
                        // A waiting enemy has a 1 in 99 chance per frame to resume AI 1 with a
                        // random target in X -500 to 1349 and Y -500 to 1299. Because this check
                        // comes before the AI 1 block, the enemy already walks in that same frame.
                        int rnd = randomizer.Next(1, 100);
                        if (rnd == 10)
                        {
                            myEnemy.AI = 1;
                            myEnemy.targetPosition.X = randomizer.Next(-500, 1350);
                            myEnemy.targetPosition.Y = randomizer.Next(-500, 1300);
                        }
                    }


                    //#############################
                    //attacking standard
                    //#############################
                    if (myEnemy.AI == 1)
                    {
                        // AI 1 wanders between random targets while farther than 450 units from
                        // the player, and chases the player when closer than 450. At exactly 450
                        // neither branch runs.
                        myEnemy.collisionTimer++;
                        //##########
                        //walking
                        //##########
                        if (Vector2.Distance(myEnemy.position, player.position) > 450)
                        {

                            if (Vector2.Distance(myEnemy.position, myEnemy.targetPosition) < 25)
                            {
                                myEnemy.targetPosition.X = randomizer.Next(-500, 1350);
                                myEnemy.targetPosition.Y = randomizer.Next(-500, 1300);
                            }
                            // The walking branch saves lastPosition before moving but never
                            // restores it; only the chase branch rolls back on overlap.
                            myEnemy.lastPosition = myEnemy.position;
                            Vector2 direction = myEnemy.targetPosition - myEnemy.position;
                            float angle = (float)Math.Atan2(direction.Y, direction.X);
                            float angle2 = MathHelper.WrapAngle(angle - myEnemy.rotation) * 0.015f;
                            myEnemy.rotation += angle2;
                            if (Vector2.Distance(myEnemy.position, player.position) > myEnemy.attackRange)
                            {
                                myEnemy.position.X += (float)Math.Cos(myEnemy.rotation) * myEnemy.speed;
                                myEnemy.position.Y += (float)Math.Sin(myEnemy.rotation) * myEnemy.speed;
                                // Unlike the other two walk blocks, this one animates without
                                // checking collisionTimer.
                                if (myEnemy.speed > 0)
                                {
                                    myEnemy.frameTimer +=1;
                                    if (myEnemy.frameTimer > myEnemy.frameThreshold)
                                    {
                                        myEnemy.frameTimer = 0;
                                        myEnemy.frame +=1;
                                        if (myEnemy.frame > 29)
                                        {
                                            myEnemy.frame = 1;
                                        }
                                    }
                                }
                            }

                            // One roll gives two outcomes, each with a 1 in 499 chance. A 100
                            // switches the enemy to waiting (AI 2), which the check above handles
                            // from the next frame. A 499 picks a far target from -1000 to 999 on
                            // both axes.
                            int rnd = randomizer.Next(1, 500);
                            if (rnd == 100)
                            {
                                myEnemy.AI = 2;
                            }
                            if (rnd == 499)
                            {
                                myEnemy.targetPosition.X = randomizer.Next(-1000, 1000);
                                myEnemy.targetPosition.Y = randomizer.Next(-1000, 1000);
                            }



                            //collision detection and response	
                            foreach (Enemy otherEnemy in myEnemyList)
                            {
                                // The nested loop changes only enemy fields and never the list, so
                                // the outer enumeration is not disturbed. Dead enemies are skipped
                                // and do not block.
                                if (myEnemy.serialNumber != otherEnemy.serialNumber)
                                {
                                    if (otherEnemy.isAlive == false)
                                        continue;

                                    // Overlap uses the other enemy's bounding size plus a 10-unit
                                    // margin. The enemy is nudged 0.01 units vertically away, and
                                    // both rotate 0.01 radians in opposite senses, so crowded
                                    // enemies drift apart over several frames.
                                    if (myEnemy.position.Y > otherEnemy.position.Y - (otherEnemy.boundingSphereSize + 10) && myEnemy.position.Y < otherEnemy.position.Y + (otherEnemy.boundingSphereSize + 10))
                                    {
                                        if (myEnemy.position.X > otherEnemy.position.X - (otherEnemy.boundingSphereSize + 10) && myEnemy.position.X < otherEnemy.position.X + (otherEnemy.boundingSphereSize + 10))
                                        {
                                            if (myEnemy.position.Y > otherEnemy.position.Y)
                                            {
                                                myEnemy.position.Y -= 0.01f;
                                                myEnemy.rotation += 0.01f;
                                                otherEnemy.rotation -= 0.01f;
                                            }
                                            else
                                            {
                                                myEnemy.position.Y += 0.01f;
                                                myEnemy.rotation -= 0.01f;
                                                otherEnemy.rotation += 0.01f;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            //##########
                            //attacking
                            //##########
                            if (Vector2.Distance(myEnemy.position, player.position) < 450)
                            {
                                myEnemy.lastPosition = myEnemy.position;
                                myEnemy.targetPosition.X = player.position.X + (float)Math.Cos(player.rotationBottom) * player.speed * 100;
                                myEnemy.targetPosition.Y = player.position.Y + (float)Math.Sin(player.rotationBottom) * player.speed * 100;

                                Vector2 direction = myEnemy.targetPosition - myEnemy.position;
                                float angle = (float)Math.Atan2(direction.Y, direction.X);
                                float angle2 = MathHelper.WrapAngle(angle - myEnemy.rotation) * 0.015f;
                                myEnemy.rotation += angle2;

                                if (Vector2.Distance(myEnemy.position, player.position) > myEnemy.attackRange)
                                {
                                    myEnemy.position.X = myEnemy.position.X + (float)Math.Cos(myEnemy.rotation) * myEnemy.speed;
                                    myEnemy.position.Y = myEnemy.position.Y + (float)Math.Sin(myEnemy.rotation) * myEnemy.speed;
                                    if (myEnemy.speed > 0 && myEnemy.collisionTimer > 1)
                                    {
                                        myEnemy.frameTimer +=1;
                                        if (myEnemy.frameTimer > myEnemy.frameThreshold)
                                        {
                                            myEnemy.frameTimer = 0;
                                            myEnemy.frame +=1;
                                            if (myEnemy.frame > 29)
                                            {
                                                myEnemy.frame = 1;
                                            }
                                        }
                                    }
                                }

                                //collision detection and response	
                                foreach (Enemy otherEnemy in myEnemyList)
                                {
                                    if (myEnemy.serialNumber != otherEnemy.serialNumber)
                                    {
                                        if (otherEnemy.isAlive == false)
                                            continue;

                                        if (myEnemy.position.Y > otherEnemy.position.Y - (otherEnemy.boundingSphereSize + 10) && myEnemy.position.Y < otherEnemy.position.Y + (otherEnemy.boundingSphereSize + 10))
                                        {
                                            if (myEnemy.position.X > otherEnemy.position.X - (otherEnemy.boundingSphereSize + 10) && myEnemy.position.X < otherEnemy.position.X + (otherEnemy.boundingSphereSize + 10))
                                            {
                                                // In the chase, an overlap undoes this frame's move
                                                // by restoring lastPosition. It also resets
                                                // collisionTimer, which pauses the walk animation on
                                                // the next frame.
                                                myEnemy.position = myEnemy.lastPosition;
                                                myEnemy.collisionTimer = 0;
                                                if (myEnemy.position.Y > otherEnemy.position.Y)
                                                {
                                                    myEnemy.position.Y -= 0.01f;
                                                    myEnemy.rotation += 0.01f;
                                                    otherEnemy.rotation -= 0.01f;
                                                }
                                                else
                                                {
                                                    myEnemy.position.Y += 0.01f;
                                                    myEnemy.rotation -= 0.01f;
                                                    otherEnemy.rotation += 0.01f;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }//freezeEverything not active
                }//alive
            }

            // Done after the foreach so the enumerated list is never modified mid-loop. Clearing
            // afterwards keeps an enemy from being queued for removal twice.
            for (int i = 0; i < myEnemyDeleteList.Count; i++)
            {
                myEnemyList.Remove(myEnemyDeleteList[i]);
            }
            myEnemyDeleteList.Clear();
        }
        /// <summary>
        /// Fires a type 1 shot straight along rotationTop with no spread. Each creator overwrites
        /// the shared bullet field and appends the new bullet to myBulletList.
        /// </summary>
        public void createPistolBullet()
        {
            FXminigun.Play();
            bullet = new Bullet();
            bullet.type = 1;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXmachineGun;
            bullet.rotation = player.rotationTop;
            bullet.visualRotation = bullet.rotation;
            bullet.position = player.position;
            bullet.origin = new Vector2(25, 2);
            bullet.color = Color.White;
            bullet.scale = 0.5f;
            bullet.rocketLightScale = bullet.scale * 2;
            bullet.speed = player.bulletSpeed;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Set up like the pistol shot, plus spread: Next(-bulletAccuracy, bulletAccuracy) is
        /// divided by accuracyModifier in float. For example, an accuracy of 10 and a modifier of
        /// 100 give an offset of -0.10 to 0.09 radians.
        /// </summary>
        public void createMachineGunBullet()
        {
            FXminigun.Play();
            bullet = new Bullet();
            bullet.type = 1;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXmachineGun;
            bullet.rotation = player.rotationTop + (float)randomizer.Next(-player.bulletAccuracy, player.bulletAccuracy) / player.accuracyModifier;
            bullet.visualRotation = bullet.rotation;
            bullet.position = player.position;
            bullet.origin = new Vector2(25, 2);
            bullet.color = Color.White;
            bullet.scale = 0.5f;
            bullet.rocketLightScale = bullet.scale * 2;
            bullet.speed = player.bulletSpeed;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Plays one sound for 15 type 3 pellets. Each pellet gets its own spread, a scale from
        /// 0.20 to 0.49 and a speed from bulletSpeed - 3 to bulletSpeed + 2.
        /// </summary>
        public void createShotGunBullet()
        {
            FXshotgun.Play();
            for (int i = 0; i < 15; i++)
            {
                bullet = new Bullet();
                bullet.type = 3;
                bullet.damage = player.bulletDamage;
                bullet.texture = TEXmachineGun;
                bullet.rotation = player.rotationTop + (float)randomizer.Next(-player.bulletAccuracy, player.bulletAccuracy) / player.accuracyModifier;
                bullet.visualRotation = bullet.rotation;
                bullet.position = player.position;
                bullet.origin = new Vector2(25, 2);
                bullet.color = new Color(255, 255, 255, 150);
                bullet.scale = randomizer.Next(20, 50) / 100.00f;
                bullet.rocketLightScale = bullet.scale * 2;
                bullet.speed = player.bulletSpeed + randomizer.Next(-3, 3);
                myBulletList.Add(bullet);
            }
        }
        /// <summary>
        /// Plays no sound. Type 4 flame puffs fly at a fixed 30, ignoring bulletSpeed. Next(-100,
        /// 100) / 20 is integer division, so visualRotation is a whole number from -5 to 4;
        /// visualRotationSpeed is one of -0.2, -0.1, 0 or 0.1.
        /// </summary>
        public void createFlameThrowerBullet()
        {
            bullet = new Bullet();
            bullet.type = 4;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXfire;
            bullet.rotation = player.rotationTop + (float)randomizer.Next(-player.bulletAccuracy, player.bulletAccuracy) / player.accuracyModifier;
            bullet.visualRotation = randomizer.Next(-100, 100) / 20;
            bullet.position = player.position;
            bullet.visualRotationSpeed = randomizer.Next(-2, 2) / 10f;
            bullet.origin = new Vector2(50, 50);
            bullet.color = new Color(255, 165, 0, 100);
            bullet.scale = 0.1f;
            bullet.rocketLightScale = bullet.scale * 2;
            bullet.speed = 30;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Launches a type 5 rocket. The launch sound's pitch varies from -0.10 to 0.09,
        /// acceleration comes from player.bulletAcceleration, and rocketLightScale is ten times the
        /// scale, here 2.
        /// </summary>
        public void createGuidedRocketLauncherBullet()
        {
            FXrocket.Play(1, randomizer.Next(-10, 10) / 100f, 0);
            bullet = new Bullet();
            bullet.type = 5;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXrocket;
            bullet.rotation = player.rotationTop + randomizer.Next(-player.bulletAccuracy, player.bulletAccuracy) / player.accuracyModifier;
            bullet.visualRotation = bullet.rotation;
            bullet.position = player.position;
            bullet.origin = new Vector2(70, 35);
            bullet.color = Color.White;
            bullet.scale = 0.2f;
            bullet.rocketLightScale = bullet.scale * 10;
            bullet.speed = player.bulletSpeed;
            bullet.acceleration = player.bulletAcceleration;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Only the type number, 7, differs from createGuidedRocketLauncherBullet.
        /// </summary>
        public void createRocketLauncherBullet()
        {
            FXrocket.Play(1, randomizer.Next(-10, 10) / 100f, 0);
            bullet = new Bullet();
            bullet.type = 7;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXrocket;
            bullet.rotation = player.rotationTop + randomizer.Next(-player.bulletAccuracy, player.bulletAccuracy) / player.accuracyModifier;
            bullet.visualRotation = bullet.rotation;
            bullet.position = player.position;
            bullet.origin = new Vector2(70, 35);
            bullet.color = Color.White;
            bullet.scale = 0.2f;
            bullet.rocketLightScale = bullet.scale * 10;
            bullet.speed = player.bulletSpeed;
            bullet.acceleration = player.bulletAcceleration;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Fires a type 6 shot with the plasma texture, otherwise set up like the rockets.
        /// </summary>
        public void createPlasmaBullet()
        {
            FXplasma.Play(1, randomizer.Next(-10, 10) / 100f, 0);
            bullet = new Bullet();
            bullet.type = 6;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXplasma;
            bullet.rotation = player.rotationTop + randomizer.Next(-player.bulletAccuracy, player.bulletAccuracy) / player.accuracyModifier;
            bullet.visualRotation = bullet.rotation;
            bullet.position = player.position;
            bullet.origin = new Vector2(70, 35);
            bullet.color = Color.White;
            bullet.scale = 0.2f;
            bullet.rocketLightScale = bullet.scale * 10;
            bullet.speed = player.bulletSpeed;
            bullet.acceleration = player.bulletAcceleration;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Fires a type 8 shot with no spread and an orange tint. No acceleration or visualRotation
        /// is set here.
        /// </summary>
        public void createBugBullet()
        {
            FXbug.Play();
            bullet = new Bullet();
            bullet.type = 8;
            bullet.damage = player.bulletDamage;
            bullet.texture = TEXplasma;
            bullet.rotation = player.rotationTop;
            bullet.position = player.position;
            bullet.origin = new Vector2(70, 35);
            bullet.color = Color.Orange;
            bullet.scale = 0.3f;
            bullet.rocketLightScale = bullet.scale * 10;
            bullet.speed = player.bulletSpeed;
            myBulletList.Add(bullet);
        }
        /// <summary>
        /// Fans out player.fireBulletQuantity shots of type 12. Only indices 0 to 3 get an angle,
        /// ±0.2 and ±0.4 radians from rotationTop, so a fifth or later shot keeps the rotation
        /// Bullet starts with. Each shot starts at speed 12 with acceleration 0.02.
        /// </summary>
        public void createFireBullet()
        {
            FXfireBullet.Play();

            for (int i = 0; i < player.fireBulletQuantity; i++)
            {
                bullet = new Bullet();
                bullet.type = 12;
                bullet.damage = player.bulletDamage;
                bullet.texture = TEXrocket;
                if (i == 0) bullet.rotation = player.rotationTop - 0.2f;
                if (i == 1) bullet.rotation = player.rotationTop + 0.2f;
                if (i == 2) bullet.rotation = player.rotationTop - 0.4f;
                if (i == 3) bullet.rotation = player.rotationTop + 0.4f;
                bullet.visualRotation = bullet.rotation;
                bullet.position = player.position;
                bullet.origin = new Vector2(70, 35);
                bullet.color = Color.White;
                bullet.scale = 0.15f;
                bullet.rocketLightScale = bullet.scale * 10;
                bullet.speed = 12;
                bullet.acceleration = 0.02f;
                myBulletList.Add(bullet);
            }
        }
    }
}
