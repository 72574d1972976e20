/*
 * Holds one menu entry as public fields: its text, where and how to draw it with a zero origin and
 * no rotation, and the menu and item numbers it belongs to.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace BloodBath
{
    public class MenuBar
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(0, 0);
        public float rotation = 0;
        public float scale = 1;
        public Color color = Color.White;
        public int menuNumber;
        public int itemNumber;
        public string text;
    }
}
