/*
 * Keeps nearly all player and game-session state in one object: menus, pause and level flow,
 * movement, health, perks and upgrade flags, bonus switches, and stored stats for the weapons that
 * setGunAttributes knows as numbers 1 to 8. setGunAttributes copies one weapon's stored set into
 * the shared current fields (ammo, bullet speed, damage, accuracy, acceleration) and resets the
 * fire and reload counters. Until it is first called, only the ammo fields hold pistol values,
 * while bulletSpeed, bulletDamage and bulletAccuracy read 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;


namespace BloodBath
{
    public class Player
    {
        public bool musicOn = true;

        public int killCountTarget;

        /// <summary>
        /// vibeDuration is an int count while vibeLeft and vibeRight are floats; all three start at
        /// zero.
        /// </summary>
        public int vibeDuration = 0;
        public float vibeLeft = 0.0f;
        public float vibeRight = 0.0f;

        public Color defeatColor = new Color(255, 255, 255, 255);
        public float defeatScale = 0.5f;

        public bool gameOver = false;
        public int scenario = 1;

        /// <summary>
        /// There are five remove slots, numbered 1 to 5, while the perk slots below run from 0 to
        /// 5, six in all.
        /// </summary>
        public int perkRemoveSlot1;
        public int perkRemoveSlot2;
        public int perkRemoveSlot3;
        public int perkRemoveSlot4;
        public int perkRemoveSlot5;

        public int perkSlot0;
        public int perkSlot1;
        public int perkSlot2;
        public int perkSlot3;
        public int perkSlot4;
        public int perkSlot5;

        /// <summary>
        /// Neither has a default, so both start at 0.
        /// </summary>
        public int screenShakeDuration;
        public int screenShakeAmount;

        public bool saving = false;
        public bool loading = false;
        /// <summary>
        /// Two fixed name strings kept beside the saving and loading flags; both flags start false.
        /// </summary>
        public string containerName = "Claustrophobia";
        public string filename = "data.sav";

        /// <summary>
        /// One counter per weapon, eight in all, each starting at 0.
        /// </summary>
        public int pistolTime = 0;
        public int machinegunTime = 0;
        public int shotgunTime = 0;
        public int flamethrowerTime = 0;
        public int rocketTime = 0;
        public int guidedrocketTime = 0;
        public int plasmaTime = 0;
        public int bugTime = 0;

        public int killCount = 0;

        public int nextLevelTimer = 0; // Count down to the next level

        public Color levelColor = Color.White;
        public Color curtainColor = Color.Black;

        /// <summary>
        /// Starts at cyan, with G and B at 255, the top of their range; pickupColor begins at the
        /// same value.
        /// </summary>
        public Color menuColor = new Color(0, 255, 255, 255);
        public Color pickupColor = new Color(0, 255, 255, 255);
        /// <summary>
        /// Which way the menuColor pulse runs: 1 raises G and B, 2 lowers them.
        /// </summary>
        public int menuColorDirection = 1;

        public bool gamePaused = false;

        public string gameState = "StartMenu";

        public int currentMenu = 1;
        public int currentItem = 1;

        public int padTimer = 0;
        public int padThreshold = 20;

        /// <summary>
        /// Near white, with each color channel at 250 and full alpha.
        /// </summary>
        public Color newUpgradeColor = new Color(250, 250, 250, 255);

        public bool isSlowed = false;
        /// <summary>
        /// Starts one above slowedThreshold, as Enemy.freezeTimer does, so a new player begins past
        /// the end of the slowed count.
        /// </summary>
        public int slowedTimer = 101;
        public int slowedThreshold = 100;
        public float slowedSpeed = 0.5f;

        /// <summary>
        /// Starts as a single space, not empty.
        /// </summary>
        public string parsedPerkDescription = " ";
        public int perkMenuNumber = 1;
        public bool perksMenuOpen = false;

        public int enemiesKilled = 0;
        public int maxEnemyQuantity = 100; // How many enemies will be on the map at one time
        /// <summary>
        /// health and maxHealth both start at 100, so a new player is at full health.
        /// </summary>
        public int health = 100;
        public int maxHealth = 100;
        public int experiencePoints = 0;
        public int upgradesAvailable = 0;
        public int currentUpgradeLevel = 1;

        public Vector2 position;
        public Vector2 lastPosition;
        /// <summary>
        /// Top and bottom each have their own origin and rotation but share scale 0.2 and color.
        /// </summary>
        public Vector2 originTop = new Vector2(105, 165);
        public Vector2 originBottom = new Vector2(175, 150);
        public float rotationBottom;
        public float rotationTop;
        public float scale = 0.2f;
        public Color color = Color.White;

        public float targetReticuleScale = 0.8f;
        /// <summary>
        /// speed has no default and starts at 0. With maxSpeed 2, acceleration 0.2 is a tenth of
        /// top speed, and decceleration 0.075 is about 1/27 of it (2 / 0.075 ≈ 26.7).
        /// </summary>
        public float speed;
        public float maxSpeed = 2;
        public float turnSpeed = 0.5f;
        public float acceleration = 0.2f;
        public float decceleration = 0.075f;

        /// <summary>
        /// Animation starts at frame 1 with a threshold of 2, the same defaults Enemy uses.
        /// </summary>
        public int frame = 1;
        public int frameTimer = 0;
        public int frameThreshold = 2;

        /// <summary>
        /// These defaults match the pistol, weapon 1, with 20 of maxPistolBullets 20, before
        /// setGunAttributes first runs.
        /// </summary>
        public int currentWeapon = 1;
        public int currentWeaponAmmo = 20;
        public int currentWeaponMaxAmmo = 20;

        /// <summary>
        /// fireThreshold keeps its own default of 10; setGunAttributes zeroes only fireTimer.
        /// </summary>
        public int fireTimer = 0;
        public int fireThreshold = 10;

        public int reloadTimer = 0;
        /// <summary>
        /// reload is 25, while reloadThreshold has no default and reads 0.
        /// </summary>
        public int reload = 25;
        public int reloadThreshold;
        public bool isReloading = false;
        public float reloadRotation = 0.0f;

        /// <summary>
        /// A separate counter pair from fireTimer, with its own threshold of 50.
        /// </summary>
        public int fireBulletTimer = 0;
        public int fireBulletThreshold = 50;

        public int reactionTime = 60;

        /// <summary>
        /// Full magazine sizes that setGunAttributes copies into currentWeaponAmmo and
        /// currentWeaponMaxAmmo; the rocket launcher and the guided rocket launcher both use
        /// maxRockets.
        /// </summary>
        public int maxPistolBullets = 20;
        public int maxRockets = 15;
        public int maxMachineGun = 50;
        public int maxFlame = 1;
        public int maxPlasma = 30;
        public int maxShotgun = 2;
        public int maxBUG = 10;

        /// <summary>
        /// One reload counter per weapon, paired with the thresholds below; setGunAttributes writes
        /// none of them.
        /// </summary>
        public int pistolReloadTimer = 0;
        public int rocketReloadTimer = 0;
        public int guidedRocketReloadTimer = 0;
        public int plasmaReloadTimer = 0;
        public int bugReloadTimer = 0;
        public int machinegunReloadTimer = 0;
        public int shotgunReloadTimer = 0;
        public int flamethrowerReloadTimer = 0;

        public int pistolReloadThreshold = 3;
        public int rocketReloadThreshold = 4;
        public int guidedRocketReloadThreshold = 8;
        public int plasmaReloadThreshold = 10;
        public int bugReloadThreshold = 10;
        public int machinegunReloadThreshold = 4;
        public int shotgunReloadThreshold = 5;
        public int flamethrowerReloadThreshold = 8;

        /// <summary>
        /// Per-weapon counts that setGunAttributes does not copy anywhere, so switching weapons
        /// leaves fireThreshold unchanged.
        /// </summary>
        public int pistolThreshold = 40;
        public int machinegunThreshold = 10;
        public int shotgunThreshold = 50;
        public int flamethrowerThreshold = 2;
        public int rocketThreshold = 20;
        public int guidedRocketThreshold = 20;
        public int plasmaThreshold = 10;
        public int bugThreshold = 100;

        /// <summary>
        /// Accuracy is stored for five weapons only; setGunAttributes uses a literal 0 for the bug
        /// and sets nothing for the flamethrower.
        /// </summary>
        public int pistolAccuracy = 0;
        public int machinegunAccuracy = 10;
        public int shotgunAccuracy = 10;
        public int rocketAccuracy = 5;
        public int plasmaAccuracy = 3;

        /// <summary>
        /// The current weapon's value, written by setGunAttributes from the per-weapon speeds
        /// below; weapon 7 copies rocketBulletSpeed, so guidedRocketBulletSpeed is not read there.
        /// </summary>
        public float bulletSpeed;
        public float pistolBulletSpeed = 30;
        public float machinegunBulletSpeed = 25;
        public float shotgunBulletSpeed = 15;
        public float flamethrowerBulletSpeed = 3;
        public float rocketBulletSpeed = 2;
        public float guidedRocketBulletSpeed = 2;
        public float plasmaBulletSpeed = 20;
        public float bugBulletSpeed = 5;

        public int pistolBulletDamage = 20;
        public int machinegunBulletDamage = 10;
        public int shotgunBulletDamage = 5;
        public int flamethrowerBulletDamage = 1;
        public int rocketBulletDamage = 25;
        public int guidedRocketBulletDamage = 25;
        public int plasmaBulletDamage = 20;
        public int bugBulletDamage = 100;
        public int bulletDamage;

        /// <summary>
        /// bulletAccuracy and bulletAcceleration are set by setGunAttributes for some weapons only,
        /// and bulletSpeedMultiplier is not written there and starts at 0.
        /// </summary>
        public int bulletAccuracy;
        public float bulletAcceleration;
        public float bulletSpeedMultiplier;

        public int accuracyModifier = 50; // The lower the number the more accurate the weapon gets.
        public int rocketLauncherRocketTrackingRange = 600; // The longer the range the more chance the missle will LOCK ON the closest ENEMY
        public float rocketLauncherRocketTrackingSpeed = .05f; // The Higher the speed the more likely the missile will stay on target or MISS
        public int newWeaponChance = 5; // The lower the number the more likely you will get a new weapon.  1=Immediate, 100=100% of the time, 1000=Almost never
        public int availableWeapons = 9;
        public int newBonusChance = 1;

        public int radiationRange = 100; // The distance that the radioactive enemy will hurt things nearby
        public int radiationSpeed = 5; // How fast the radiation damage is dished out. 1 = Instantly, 5 = 5 frames / second

        public int frameRate = 60; // The game's frame rate, default is set at 60 FPS.
        public int reflexBoostFrameRate = 30; // The slowed frame rate while the reflex boost runs.

        public bool fireReloadFired = true;
        public bool freezeEverythingActive = false;
        public bool fireBulletsActive = false;
        public bool reflexBoostActive = false; // SUB BONUS FOR KILLING ENTIRE SCREEN // +ONE kill out of every killing sweep
        public bool increasePlayerSpeedActive = false;

        public bool weaponPowerUpActive = false;
        public int weaponPowerUpTimer = 0;
        public bool shieldActive = false;

        public int playerSpeedIncreaseAmount = 1;
        /// <summary>
        /// White with alpha 0, so it starts fully transparent.
        /// </summary>
        public Color iceCrystalColor = new Color(255, 255, 255, 0);
        public int fireBulletQuantity = 2;

        // UPGRADES
        public int healthRegenTimer = 0;
        public int healthRegenThreshold = 250;

        /// <summary>
        /// Upgrade flags, all false on a new player; several come as pairs marked 1 and 2 (run
        /// speed, accuracy, reload, reaction, poison skin, health regen).
        /// </summary>
        public bool increasedRunSpeed1 = false;
        public bool increasedRunSpeed2 = false;
        public bool increasedAccuracy1 = false;
        public bool increasedAccuracy2 = false;
        public bool increasedReload1 = false;
        public bool increasedReload2 = false;
        public bool laserSite = false;
        public bool fireBullet = false;
        public bool fireReload = false;
        public bool increasedReaction1 = false;
        public bool increasedReaction2 = false;
        public bool loseHealthKillEverything = false;
        public bool poisonSkin1 = false;
        public bool poisonSkin2 = false;
        public bool meleeAttack = false;
        public bool dodge = false;
        public bool ammoManiac = false;
        public bool ammoWithin = false; // Give 1/4 of ammo back when out
        public bool anxiousLoader = false; // Reload speed based on pressure being applied
        public bool muzzleVelocity = false; // Bullets go as fast as you hold keys
        public bool chamberSpeed = false; // Rate of fire based on presure on keys
        public bool doctor = false;
        public bool fastReloader = false;
        public bool healthRegen1 = false;
        public bool healthRegen2 = false;
        public bool monsterVision = false;
        public bool poisonBullets = false;
        public bool unstoppable = false;
        public bool randomWeapon = false;
        public bool radioactive = false;
        public bool pyromaniac = false;
        public bool jinxed = false;
        public bool immortal = false;
        public bool fatallottery = false;
        public bool evileyes = false;
        public bool bonusEconomist = false;
        public int bonusEconomyBonus = 0;
        /// <summary>
        /// A count of 4, kept apart from Bullet.BUGricochetNumber, which starts each bullet at 0.
        /// </summary>
        public int bugRicochetQuantity = 4;
        public bool bugUnlimited = false;
                
        // PERK DESCRIPTIONS
        public string DESCRIPTIONguidedRocketLauncher = "The guided rocket-launcher DECIDES what to kill. You shouldn't fight it. Sooner or later it always gets its way. Always.";
        /// <summary>
        /// Display strings, one per weapon that setGunAttributes handles, eight in all counting the
        /// one above.
        /// </summary>
        public string DESCRIPTIONmachineGun = "The machine-gun fires rapid bursts of high velocity rounds. It's good for drilling holes and killing things.";
        public string DESCRIPTIONshotGun = "More holes, less time. 'nuff said.";
        public string DESCRIPTIONpistol = "This standard issue military side-arm has been with you since Nam. You're lucky you survived.";
        public string DESCRIPTIONrocketLauncher = "This rocket-launcher is the well-behaved version of it's guided sibling.";
        public string DESCRIPTIONflameThrower = "You always enjoyed a good barbeque, but cooking for lots of people always took so long. Now you can feed the entire family.";
        public string DESCRIPTIONplasmaRifle = "Banned in 26 countries, including Japan. This rifle feeds monsters a steady diet of FLAMING PLASMA!";
        public string DESCRIPTIONbug = "Nobody knows why it's called the BUG. We do however know that it's the gift that keeps on giving.";

        /// <summary>
        /// Copies the stored values of the weapon numbered by currentWeapon into the shared current
        /// fields and refills its ammo. Each of the eight branches zeroes fireTimer and
        /// reloadTimer, then sets ammo and max ammo to the weapon's full size, along with bullet
        /// speed and damage. Seven branches also set accuracy, and only weapons 5, 6 and 7 set
        /// acceleration. Any value outside 1 to 8 changes nothing. For example, currentWeapon 3
        /// gives ammo 2 of 2, speed 15, damage 5 and accuracy 10.
        /// </summary>
        public void setGunAttributes()
        {
            //PISTOL
            if (currentWeapon == 1)
            {
                // Zeroing both counters first means a weapon that has just been switched in starts
                // its fire and reload counts fresh.
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxPistolBullets;
                currentWeaponMaxAmmo = maxPistolBullets;
                bulletSpeed = pistolBulletSpeed;
                bulletDamage = pistolBulletDamage;
                bulletAccuracy = pistolAccuracy;
            }

            //MACHINE GUN
            if (currentWeapon == 2)
            {
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxMachineGun;
                currentWeaponMaxAmmo = maxMachineGun;
                bulletSpeed = machinegunBulletSpeed;
                bulletDamage = machinegunBulletDamage;
                bulletAccuracy = machinegunAccuracy;
            }

            //SHOTGUN
            if (currentWeapon == 3)
            {
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxShotgun;
                currentWeaponMaxAmmo = maxShotgun;
                bulletSpeed = shotgunBulletSpeed;
                bulletDamage = shotgunBulletDamage;
                bulletAccuracy = shotgunAccuracy;
            }

            //FLAME THROWER
            if (currentWeapon == 4)
            {
                // This branch has no accuracy line, so bulletAccuracy keeps the previous weapon's
                // value.
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxFlame;
                currentWeaponMaxAmmo = maxFlame;
                bulletSpeed = flamethrowerBulletSpeed;
                bulletDamage = flamethrowerBulletDamage;
            }

            //ROCKET LAUNCHER
            if (currentWeapon == 5)
            {
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxRockets;
                currentWeaponMaxAmmo = maxRockets;
                bulletSpeed = rocketBulletSpeed;
                bulletDamage = rocketBulletDamage;
                // bulletAcceleration is written only by weapons 5, 6 and 7; the others leave the
                // last value in place, so a pistol chosen after rockets still holds 0.1.
                bulletAcceleration = .1f;
                bulletAccuracy = rocketAccuracy;
            }

            //PLASMA RIFLE
            if (currentWeapon == 6)
            {
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxPlasma;
                currentWeaponMaxAmmo = maxPlasma;
                bulletSpeed = plasmaBulletSpeed;
                bulletDamage = plasmaBulletDamage;
                bulletAcceleration = .02f;
                bulletAccuracy = plasmaAccuracy;
            }

            //GUIDED ROCKET LAUNCHER
            if (currentWeapon == 7)
            {
                // Weapon 7 reads the plain rocket fields, so it matches weapon 5 exactly: 15
                // rockets, speed 2, damage 25, accuracy 5 and acceleration 0.1; the guidedRocket
                // fields are not used here.
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxRockets;
                currentWeaponMaxAmmo = maxRockets;
                bulletSpeed = rocketBulletSpeed;
                bulletDamage = rocketBulletDamage;
                bulletAcceleration = .1f;
                bulletAccuracy = rocketAccuracy;
            }

            //BUG
            if (currentWeapon == 8)
            {
                fireTimer = 0;
                reloadTimer = 0;
                currentWeaponAmmo = maxBUG;
                currentWeaponMaxAmmo = maxBUG;
                bulletSpeed = bugBulletSpeed;
                bulletDamage = bugBulletDamage;
                // A literal 0 instead of a stored field, unlike the other weapons.
                bulletAccuracy = 0;
            }
        }

        public void checkPerks()
        {
        }
    }
}
