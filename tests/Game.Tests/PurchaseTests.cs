/*
 * Checks the three purchase branches from the title menu and from the buy screen that a trial game
 * shows before its fifth opponent, and what leaving or buying on that screen does. Guide's calls
 * are seen by capturing Console output in a StringWriter, and signed-in state is set through the
 * internal setters.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GoryCyberWest.Tests
{
    public class PurchaseTests
    {
        /// <summary>Picks story mode and jumps to the 5th opponent, which the trial turns into the buy screen.</summary>
        static IEnumerable ToBuyScreen(Harness h)
        {
            yield return h.Tap(Keys.A);
            // Four won duels and Introscene 15 jump ahead; in trial mode that reaches Gamemode 8
            // within one second.
            h.Set("WonDuels", 4);
            h.Set("Introscene", 15);
            yield return h.Until(() => h.Get<int>("Gamemode") == 8, 1);
            Assert.True(h.Shows("BuymenuTexture"));
        }

        /// <summary>Enter with nobody signed in, then signed in without and with purchase rights.</summary>
        static IEnumerable TryEachPurchaseBranch(Harness h, StringWriter output)
        {
            // Cleared before each tap, so Contains only sees what that tap printed.
            output.GetStringBuilder().Clear();
            yield return h.Tap(Keys.Enter);
            Assert.Contains("sign-in asked (1 pane, online only: True)", output.ToString());

            // Signed in without purchase rights, Enter shows the refusal screen instead of the
            // marketplace.
            var gamer = new SignedInGamer { IsSignedInToLive = true };
            Gamer.SignedInGamers[PlayerIndex.One] = gamer;
            yield return h.Tap(Keys.Enter);
            Assert.True(h.Shows("YounopemenuTexture"));

            gamer.Privileges.AllowPurchaseContent = true;
            output.GetStringBuilder().Clear();
            yield return h.Tap(Keys.Enter);
            Assert.Contains("marketplace asked for player One", output.ToString());
            // Opening the marketplace leaves the game a trial.
            Assert.True(Guide.IsTrialMode);
            // Cleared again so that the second call starts with nobody signed in.
            Gamer.SignedInGamers[PlayerIndex.One] = null;
        }

        [Fact]
        public void BuyingAsksForSignInRefusesWithoutRightsOrOpensTheMarketplace()
        {
            var output = new StringWriter();
            // Console.Out is process-wide and tests run one at a time, so the old writer is
            // restored even when the script fails.
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Harness.Run(h => PurchaseInBothPlaces(h, output));
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        static IEnumerable PurchaseInBothPlaces(Harness h, StringWriter output)
        {
            yield return h.ToTitleMenu();
            yield return TryEachPurchaseBranch(h, output);
            Assert.Equal(0, h.Get<int>("Gamemode"));
            yield return ToBuyScreen(h);
            yield return TryEachPurchaseBranch(h, output);
            Assert.Equal(8, h.Get<int>("Gamemode"));
        }

        [Fact]
        public void TheBuyScreenLeavesForTheMenuOrGoesOnOnceBought()
        {
            Harness.Run(BuyScreen);
        }

        static IEnumerable BuyScreen(Harness h)
        {
            yield return h.ToTitleMenu();
            yield return ToBuyScreen(h);
            yield return h.Tap(Keys.Escape);
            Assert.Equal(0, h.Get<int>("Gamemode"));
            Assert.True(h.Shows("TitlemenuTexture"));

            yield return ToBuyScreen(h);
            // Leaving trial mode while the buy screen shows continues within two updates to the
            // fifth opponent, evilex, with EnemyTimeCounter 70.
            Guide.IsTrialMode = false;
            yield return h.Frames(2);
            Assert.Equal(4, h.Get<int>("Gamemode"));
            Assert.True(h.Shows("versusevilexTexture"));
            Assert.Equal(70, h.Get<int>("EnemyTimeCounter"));
            Assert.Equal("Did you miss me, darling?", h.Get<string>("taunt"));
            yield return h.Tap(Keys.A);
            Assert.Equal(5, h.Get<int>("Gamemode"));
        }
    }
}
