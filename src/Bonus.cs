/*
 * Describes a bonus as placement, tint, a numeric type and a life timer with threshold 500, and
 * sets its scale from that type through setBonusAttributes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodBath
{
    public class Bonus
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(25, 25);
        public float rotation = 0;
        public float scale = 1.0f;
        public Color color = Color.White;
        //Type
        public int type;

        /// <summary>
        /// Every branch from type 1 through 12 assigns a scale of 1.0, the same as the field
        /// default; a type outside 1 to 12 matches no branch and leaves scale as it was, so a scale
        /// changed earlier survives the call.
        /// </summary>
        public void setBonusAttributes()
        {
            if (this.type == 1)
            {
                this.scale = 1.0f;

            }
            else if (this.type == 2)
            {

                this.scale = 1.0f;
            }
            else if (this.type == 3)
            {

                this.scale = 1.0f;
            }
            else if (this.type == 4)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 5)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 6)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 7)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 8)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 9)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 10)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 11)
            {
                this.scale = 1.0f;
            }
            else if (this.type == 12)
            {
                this.scale = 1.0f;
            }


        }

        // Life
        public int lifeTimer = 0;
        /// <summary>
        /// lifeTimer starts at 0 against a threshold of 500; nothing in this class advances or
        /// compares them.
        /// </summary>
        public int lifeThreshold = 500;
        public int collectDistance = 25;
    }
}
