/*
 * Holds two separate text lines in one object, each with its own suffix-1 or suffix-2 set of
 * string, drawing values, direction, status, type and display counter. Both strings start as one
 * space and both thresholds start at 500.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodBath
{
    public class Message
    {
        public string text1 = " ";
        public Vector2 position1;
        public Vector2 origin1;
        public float rotation1;
        public float scale1;
        /// <summary>
        /// No default, so it is transparent black until set.
        /// </summary>
        public Color color1;
        public int status1 = 0;
        public int timer1 = 0;
        public int threshold1 = 500; // Amount of time the text will display in game. 
        public int type1;
        public Vector2 direction1;
        public string text2 = " ";
        public Vector2 position2;
        public Vector2 origin2;
        public float rotation2;
        public float scale2;
        public Color color2;
        public int status2 = 0;
        public int timer2 = 0;
        public int threshold2 = 500; // Amount of time the text will display in game. 
        public int type2;
        public Vector2 direction2;
    }
}
