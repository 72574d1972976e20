/*
 * Describes a weapon as placement, tint, a numeric type and a life timer with threshold 500, and
 * sets its scale, origin and collectDistance for types 1 through 8 through setWeaponAttributes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodBath
{
    public class Weapon
    {
        public Vector2 position;
        public Vector2 origin;
        public float rotation;
        public float scale = 0.5f;
        public Color color = Color.White;

        //Type
        public int type;

        /// <summary>
        /// Types 1 to 8 all get the same values (scale 0.5, origin (0,0) and collectDistance 30),
        /// which equal the field defaults because a Vector2 field starts at zero; any other type
        /// matches no branch and leaves all three fields as they were.
        /// </summary>
        public void setWeaponAttributes()
        {
            if (this.type == 1)
            {
                //WeaponType 1 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                // collectDistance is declared below this method, but field initializers run at
                // construction, so it already holds 30 before any call.
                collectDistance = 30;

            }
            else if (this.type == 2)
            {
                //WeaponType 2 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
            else if (this.type == 3)
            {
                //WeaponType 3 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
            else if (this.type == 4)
            {
                //WeaponType 4 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
            else if (this.type == 5)
            {
                //WeaponType 5 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
            else if (this.type == 6)
            {
                //WeaponType 6 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
            else if (this.type == 7)
            {
                //WeaponType 7 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
            else if (this.type == 8)
            {
                //WeaponType 8 
                this.scale = 0.5f;
                this.origin = new Vector2(0, 0);
                collectDistance = 30;

            }
        }
        // Life
        public int lifeTimer = 0;
        /// <summary>
        /// lifeTimer starts at 0 against a threshold of 500; nothing in this class advances or
        /// compares them.
        /// </summary>
        public int lifeThreshold = 500;
        public int collectDistance = 30;
    }
}
