/*
 * Plays story mode from the title menu through the intro pages and a won first duel that leads to
 * the second opponent. It then plays a lost duel and a too-early shot, which both bring back the
 * first opponent.
 */
using System.Collections;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GoryCyberWest.Tests
{
    public class StoryTests
    {
        [Fact]
        public void StoryRunsThroughTheIntroAndAWonDuelToTheSecondOpponent()
        {
            Harness.Run(WinFirstDuel);
        }

        static IEnumerable WinFirstDuel(Harness h)
        {
            yield return h.ToTitleMenu();
            yield return h.Tap(Keys.A);
            Assert.Equal(1, h.Get<int>("Storymode"));
            // Fourteen intro pages, each checked one update after the tap that turned to it.
            for (int page = 1; page <= 14; page++)
            {
                yield return null;
                Assert.True(h.Shows("intro" + page + "Texture"), "intro page " + page);
                yield return h.Tap(Keys.A);
            }
            yield return null;
            Assert.True(h.Shows("HowtoscreenTexture"));
            yield return h.Tap(Keys.A);
            yield return null;
            Assert.Equal(4, h.Get<int>("Gamemode"));
            Assert.True(h.Shows("versusslowjoeTexture"));
            Assert.Equal(150, h.Get<int>("EnemyTimeCounter"));
            Assert.Equal("I will kill ye slowly!", h.Get<string>("taunt"));

            yield return h.ToWaitPhase();
            yield return h.Until(() => h.Get<int>("Duelshootout") == 2, 6);
            // Five updates into the shoot phase, A wins, leaving YourTimeCounter between 5 and 149
            // and explosions spawned.
            yield return h.Frames(5);
            yield return h.Tap(Keys.A);
            Assert.Equal(0, h.Get<int>("DuelWinner"));
            Assert.InRange(h.Get<int>("YourTimeCounter"), 5, 149);
            Assert.NotEmpty(h.Get<IList>("explosions"));
            yield return h.Until(() => h.Get<int>("Duelshootout") == 4, 5);
            // A on the result screen at once gives Gamemode 5; the next A waits for the explosions
            // to clear and 40 more updates.
            yield return h.Tap(Keys.A);
            Assert.Equal(5, h.Get<int>("Gamemode"));
            yield return h.Until(() => h.Get<IList>("explosions").Count == 0, 2);
            yield return h.Frames(40);
            yield return h.Tap(Keys.A);
            yield return null;
            // One won duel brings fatjack, with EnemyTimeCounter 130 and a new taunt.
            Assert.Equal(4, h.Get<int>("Gamemode"));
            Assert.Equal(1, h.Get<int>("WonDuels"));
            Assert.True(h.Shows("versusfatjackTexture"));
            Assert.Equal(130, h.Get<int>("EnemyTimeCounter"));
            Assert.Equal("I will eat ya face!", h.Get<string>("taunt"));
        }

        [Fact]
        public void ALostDuelAndATooEarlyShotRepeatTheOpponent()
        {
            Harness.Run(LoseThenShootTooEarly);
        }

        static IEnumerable LoseThenShootTooEarly(Harness h)
        {
            yield return h.ToTitleMenu();
            yield return h.Tap(Keys.A);
            // Fifteen presses pass the fourteen intro pages and the how-to screen.
            for (int page = 0; page < 15; page++)
                yield return h.Tap(Keys.A);

            yield return h.ToWaitPhase();
            // Without a press the enemy wins within 10 s: DuelWinner 1, with YourTimeCounter still
            // at 150.
            yield return h.Until(() => h.Get<int>("Duelshootout") == 4, 10);
            Assert.Equal(1, h.Get<int>("DuelWinner"));
            Assert.Equal(150, h.Get<int>("YourTimeCounter"));
            yield return h.Frames(45);
            yield return h.Tap(Keys.A);
            yield return null;
            // A loss keeps WonDuels at 0 and shows slowjoe again.
            Assert.Equal(0, h.Get<int>("WonDuels"));
            Assert.True(h.Shows("versusslowjoeTexture"));

            yield return h.ToWaitPhase();
            // A press in the wait phase ends the duel at once: DuelWinner 2, Duelshootout 4,
            // YourTimeCounter 0 and no explosions.
            yield return h.Tap(Keys.A);
            Assert.Equal(2, h.Get<int>("DuelWinner"));
            Assert.Equal(4, h.Get<int>("Duelshootout"));
            Assert.Equal(0, h.Get<int>("YourTimeCounter"));
            Assert.Empty(h.Get<IList>("explosions"));
            yield return h.Frames(45);
            yield return h.Tap(Keys.A);
            yield return null;
            // The too-early shot also repeats slowjoe, with EnemyTimeCounter back at 150.
            Assert.Equal(0, h.Get<int>("WonDuels"));
            Assert.True(h.Shows("versusslowjoeTexture"));
            Assert.Equal(150, h.Get<int>("EnemyTimeCounter"));
        }
    }
}
