// Stand-in for the bloom post-process component, a renderer that is not part of this code. It
// keeps the members the game calls; the game draws straight to the back buffer, without bloom.
namespace BloodBath
{
    public class BloomSettings
    {
        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings(), new BloomSettings(), new BloomSettings(), new BloomSettings(),
        };
    }

    public class BloomComponent : Microsoft.Xna.Framework.DrawableGameComponent
    {
        public enum IntermediateBuffer { FinalResult }

        public BloomSettings Settings { get; set; } = BloomSettings.PresetSettings[0];

        public IntermediateBuffer ShowBuffer { get; set; } = IntermediateBuffer.FinalResult;

        public BloomComponent(Microsoft.Xna.Framework.Game game) : base(game) { }

        /// <summary>Would redirect drawing into the bloom's scene buffer; here drawing stays on the back buffer.</summary>
        public void BeginDraw()
        {
        }
    }
}
