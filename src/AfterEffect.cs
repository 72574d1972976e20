/*
 * Holds one after-effect's state in public fields: texture, placement, tint, a fade speed of 2, a
 * timer and threshold, and a source bullet's speed and direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodBath
{
    public class AfterEffect
    {
        //Texture
        public Texture2D texture;

        //Movement
        public Vector2 position;
        public float rotation;
        public Vector2 origin;
        public int fadeSpeed = 2;
        public float scale;
        public Color color;

        public int effectTimer = 0;
        public int effectThreshold = 1;

        public int type;
        public int sourceBulletSpeed;
        public float sourceBulletDirection; 
    }
}
