/*
 * Holds one bonus as public fields with no behaviour: a text drawn at a position with its own
 * origin, rotation, scale and color, a second position, a number and type, a delay counter with
 * threshold, an active flag and a countdown.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace BloodBath
{
    public class ActiveBonus
    {
        public string text;
        public Vector2 nukePosition;
        public Vector2 position;
        public Vector2 origin = new Vector2(0, 40);
        public float rotation = -3;
        public float scale = 1;
        public Color color = Color.White;
        public int number;
        public int type;
        public int delayModifierTimer = 0;
        public int delayModifierThreshold = 5;
        public bool isActive = true;
        public int timerRemaining = 100;
        public int timerMaximum = 100;
    }
}
