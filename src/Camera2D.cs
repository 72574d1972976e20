/*
 * Builds a view matrix for 2D drawing that scales, rotates and then shifts the scene so that the
 * world origin, offset by Position, lands at the centre of the viewport. The constructor keeps the
 * game's graphics device and a manual-camera flag. Initialize sets zoom 1, rotation 0 and speed 2.
 * Update rebuilds Transform every frame from the current Position, Rotation and Scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodBath
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public class Camera2D : Microsoft.Xna.Framework.GameComponent
    {
        #region Camera2D Variables
        public Vector2 cameraPosition;
        Vector2 position;
        float rotation;
        float scale;
        float speed;
        Matrix transform;
        GraphicsDevice graphicsDevice;
        bool manualcamera;
        #endregion

        #region Camera2D Get; Set Methods
        public Matrix Transform
        {
            get { return transform; }
            set { transform = value; }
        }
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        public bool ManualCamera
        {
            get { return manualcamera; }
            set { manualcamera = value; }
        }
        #endregion

        #region Initialize
        public Camera2D(Game game, bool manualcamera )
            : base(game)
        {
            this.graphicsDevice = game.GraphicsDevice;
            this.manualcamera = manualcamera;
        }
        public override void Initialize()
        {
            position = Vector2.Zero;
            rotation = 0.0f;
            scale = 1.0f;
            speed = 2.0f;
            base.Initialize();
        }
        #endregion
        #region Update
        public override void Update(GameTime gameTime)
        {
            // Row-vector order applies the scale first, then the rotation about Z in radians, then
            // the translation, so zoom and rotation pivot on the world origin before it is moved
            // to the viewport centre. With a 1280x720 viewport and Position (10, -20), the offset
            // is (650, 340). Width / 2 is integer division, and the Z scale of 0 flattens depth.
            // Any value written to Transform is replaced on the next Update.
            transform = Matrix.CreateScale(new Vector3(scale, scale, 0)) *
                Matrix.CreateRotationZ(rotation) *
                Matrix.CreateTranslation(
                new Vector3(graphicsDevice.Viewport.Width / 2 + position.X, graphicsDevice.Viewport.Height / 2 + position.Y, 0f));
            base.Update(gameTime);
        }
    }
    #endregion
}
