/*
 * Holds one enemy's state as public fields and fills in its fighting values from its type number.
 * A new Enemy gets its drawing, animation, status-effect and decay counters from field defaults.
 * setEnemyAttributes must run after type is set, because health, damage, bounding size and the
 * attack values stay at 0 until it does. The counters come in timer and threshold pairs for
 * frames, fire damage, poison, radiation, freezing, dying and decomposing.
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
    /// This class will house the attributes of the enemies that will move towards the player
    /// </summary>
    public class Enemy
    {
        public Vector2 position;
        public int serialNumber;
        public int damage;
        public int type;
        public int explosionDamage;
        public float boundingSphereSize;
        public Vector2 lastPosition;
        public int killedByWeaponType;

        public Vector2 origin = new Vector2(100, 100);
        public float rotation = 0f;
        public float scale = 0.5f;
        public Color color = Color.White;
        public int experienceValue = 0;

        public int collisionTimer = 10;
        public Color freezeColor = new Color(255, 255, 255, 255);

        public int AI = 1; //Artificial Intelligence

        public float speed = 1f;
        public int frame = 1;
        public int frameTimer = 0;
        public int frameThreshold = 2;

        public int fireDamageTimer = 0;
        public int fireDamageThreshold = 2;

        public int preDeathTimer = 0;

        public bool isPoisioned = false;
        public int poisonTimer = 0;
        public int poisonThreshold = 30;
        public int poisonLife = 0;
        public int poisonLifeThreshold = 350;
        public bool isRadioactive = false;
        public int radiationTimer = 0;
        public int radiationThreshold = 30;

        /// <summary>
        /// Starts one above freezeThreshold, so a new enemy is already past the end of that count.
        /// </summary>
        public int freezeTimer = 301;
        public int freezeThreshold = 300;

        public bool isAlive = true;
        /// <summary>
        /// Stays 0 until setEnemyAttributes gives it a value for types 1 to 5.
        /// </summary>
        public int health = 0;

        public int deathFrame = 1;
        public int deathFrameTimer = 0;
        public int deathFrameThreshold = 1;

        public int decomposeTimer = 0;
        public int decomposeThreshold = 500;

        /// <summary>
        /// No defaults here: both read 0 until setEnemyAttributes runs for a known type.
        /// </summary>
        public int attackRate;
        public int attackRange;
        public int attackTimer = 0;
        public Vector2 targetPosition;

        public Vector2 distanceFromPlayer;

        /// <summary>
        /// Sets speed, health, damage, bounding size, attack rate and range, and experience from
        /// type, with one block for each value from 1 to 5. Since type holds one value, at most one
        /// block runs, and any other type leaves every field as it was. For example, type 3 gives
        /// scale 0.30, speed 1, health 10, damage 5, attackRate 25, attackRange 60 and experience
        /// 100.
        /// </summary>
        public void setEnemyAttributes()
        {
            // REDNECK ATTRIBUTES
            if (type == 1)
            {
                scale = .50f;
                speed = .7f;
                frameThreshold = 2;
                health = 20;
                damage = 10;
                boundingSphereSize = 25;
                attackRate = 50;
                attackRange = 75;
                experienceValue = 125;
            }

            // TOWNIE ATTRIBUTES
            if (type == 2)
            {
                // Type 2 sets no scale, so it keeps its current value, which is 0.5 on a new
                // enemy.
                speed = .5f;
                frameThreshold = 2;
                health = 50;
                damage = 20;
                boundingSphereSize = 25;
                attackRate = 50;
                attackRange = 75;
                experienceValue = 175;
            }

            // MADMAN ATTRIBUTES
            if (type == 3)
            {
                scale = .30f;
                speed = 1f;
                frameThreshold = 2;
                health = 10;
                boundingSphereSize = 20;
                damage = 5;
                attackRate = 25;
                attackRange = 60;
                experienceValue = 100;
            }

            // SCI FI MUTANT ATTRIBUTES
            if (type == 4)
            {
                scale = .50f;
                speed = .8f;
                frameThreshold = 2;
                health = 25;
                boundingSphereSize = 25;
                damage = 10;
                attackRate = 50;
                attackRange = 75;
                experienceValue = 150;
            }

            // FAT MAN ATTRIBUTES
            if (type == 5)
            {
                scale = .70f;
                speed = .6f;
                frameThreshold = 2;
                health = 50;
                boundingSphereSize = 35;
                damage = 25;
                attackRate = 75;
                attackRange = 90;
                experienceValue = 200;
            }
        }
    }
}
