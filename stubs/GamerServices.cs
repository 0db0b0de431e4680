// Stand-in for Microsoft.Xna.Framework.GamerServices, the console's sign-in and marketplace
// service, which MonoGame does not have. It is not rebuilt: one local player is signed in
// (named after this machine's user), the guide is never shown, the game always answers as an
// unpaid trial, and opening the marketplace buys nothing. Only a test's own call may change
// SimulateTrialMode.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// There is no store here: the game stays unpaid.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class SignedInGamer
    {
        public SignedInGamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public string Gamertag { get; }

        public bool IsGuest
        {
            get { return false; }
        }
    }

    public static class Gamer
    {
        public static readonly List<SignedInGamer> SignedInGamers = new List<SignedInGamer> { new SignedInGamer(Environment.UserName) };
    }
}
