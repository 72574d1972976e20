/*
 * Plain public fields for one Ice's motion, spin and life timer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodBath
{
    public class Ice
    {
        public Vector2 position;
        public Vector2 origin;
        public float rotation;
        public float scale;
        /// <summary>
        /// Alpha 200 of 255 makes the default tint white and partly transparent.
        /// </summary>
        public Color color = new Color(255, 255, 255, 200);
        public Vector2 speed;
        public float rotationSpeed;
        //life
        public int lifeTimer = 0;
        public int lifeThreshold = 500;
        public float decceleration = 0.05f;
    }
}
