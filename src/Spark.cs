/*
 * Plain public fields for a spark's placement, scale, tint and speed vector; no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodBath
{
    public class Spark
    {
        public Vector2 position;
        public Vector2 origin;
        public float rotation;
        public float scale;
        public Color color;
        public Vector2 speed;
    }
}
