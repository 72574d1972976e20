/*
 * Loads the post-process shader, fonts, sound effects, songs and textures the game draws and plays
 * into fields of the partial Game1 class, using the ContentManager and asset names relative to its
 * root directory. Most grouped assets go into arrays filled from index 1, so slot 0 of each array
 * is left untouched here and every array must be long enough for the highest index written. Once
 * the assets are stored, it starts the menu song and sets up the sprite batch. It then calls the
 * menu, perk and gun setup methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace BloodBath
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The XNA Game base class calls LoadContent once during startup, after Initialize, when
        /// GraphicsDevice already exists. Each Content.Load call throws ContentLoadException if the
        /// asset is absent, which stops the method and leaves every later field unset. Loading the
        /// same name twice from one ContentManager returns the cached asset.
        /// </summary>
        protected override void LoadContent()
        {
            // Shaders
            PSpostProcess = Content.Load<Effect>("Shaders\\PostProcess");

            // Fonts
            FONTmessage = Content.Load<SpriteFont>("Text\\SpriteFont1");
            // Numbered font assets are mapped to named fields here, so code that draws text refers
            // only to these fields and never to the asset numbers.
            FONTpowerUp = Content.Load<SpriteFont>("Text\\SpriteFont2");
            FONTperksMenu = Content.Load<SpriteFont>("Text\\SpriteFont3");
            FONTzombified = Content.Load<SpriteFont>("Text\\Zombified");

            // Sounds
            FXdefeat = Content.Load<SoundEffect>("Sound\\Defeat");
            TEXdefeat = Content.Load<Texture2D>("Textures\\Failed");
            FXmenuBarQuickCreek = Content.Load<SoundEffect>("Sound\\MenuBarQuickCreek");
            FXmenuBarCreek = Content.Load<SoundEffect>("Sound\\MenuBarCreek");
            FXmenuMove = Content.Load<SoundEffect>("Sound\\MenuMove");
            FXmenuSelect = Content.Load<SoundEffect>("Sound\\MenuSelect");
            FXnewUpgrade = Content.Load<SoundEffect>("Sound\\Upgrade");
            FXpowerUp = Content.Load<SoundEffect>("Sound\\PowerUp");
            // Die clips fill slots 1 to 5, so FXzombieDie needs a length of at least 6, and any
            // random pick must fall in 1..5 to hit a loaded clip.
            FXzombieDie[1] = Content.Load<SoundEffect>("Sound\\Zombies\\Die1");
            FXzombieDie[2] = Content.Load<SoundEffect>("Sound\\Zombies\\Die2");
            FXzombieDie[3] = Content.Load<SoundEffect>("Sound\\Zombies\\Die3");
            FXzombieDie[4] = Content.Load<SoundEffect>("Sound\\Zombies\\Die4");
            FXzombieDie[5] = Content.Load<SoundEffect>("Sound\\Zombies\\Die5");
            // Only slot 1 is filled for skeletons, and spiders use slots 1 to 3.
            FXskeletonDie[1] = Content.Load<SoundEffect>("Sound\\Skeletons\\SkeletonDie");
            FXspiderDie[1] = Content.Load<SoundEffect>("Sound\\Spiders\\Spider1");
            FXspiderDie[2] = Content.Load<SoundEffect>("Sound\\Spiders\\Spider2");
            FXspiderDie[3] = Content.Load<SoundEffect>("Sound\\Spiders\\Spider3");
            // Slots 1 to 4 hold left-foot steps and slots 5 to 8 hold right-foot steps, so the
            // array needs a length of at least 9.
            FXfootsteps[1] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepLeft1");
            FXfootsteps[2] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepLeft2");
            FXfootsteps[3] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepLeft3");
            FXfootsteps[4] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepLeft4");
            FXfootsteps[5] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepRight1");
            FXfootsteps[6] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepRight2");
            FXfootsteps[7] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepRight3");
            FXfootsteps[8] = Content.Load<SoundEffect>("Sound\\Footsteps\\StepRight4");
            FXfire = Content.Load<SoundEffect>("Sound\\Fire");
            // A SoundEffect plays each call as its own one-off sound. A single SoundEffectInstance
            // made once here can be looped, paused and stopped later through this field.
            FXfireInstance = FXfire.CreateInstance();
            // XNA only lets IsLooped change before the instance first plays, so it is set here
            // while the instance is still unused.
            FXfireInstance.IsLooped = true;
            // Crack clips use slots 1 to 5, pain clips use 1 to 6 and ricochets use 1 to 6.
            FXiceCrack[1] = Content.Load<SoundEffect>("Sound\\IceCrack1");
            FXiceCrack[2] = Content.Load<SoundEffect>("Sound\\IceCrack2");
            FXiceCrack[3] = Content.Load<SoundEffect>("Sound\\IceCrack3");
            FXiceCrack[4] = Content.Load<SoundEffect>("Sound\\IceCrack4");
            FXiceCrack[5] = Content.Load<SoundEffect>("Sound\\IceCrack5");
            FXpain[1] = Content.Load<SoundEffect>("Sound\\Player\\Pain1");
            FXpain[2] = Content.Load<SoundEffect>("Sound\\Player\\Pain2");
            FXpain[3] = Content.Load<SoundEffect>("Sound\\Player\\Pain3");
            FXpain[4] = Content.Load<SoundEffect>("Sound\\Player\\Pain4");
            FXpain[5] = Content.Load<SoundEffect>("Sound\\Player\\Pain5");
            FXpain[6] = Content.Load<SoundEffect>("Sound\\Player\\Pain6");
            FXpunch = Content.Load<SoundEffect>("Sound\\Punch");
            FXfireBullet = Content.Load<SoundEffect>("Sound\\FireBullet");
            FXbug = Content.Load<SoundEffect>("Sound\\Bug");
            FXbugRicochet = Content.Load<SoundEffect>("Sound\\BugRicochet");
            FXplasma = Content.Load<SoundEffect>("Sound\\Plasma");
            FXreload = Content.Load<SoundEffect>("Sound\\Reload");
            FXminigun = Content.Load<SoundEffect>("Sound\\Minigun");
            FXshotgun = Content.Load<SoundEffect>("Sound\\Shotgun");
            FXrocket = Content.Load<SoundEffect>("Sound\\MissileAway");
            FXricochet[1] = Content.Load<SoundEffect>("Sound\\Ricochet1");
            FXricochet[2] = Content.Load<SoundEffect>("Sound\\Ricochet2");
            FXricochet[3] = Content.Load<SoundEffect>("Sound\\Ricochet3");
            FXricochet[4] = Content.Load<SoundEffect>("Sound\\Ricochet4");
            FXricochet[5] = Content.Load<SoundEffect>("Sound\\Ricochet5");
            FXricochet[6] = Content.Load<SoundEffect>("Sound\\Ricochet6");
            FXexplosion = Content.Load<SoundEffect>("Sound\\Explosion");

            // Music
            SONGmenuMusic = Content.Load<Song>("Music\\MenuMusic");
            SONGinGame = Content.Load<Song>("Music\\InGameMusic");
            SONGfirestorm = Content.Load<Song>("Music\\Firestorm");

            // MasterVolume scales all SoundEffect playback; for example, an effect played at
            // volume 1.0 comes out at 0.8 and one at 0.5 at 0.4. It does not affect MediaPlayer
            // songs.
            SoundEffect.MasterVolume = 0.8f;
            // With IsRepeating set, the song now playing restarts when it ends until another Play
            // or Stop call.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 1f;
            // The menu song starts during loading, so music runs before the first frame is drawn.
            // Later Play calls with another Song replace it.
            MediaPlayer.Play(SONGmenuMusic);

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Animation frames
            for (int i = 1; i < 30; i++)
            {
                // Names are built by plain concatenation, not padding. For i = 1 this gives
                // "RunBottom_001", and for i = 29 it gives "RunBottom_0029". Content files must
                // carry exactly these names. Frames fill indices 1 to 29, so each walk array needs
                // a length of at least 30.
                TEXplayerbottom[i] = Content.Load<Texture2D>("Textures\\Player\\RunBottom_00" + i);
                TEXplayertop[i] = Content.Load<Texture2D>("Textures\\Player\\RunTop_00" + i);
                TEXskelly[i] = Content.Load<Texture2D>("Textures\\Enemies\\Skelly\\Skelly_00" + i);
                TEXzombie[i] = Content.Load<Texture2D>("Textures\\Enemies\\Zombie\\ZombieWalk1_00" + i);
                TEXspiderRed[i] = Content.Load<Texture2D>("Textures\\Enemies\\SpiderRed\\SpiderWalkRed_00" + i);
                TEXspiderBlack[i] = Content.Load<Texture2D>("Textures\\Enemies\\SpiderBlack\\Spider_00" + i);
                TEXspiderGreen[i] = Content.Load<Texture2D>("Textures\\Enemies\\SpiderGreen\\SpiderWalkGreen_00" + i);
            }
            // Death animations have 9 frames. "_000" + i gives "ZombieDie_0001" through
            // "ZombieDie_0009", stored at indices 1 to 9, so these arrays need a length of at
            // least 10.
            for (int i = 1; i < 10; i++)
            {
                TEXzombieDie[i] = Content.Load<Texture2D>("Textures\\Enemies\\ZombieDie\\ZombieDie_000" + i);
                TEXspiderBlackDie[i] = Content.Load<Texture2D>("Textures\\Enemies\\SpiderBlack\\SpiderDie_000" + i);
                TEXspiderRedDie[i] = Content.Load<Texture2D>("Textures\\Enemies\\SpiderRed\\SpiderRedDie_000" + i);
                TEXspiderGreenDie[i] = Content.Load<Texture2D>("Textures\\Enemies\\SpiderGreen\\SpiderGreenDie_000" + i);
            }
            // Skeletons get a single bone texture here, not a frame array like the other enemies.
            TEXskellyBone = Content.Load<Texture2D>("Textures\\Enemies\\SkellyDie\\SkellyBone1");

            // HUD and decals
            TEXtitle = Content.Load<Texture2D>("Menu\\Claustrophobia");
            // HUD pieces and decals are single textures held in their own fields.
            TEXfullround = Content.Load<Texture2D>("Textures\\HUD\\FullRound");
            TEXemptyround = Content.Load<Texture2D>("Textures\\HUD\\EmptyRound");
            TEXreloadPanel = Content.Load<Texture2D>("Textures\\HUD\\ReloadPanel");
            TEXreloadStrip = Content.Load<Texture2D>("Textures\\HUD\\ReloadStrip");
            TEXperksMenu = Content.Load<Texture2D>("Textures\\HUD\\PerksMenu");
            TEXcurtain = Content.Load<Texture2D>("Textures\\Curtain");
            TEXhudConsole1 = Content.Load<Texture2D>("Textures\\HUD\\HUDconsole1");
            TEXhealthbar = Content.Load<Texture2D>("Textures\\HUD\\HealthBar");
            TEXlaserSite = Content.Load<Texture2D>("Textures\\Decals\\LaserSite");
            TEXsmoke = Content.Load<Texture2D>("Textures\\Decals\\Smoke");
            TEXfire = Content.Load<Texture2D>("Textures\\Decals\\Explosion");
            TEXdust = Content.Load<Texture2D>("Textures\\Decals\\Dust");
            TEXfog = Content.Load<Texture2D>("Textures\\Decals\\Fog");
            TEXspark = Content.Load<Texture2D>("Textures\\Decals\\Spark");

            // Scenario
            TEXdirt = Content.Load<Texture2D>("Textures\\Scenario\\sand");
            TEXsnow = Content.Load<Texture2D>("Textures\\Scenario\\snow");
            TEXgrass = Content.Load<Texture2D>("Textures\\Scenario\\mossyrock");
            TEXscenario[3] = Content.Load<Texture2D>("Textures\\Scenario\\grass_field3");
            TEXscenario[4] = Content.Load<Texture2D>("Textures\\Scenario\\grasshq_autumn1");
            TEXiceCrystal = Content.Load<Texture2D>("Textures\\Decals\\IceCrystal");
            TEXshield = Content.Load<Texture2D>("Textures\\Decals\\Shield");

            // Bonus
            TEXbonus[1] = Content.Load<Texture2D>("Textures\\Bonus\\Nuke");
            TEXbonus[2] = Content.Load<Texture2D>("Textures\\Bonus\\RandomWeapon");
            TEXbonus[3] = Content.Load<Texture2D>("Textures\\Bonus\\FireCircle");
            TEXbonus[4] = Content.Load<Texture2D>("Textures\\Bonus\\FireBullet");
            TEXbonus[5] = Content.Load<Texture2D>("Textures\\Bonus\\Freeze");
            TEXbonus[6] = Content.Load<Texture2D>("Textures\\Bonus\\Medikit");
            TEXbonus[7] = Content.Load<Texture2D>("Textures\\Bonus\\500");
            TEXbonus[8] = Content.Load<Texture2D>("Textures\\Bonus\\ReflexBoost");
            TEXbonus[9] = Content.Load<Texture2D>("Textures\\Bonus\\Speed");
            TEXbonus[10] = Content.Load<Texture2D>("Textures\\Bonus\\WeaponUp");
            TEXbonus[11] = Content.Load<Texture2D>("Textures\\Bonus\\Shield");
            TEXbonus[12] = Content.Load<Texture2D>("Textures\\Bonus\\1000");

            // Weapons
            TEXweaponBox = Content.Load<Texture2D>("Textures\\Weapons\\BOX");
            // Weapon icons fill indices 1 to 8 of TEXweapon, which needs a length of at least 9.
            // The projectile and light textures after them are single fields.
            TEXweapon[1] = Content.Load<Texture2D>("Textures\\Weapons\\Pistol");
            TEXweapon[2] = Content.Load<Texture2D>("Textures\\Weapons\\Machinegun");
            TEXweapon[3] = Content.Load<Texture2D>("Textures\\Weapons\\Shotgun");
            TEXweapon[4] = Content.Load<Texture2D>("Textures\\Weapons\\Flame");
            TEXweapon[5] = Content.Load<Texture2D>("Textures\\Weapons\\Guided");
            TEXweapon[6] = Content.Load<Texture2D>("Textures\\Weapons\\Plasma");
            TEXweapon[7] = Content.Load<Texture2D>("Textures\\Weapons\\Rocket");
            TEXweapon[8] = Content.Load<Texture2D>("Textures\\Weapons\\BUG");
            TEXplasma = Content.Load<Texture2D>("Textures\\Bullets\\Plasma");
            TEXrocket = Content.Load<Texture2D>("Textures\\Bullets\\Rocket");
            TEXrocketLight = Content.Load<Texture2D>("Textures\\Decals\\RocketLight");
            TEXplasmaLight = Content.Load<Texture2D>("Textures\\Decals\\PlasmaLight");
            TEXfade = Content.Load<Texture2D>("Textures\\Fade");
            TEXshadow = Content.Load<Texture2D>("Textures\\Player\\Shadow");
            TEXtarget = Content.Load<Texture2D>("Textures\\HUD\\Target");
            TEXmachineGun = Content.Load<Texture2D>("Textures\\Bullets\\MachineGun");

            // Blood
            TEXblood[1] = Content.Load<Texture2D>("Textures\\Decals\\BloodSplat1");
            TEXblood[2] = Content.Load<Texture2D>("Textures\\Decals\\BloodSplat2");
            TEXblood[3] = Content.Load<Texture2D>("Textures\\Decals\\BloodSplat3");
            TEXblood[4] = Content.Load<Texture2D>("Textures\\Decals\\BloodSpray1");
            TEXblood[5] = Content.Load<Texture2D>("Textures\\Decals\\BloodSpray2");
            TEXblood[6] = Content.Load<Texture2D>("Textures\\Decals\\BloodSpray3");

            // Menu
            TEXmenuBackground = Content.Load<Texture2D>("Menu\\MenuBackground");
            TEXmenuBar = Content.Load<Texture2D>("Menu\\MenuBar");
            FONTmenuFont = Content.Load<SpriteFont>("Menu\\MenuFont");

            // These calls come after every asset has been stored, so any of them that reads these
            // fields finds them loaded. setGunAttributes is called through the player field, which
            // must already hold an object when LoadContent runs, or a NullReferenceException stops
            // loading at this point.
            createMenuItems();
            managePerksList();
            player.setGunAttributes();
        }
    }
}
