/*
 * Holds the game's shared state: loaded fonts, songs, sound effects, textures and shaders, plus a
 * list of live objects for each kind of game entity (bullets, enemies, blood, sparks, perks and
 * more), with most kinds having a second list of the same type named as a delete list. The
 * constructor requests a 1280x720 full-screen multisampled back buffer and sets where content is
 * loaded from. Initialize then registers a bloom post-process, a 2D camera and a gamer-services
 * component in Components before calling base.Initialize, so that call initializes all three.
 */
using System;
using System.Xml.Serialization;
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
    public partial class Game1 : Game
    {

        /// <summary>
        /// Created in the constructor, not in Initialize, because the game's graphics device comes
        /// from this manager and must be configured before the game starts running.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Camera2D camera;
        BloomComponent bloom;

        /// <summary>
        /// One shared Random for the whole game; creating several Random objects in quick
        /// succession can give them the same seed and so repeat the same sequence.
        /// </summary>
        Random randomizer = new Random();
        /// <summary>
        /// Starts false, meaning no operation is flagged as pending when the game begins.
        /// </summary>
        bool operationPending = false;

        /// <summary>
        /// A default-constructed pad state reports no buttons pressed, so the first comparison
        /// against the real pad sees every held button as newly pressed.
        /// </summary>
        GamePadState lastPadState = new GamePadState();
        PlayerIndex controllingPlayer;
        /// <summary>
        /// Stays null until assigned; nothing in Initialize sets it.
        /// </summary>
        StorageDevice device;

        Effect PSpostProcess;
        SpriteFont FONTmessage;
        SpriteFont FONTpowerUp;
        SpriteFont FONTperksMenu;
        SpriteFont FONTzombified;

        Song SONGfirestorm;
        Song SONGmenuMusic;
        Song SONGinGame;
        SoundEffect FXdefeat;
        Texture2D TEXdefeat;

        SoundEffect FXpowerUp;
        SoundEffect FXmenuBarCreek;
        SoundEffect FXmenuBarQuickCreek;
        SoundEffect FXmenuMove;
        SoundEffect FXmenuSelect;
        SoundEffect FXnewUpgrade;
        SoundEffect FXpunch;
        SoundEffect FXminigun;
        SoundEffect FXshotgun;
        SoundEffect FXreload;
        SoundEffect FXrocket;
        SoundEffect FXfire;
        SoundEffect FXplasma;
        SoundEffect FXbug;
        SoundEffect FXbugRicochet;
        SoundEffect FXfireBullet;
        SoundEffectInstance FXfireInstance;
        SoundEffect FXexplosion;
        /// <summary>
        /// Nine footstep slots; every slot is null until content is loaded into it, and an index of
        /// 9 or more throws IndexOutOfRangeException.
        /// </summary>
        SoundEffect[] FXfootsteps = new SoundEffect[9];
        /// <summary>
        /// These arrays take their length from the count of nulls: six zombie death sounds, five
        /// spider and five skeleton death sounds, six ice-crack sounds, seven pain sounds and seven
        /// ricochet sounds.
        /// </summary>
        SoundEffect[] FXzombieDie = { null, null, null, null, null, null };
        SoundEffect[] FXspiderDie = { null, null, null, null, null };
        SoundEffect[] FXskeletonDie = { null, null, null, null, null };
        SoundEffect[] FXiceCrack = { null, null, null, null, null, null };
        SoundEffect[] FXpain = { null, null, null, null, null, null, null };
        SoundEffect[] FXricochet = { null, null, null, null, null, null, null };

        Texture2D TEXfullround;
        Texture2D TEXemptyround;
        Texture2D TEXreloadPanel;
        Texture2D TEXreloadStrip;
        Texture2D TEXperksMenu;

        /// <summary>
        /// Thirteen bonus textures, ten weapon textures and ten scenario textures, all null until
        /// loaded.
        /// </summary>
        Texture2D[] TEXbonus = { null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXweapon = { null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXscenario = { null, null, null, null, null, null, null, null, null, null };
        /// <summary>
        /// Animation frame arrays for the player halves, skeleton, zombie and the three spider
        /// colours each hold 31 slots, while the death animations hold 12.
        /// </summary>
        Texture2D[] TEXplayerbottom = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXplayertop = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXskelly = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXzombie = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXzombieDie = { null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXspiderBlack = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXspiderGreen = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXspiderRed = { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXspiderBlackDie = { null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXspiderGreenDie = { null, null, null, null, null, null, null, null, null, null, null, null };
        Texture2D[] TEXspiderRedDie = { null, null, null, null, null, null, null, null, null, null, null, null };
        /// <summary>
        /// Ten blood texture slots.
        /// </summary>
        Texture2D[] TEXblood = { null, null, null, null, null, null, null, null, null, null };

        Texture2D TEXdirt;
        Texture2D TEXsnow;
        Texture2D TEXgrass;
        Texture2D TEXshield;
        Texture2D TEXiceCrystal;
        Texture2D TEXlaserSite;
        Texture2D TEXsmoke;
        Texture2D TEXfog;
        Texture2D TEXdust;
        Texture2D TEXfire;
        Texture2D TEXspark;
        Texture2D TEXfade;
        Texture2D TEXhealthbar;
        Texture2D TEXcurtain;
        Texture2D TEXhudConsole1;
        Texture2D TEXrocket;
        Texture2D TEXplasma;
        Texture2D TEXrocketLight;
        Texture2D TEXplasmaLight;
        Texture2D TEXmachineGun;
        Texture2D TEXtitle;
        Texture2D TEXweaponBox;
        Texture2D TEXshadow;
        Texture2D TEXtarget;
        Texture2D TEXskellyBone;
        Texture2D TEXmenuBackground;
        Texture2D TEXmenuBar;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        float fTimer = 0;
        /// <summary>
        /// Field initializers run before the constructor body, so these values are already set when
        /// the constructor copies them into the preferred back-buffer size.
        /// </summary>
        int screenWidth = 1280;
        int screenHeight = 720;

        MenuBar menuBar;
        SpriteFont FONTmenuFont;

        List<MenuBar> myMenuBarList = new List<MenuBar>();
        SaveData saveData = new SaveData();

        /// <summary>
        /// Created with the game itself, so it is never null.
        /// </summary>
        Player player = new Player();

        Bullet bullet;
        List<Bullet> myBulletList = new List<Bullet>();
        List<Bullet> myBulletDeleteList = new List<Bullet>();
        List<Bullet> myNewBulletList = new List<Bullet>();

        Enemy enemy;
        List<Enemy> myEnemyList = new List<Enemy>();
        List<Enemy> myEnemyDeleteList = new List<Enemy>();

        AfterEffect effect;
        List<AfterEffect> myAfterEffectList = new List<AfterEffect>();
        List<AfterEffect> myAfterEffectDeleteList = new List<AfterEffect>();

        Blood blood;
        List<Blood> myBloodList = new List<Blood>();
        List<Blood> myBloodDeleteList = new List<Blood>();

        Weapon weapon;
        List<Weapon> myWeaponList = new List<Weapon>();
        List<Weapon> myWeaponDeleteList = new List<Weapon>();

        Bonus bonus;
        List<Bonus> myBonusList = new List<Bonus>();
        List<Bonus> myBonusDeleteList = new List<Bonus>();

        Explosion explosion;
        List<Explosion> myExplosionList = new List<Explosion>();
        List<Explosion> myExplosionDeleteList = new List<Explosion>();

        Spark spark;
        List<Spark> mySparkList = new List<Spark>();
        List<Spark> mySparkDeleteList = new List<Spark>();

        ActiveBonus activeBonus;
        List<ActiveBonus> myCurrentBonusList = new List<ActiveBonus>();
        List<ActiveBonus> myCurrentBonusDeleteList = new List<ActiveBonus>();

        Ice ice;
        List<Ice> myIceList = new List<Ice>();
        List<Ice> myIceDeleteList = new List<Ice>();

        Particle particle;
        List<Particle> myParticleList = new List<Particle>();
        List<Particle> myParticleDeleteList = new List<Particle>();

        Perk perk;
        List<Perk> myAvailablePerksList = new List<Perk>();
        List<Perk> myActivePerksList = new List<Perk>();
        List<Perk> myPerkShortList = new List<Perk>();
        List<Perk> myPerkShortDeleteList = new List<Perk>();

        /// <summary>
        /// Created with the game itself, so it is never null.
        /// </summary>
        Message message = new Message();

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Only a request; the multisample count itself is set later in Initialize through the
            // presentation parameters.
            graphics.PreferMultiSampling = true;
            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            // Full screen at the preferred 1280x720 size.
            graphics.IsFullScreen = true;
            // Content.Load asset names are resolved relative to this folder, so an asset named "x"
            // is looked up under Content.
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {

            // Enables anti-aliasing
            graphics.GraphicsDevice.PresentationParameters.MultiSampleCount = 8;

            // Instantiate the bloom component.
            bloom = new BloomComponent(this);
            // Once added to Components, the game calls the bloom component's update and draw each
            // frame without any explicit calls here.
            Components.Add(bloom);
            // Picks the preset at index 3, so the preset array must hold at least four entries or
            // this line throws.
            bloom.Settings = BloomSettings.PresetSettings[3];
            bloom.Visible = true;
            // Shows the fully composed bloom image rather than one of the intermediate passes.
            bloom.ShowBuffer = BloomComponent.IntermediateBuffer.FinalResult;
                
            // Set up the camera
            camera = new Camera2D(this, true);
            // Added before base.Initialize, so the camera is initialized together with the other
            // components.
            Components.Add(camera);


            // Required for Xbox live communication
            Components.Add(new GamerServicesComponent(this));

            // Initializes every component added above and then calls LoadContent. Components added
            // after this line are not initialized by this call.
            base.Initialize();
        }
    }
}
