namespace BloodBath
{
    #region Nuke Update
    public class Nuke
    {
        public Microsoft.Xna.Framework.Vector2 position;
        public float scale;
        public int maxNumberOfExplosions;

        // reset timer
        public int numberOfExplosions = 0;
    }
    #endregion

    #region Particle Manager
    public class Particle
    {
        public Microsoft.Xna.Framework.Vector2 position;
        public Microsoft.Xna.Framework.Vector2 origin;
        public float rotation;
        public float scale;
        public Microsoft.Xna.Framework.Color color = Microsoft.Xna.Framework.Color.White;
        public Microsoft.Xna.Framework.Vector2 speed;
        public float rotationSpeed;
        public int type;

        // reset timer
        public int lifeTimer = 0;
        public int lifeThreshold = 500;
        /// <summary>
        /// This is a per-particle slowdown with a default of 0.05.
        /// </summary>
        public float decceleration = 0.05f;
    }
    #endregion

    #region Blood Manager
    public class Blood
    {
        public Microsoft.Xna.Framework.Vector2 position;
        public Microsoft.Xna.Framework.Vector2 origin;
        public float rotation;
        public float scale;
        public Microsoft.Xna.Framework.Color color;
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
        /// <summary>
        /// This holds another perk's number, with no check in the class itself.
        /// </summary>
        public int requires;
        public Microsoft.Xna.Framework.Vector2 position;

        public int menuNumber;
        /// <summary>
        /// The slot starts at 0 for each new perk.
        /// </summary>
        public int shortListSlot = 0;
    }
    #endregion
}
