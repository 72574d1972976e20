/*
 * Carries the state of one shot as public fields with no behaviour: drawing values, heading and
 * speed with acceleration, damage and type, and counters for effects, a target and ricochets.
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
    /// <summary>
    /// This class will store attributes for the bullets that are SHOT by the player.
    /// </summary>
    public class Bullet
    {
        public Texture2D texture;

        public Vector2 position;
        public Vector2 origin;
        public float rotation;
        /// <summary>
        /// A second angle kept apart from rotation and changed at its own rate,
        /// visualRotationSpeed.
        /// </summary>
        public float visualRotation;
        public float visualRotationSpeed;
        public float scale;
        public Color color = Color.White;
        public float speed;
        public int damage;
        public int type;
        public float acceleration;
        public float rocketLightScale;
        public int distance;
        public int effectTimer = 0;
        public int effectThreshold = 1;
        public int target = 0;
        public int BUGricochetNumber = 0;
    }
}
