/*
 * Drives both endings on a paid game: arcade mode jumped to its last opponent, and the story's
 * last duel with its outro. Scripts nest through yield return, so Harness finishes WinDuel or
 * Credits before the caller's next line runs. Field writes made through reflection move the game
 * ahead.
 */
using System;
using System.Collections;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GoryCyberWest.Tests
{
    public class EndingTests
    {
        /// <summary>Wins the duel from the versus screen and confirms the result.</summary>
        static IEnumerable WinDuel(Harness h)
        {
            // The enemy's 17 or 20 updates could pass in one catch-up burst on a slow machine,
            // before the press is read.
            h.Set("EnemyTimeCounter", 150);
            // Only once Duelshootout reaches 2 does A count as a win; StoryTests shows that a
            // press during the wait phase scores DuelWinner 2 instead.
            yield return h.ToWaitPhase();
            yield return h.Until(() => h.Get<int>("Duelshootout") == 2, 6);
            yield return h.Tap(Keys.A);
            Assert.Equal(0, h.Get<int>("DuelWinner"));
            yield return h.Until(() => h.Get<int>("Duelshootout") == 4, 5);
            yield return h.Frames(45);
            yield return h.Tap(Keys.A);
            Assert.Equal(6, h.Get<int>("Gamemode"));
        }

        /// <summary>The seven credits pages, each for 4 s, then the title menu.</summary>
        static IEnumerable Credits(Harness h)
        {
            yield return h.Until(() => h.Shows("Credits1Texture"), 1);
            TimeSpan shown = h.Now;
            for (int page = 2; page <= 8; page++)
            {
                // After the seventh page there is no page 8: the last pass waits for Gamemode 0
                // instead, still timed from the seventh page.
                yield return h.Until(() => page == 8 ? h.Get<int>("Gamemode") == 0 : h.Shows("Credits" + page + "Texture"), 5);
                // Until checks once per update, so each gap is measured in whole updates; 3.9 to
                // 4.3 s is about 234 to 258 updates at 60 a second.
                Assert.InRange((h.Now - shown).TotalSeconds, 3.9, 4.3);
                shown = h.Now;
            }
            Assert.True(h.Shows("TitlemenuTexture"));
            Assert.Equal(0, h.Get<int>("Storymode"));
            Assert.Equal(0, h.Get<int>("Arcademode"));
        }

        [Fact]
        public void ArcadeRunsToTheLastOpponentAndTheCredits()
        {
            Harness.Run(Arcade);
        }

        static IEnumerable Arcade(Harness h)
        {
            // Harness.Run resets trial mode before each game; this line runs on the script's first
            // update, before the title menu is reached.
            Guide.IsTrialMode = false;
            yield return h.ToTitleMenu();
            // In a paid game the menu opens with GameBegin at 3; the trial menu in StartTests
            // opens at 4.
            Assert.Equal(3, h.Get<int>("GameBegin"));
            yield return h.Tap(Keys.A);
            Assert.Equal(1, h.Get<int>("Arcademode"));
            Assert.True(h.Shows("ArcadeintroTexture"));
            yield return h.Tap(Keys.A);
            Assert.True(h.Shows("HowtoscreenTexture"));
            yield return h.Tap(Keys.A);
            Assert.Equal(4, h.Get<int>("Gamemode"));
            string[] opponents = { "slowjoe", "fatjack", "lawlesslarry", "grinnygramps", "evilex", "ruthlessrobbob", "deadlydad", "zombiezack" };
            Assert.Contains(opponents, o => h.Shows("versus" + o + "Texture"));
            Assert.InRange(h.Get<int>("EnemyTimeCounter"), 20, 149);

            // With WonDuels at 25 and DecideEnemy back at 0, one update is enough for the versus
            // screen to switch to mercilessmarcus with EnemyTimeCounter 17.
            h.Set("WonDuels", 25);
            h.Set("DecideEnemy", 0);
            yield return null;
            Assert.True(h.Shows("versusmercilessmarcusTexture"));
            Assert.Equal(17, h.Get<int>("EnemyTimeCounter"));
            yield return WinDuel(h);
            Assert.Equal(6, h.Get<int>("Introscene"));
            yield return Credits(h);
        }

        [Fact]
        public void TheLastStoryDuelIsADrawThatLeadsToTheOutroAndCredits()
        {
            Harness.Run(StoryEnding);
        }

        static IEnumerable StoryEnding(Harness h)
        {
            Guide.IsTrialMode = false;
            yield return h.ToTitleMenu();
            yield return h.Tap(Keys.Down);
            yield return h.Tap(Keys.A);
            // WonDuels 8 together with Introscene 15 leads within two updates to the
            // badbirdburrito duel, fought with HeroWeapon 4.
            h.Set("WonDuels", 8);
            h.Set("Introscene", 15);
            yield return h.Frames(2);
            Assert.True(h.Shows("versusbadbirdburritoTexture"));
            Assert.Equal(4, h.Get<int>("HeroWeapon"));
            yield return WinDuel(h);
            for (int page = 1; page <= 6; page++)
            {
                Assert.True(h.Shows("Outro" + page + "Texture"), "outro page " + page);
                yield return h.Tap(Keys.A);
            }
            yield return Credits(h);
        }
    }
}
