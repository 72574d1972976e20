/*
 * Holds the game's numeric codes and the plain data records for short-lived effects and perks. The
 * nested enums give menu, menu item, level, enemy type and weapon numbers, which other code casts
 * to int and compares against stored ints. The top-level enums hold single named values beside
 * them. Nuke, Particle, Blood and Perk are field-only classes with a few defaults and no
 * behaviour.
 */
using Microsoft.Xna.Framework;

namespace BloodBath
{
    #region Enumerations
    public class EnumerationManager
    {
        /// <summary>
        /// Menu values are sparse (1, 2, 4, 5, 15) and are matched against menuNumber fields, so
        /// changing one moves every menu item that uses it. Pause has the same value, 15, as
        /// MenuNumbers.PAUSE.
        /// </summary>
        public enum Menu { Main = 1, ContinueGame = 2, Options = 4, QuitGame = 5, Pause = 15 }
        public enum MenuMain { StartNewGame = 1, ContinueGame, Options, Dashboard, BuyGame }
        public enum MenuContinueGame { LoadGame = 1, Return }
        public enum MenuOptions { Music = 1, Return }
        public enum MenuQuitGame { Return = 1, Yes }
        public enum MenuPause { Unpause = 1, Return }
        public enum Level { Madness = 1, Art, LostAndForsaken, WorldTerror, BubbleBath, Conquest, Deception, Delusional, Mushroom, HeavenOrHell }
        public enum EnemyType { MadLVL1 = 1, ABCStupidAction, LSDAcid, MDMADizzy, ATROctopus }
        public enum Weapon { Pistol = 1 }
    }

    public enum Animations { PULSING = 2 }
    public enum Enemies { SKELLY = 1, ZOMBIE, SPIDERBLACK, SPIDERGREEN, SPIDERRED }
    public enum Weapons { FLAMETHROWER = 4, GUIDEDROCKET, PLASMA, SHOTROCKET, ACTIVEBONUS = 12 }
    public enum Perks { NONE = 0 }
    public enum MenuNumbers { PAUSE = 15 }
    public enum MenuItems { BACK = 0 }
    public enum Bonuses { NUKE = 1 }
    #endregion

    #region Nuke Update
    public class Nuke
    {
        public Vector2 position;
        public float scale;
        public int maxNumberOfExplosions;

        // reset timer
        public int numberOfExplosions = 0;
    }
    #endregion

    #region Particle Manager
    public class Particle
    {
        public Vector2 position;
        public Vector2 origin;
        public float rotation;
        public float scale;
        public Color color = Color.White;
        public Vector2 speed;
        public float rotationSpeed;
        public int type;

        // reset timer
        public int lifeTimer = 0;
        /// <summary>
        /// A new particle starts with lifeTimer 0 against a threshold of 500. Blood uses 2000
        /// instead.
        /// </summary>
        public int lifeThreshold = 500;
        public float decceleration = 0.05f;
    }
    #endregion

    #region Blood Manager
    public class Blood
    {
        public Vector2 position;
        public Vector2 origin;
        public float rotation;
        public float scale;
        public Color color;
        public int type;

        // reset timer
        public int lifeTimer = 0;
        public int lifeThreshold = 2000;
    }
    #endregion

    #region Perk Manager
    public class Perk
    {
        public int number;
        public string name;
        public string description;
        public int requires;
        public Vector2 position;

        public int menuNumber;
        public int shortListSlot = 0;
    }
    #endregion
}
