// Stand-in for Xbox LIVE gamer services (Microsoft.Xna.Framework.GamerServices), which MonoGame
// does not have. Nobody is signed in to Live here and nothing can be bought: the game stays in
// trial mode, and message boxes are written to the console instead of shown as an overlay.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { Warning }

    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>Always true (unpaid); only a test's own call may set it false.</summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            set { isTrialMode = value; }
        }

        /// <summary>There is no overlay, so the Guide is never in the way of input.</summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            return null;
        }

        /// <summary>Nobody can buy here: the marketplace sells nothing and trial mode stays on.</summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }

    public class SignedInGamer
    {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        /// <summary>Nobody is signed in to Live, so every pad gives null.</summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
