// Stand-in for Microsoft.Xna.Framework.Net, which MonoGame does not have. Only `using` lines of
// the game name it, so the namespace is all there is.
namespace Microsoft.Xna.Framework.Net
{
}
