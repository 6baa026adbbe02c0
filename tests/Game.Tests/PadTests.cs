/*
 * Plays two-player duels and pause menus on two virtual pads, which Harness.Run attaches when
 * given 2 and which are addressed by PlayerIndex. Each round chains PlayRound and NextBanner: from
 * the banner to the shoot phase, one shot, then from the result screen to the next banner. Every
 * assertion reads Game1's state right after the tap that changed it.
 */
using System;
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GoryCyberWest.Tests
{
    public class PadTests
    {
        static readonly PlayerIndex One = PlayerIndex.One, Two = PlayerIndex.Two;

        /// <summary>Paid game: pad 1 opens the menu, picks two-player, pad 2 joins.</summary>
        static IEnumerable ToTwoPlayerBanner(Harness h)
        {
            // Only a paid game is used here; from its title menu two DPadDown presses reach the
            // two-player entry, which opens Gamemode 7 on the first banner.
            Guide.IsTrialMode = false;
            yield return h.ToTitleMenu(One);
            yield return h.Tap(Buttons.DPadDown, One);
            yield return h.Tap(Buttons.DPadDown, One);
            yield return h.Tap(Buttons.A, One);
            Assert.Equal(7, h.Get<int>("Gamemode"));
            Assert.True(h.Shows("TwoPlayerMode1Texture"));
            // Player two joins with Start on its own pad, and the game records that pad as
            // controllingPlayer2.
            yield return h.Tap(Buttons.Start, Two);
            Assert.Equal(1, h.Get<int>("TwoPlayerMode"));
            Assert.Equal(Two, h.Get<PlayerIndex>("controllingPlayer2"));
        }

        /// <summary>From a round banner to the shoot phase, or to the wait phase when early.</summary>
        static IEnumerable PlayRound(Harness h, int round, bool toShootPhase = true)
        {
            // Banner N+1 opens round N, because TwoPlayerMode1Texture is the joining banner.
            Assert.True(h.Shows("TwoPlayerMode" + (round + 1) + "Texture"));
            yield return h.ToWaitPhase(One);
            Assert.Equal("You look fabulous!", h.Get<string>("taunt"));
            // Without the wait for Duelshootout 2 the script stops in the wait phase, so its next
            // press is too early.
            if (toShootPhase)
                yield return h.Until(() => h.Get<int>("Duelshootout") == 2, 6);
        }

        static IEnumerable NextBanner(Harness h)
        {
            yield return h.Until(() => h.Get<int>("Duelshootout") == 4, 3);
            // 45 updates, about 0.75 s, pass on the result screen before pad Two's A moves on to
            // the next banner.
            yield return h.Frames(45);
            yield return h.Tap(Buttons.A, Two);
        }

        [Fact]
        public void TwoPlayerMatchToVictoryRematchAndBack()
        {
            Harness.Run(TwoPlayerMatch, 2);
        }

        static IEnumerable TwoPlayerMatch(Harness h)
        {
            yield return ToTwoPlayerBanner(h);
            // Player one wins both rounds with the right trigger, so the star count equals the
            // round just played.
            for (int round = 1; round <= 2; round++)
            {
                yield return PlayRound(h, round);
                Assert.Equal(0, h.Get<int>("Paused"));
                yield return h.PullTrigger(One);
                Assert.Equal(0, h.Get<int>("DuelWinner"));
                yield return NextBanner(h);
                Assert.Equal(round, h.Get<int>("victorystarcountplayer1"));
            }
            yield return null;
            Assert.Equal(3, h.Get<int>("TwoPlayerMode"));
            Assert.True(h.Shows("Player1WinScreenTexture"));
            // On the win screen Start from pad Two changes nothing; only pad One's Start restarts
            // at round 1 with the stars cleared.
            yield return h.Tap(Buttons.Start, Two);
            Assert.Equal(3, h.Get<int>("TwoPlayerMode"));
            yield return h.Tap(Buttons.Start, One);
            Assert.Equal(1, h.Get<int>("TwoPlayerMode"));
            Assert.Equal(1, h.Get<int>("round"));
            Assert.Equal(0, h.Get<int>("victorystarcountplayer1"));
            Assert.True(h.Shows("TwoPlayerMode2Texture"));

            // Back on the banner returns to the title menu, and A there re-enters two-player at
            // once, so the cursor stayed on that entry.
            yield return h.Tap(Buttons.Back, One);
            Assert.Equal(0, h.Get<int>("Gamemode"));
            yield return h.Tap(Buttons.A, One);
            Assert.Equal(7, h.Get<int>("Gamemode"));
            yield return h.Tap(Buttons.Back, One);
            Assert.Equal(0, h.Get<int>("Gamemode"));
            Assert.True(h.Shows("TitlemenuTexture"));
        }

        [Fact]
        public void TooEarlyGivesTheStarToTheOtherAndATieGoesToPlayerTwo()
        {
            Harness.Run(TwoPlayerRules, 2);
        }

        static IEnumerable TwoPlayerRules(Harness h)
        {
            yield return ToTwoPlayerBanner(h);
            yield return PlayRound(h, 1, false);
            // Pad Two firing in the wait phase scores DuelWinner 3 and hands the star to player
            // one.
            yield return h.Tap(Buttons.A, Two);
            Assert.Equal(3, h.Get<int>("DuelWinner"));
            yield return NextBanner(h);
            Assert.Equal(1, h.Get<int>("victorystarcountplayer1"));
            Assert.Equal(0, h.Get<int>("victorystarcountplayer2"));

            yield return PlayRound(h, 2);
            // Hold sets both pads before its single Until, so both shots arrive in the same
            // update; the tie scores DuelWinner 1 and gives player two the star.
            yield return h.Tap(Buttons.A, One, Two);
            Assert.Equal(1, h.Get<int>("DuelWinner"));
            yield return NextBanner(h);
            Assert.Equal(1, h.Get<int>("victorystarcountplayer2"));
            Assert.True(h.Shows("TwoPlayerMode4Texture"));
        }

        [Fact]
        public void PauseResumesShowsHowToAndLeavesInBothDuels()
        {
            Harness.Run(PauseBothDuels, 2);
        }

        static IEnumerable PauseBothDuels(Harness h)
        {
            yield return h.ToTitleMenu(One);
            // In the trial game, A picks story mode, and fifteen presses pass the fourteen intro
            // pages and the how-to screen before the versus screen's A.
            yield return h.Tap(Buttons.A, One);
            for (int page = 0; page < 15; page++)
                yield return h.Tap(Buttons.A, One);
            yield return h.Tap(Buttons.A, One);
            Assert.Equal(5, h.Get<int>("Gamemode"));
            yield return h.Frames(10);
            Assert.Equal(0, h.Get<int>("Paused"));

            yield return h.Tap(Buttons.Start, One);
            Assert.Equal(1, h.Get<int>("Paused"));
            int x = h.Get<int>("Player1X");
            TimeSpan paused = h.Now;
            yield return h.Frames(20);
            Assert.Equal(x, h.Get<int>("Player1X"));
            yield return h.Tap(Buttons.A, One);
            Assert.Equal(0, h.Get<int>("Paused"));
            // Resuming moves both timestamps past the moment of pausing.
            Assert.True(h.Get<TimeSpan>("previousTauntTime") > paused);
            Assert.True(h.Get<TimeSpan>("previousShootoutwaitTime") > paused);
            yield return h.Until(() => h.Get<int>("Duelscene") == 1);
            yield return EnterPausesAndResumes(h, 5);

            // An open Guide pauses the duel within one update, without any button being pressed.
            Guide.IsVisible = true;
            yield return null;
            Assert.Equal(1, h.Get<int>("Paused"));
            Guide.IsVisible = false;
            // X swaps the pause page for the how-to page, where Back does not leave the pause. B
            // goes back to the pause page, where Back leaves for the title menu and ends story
            // mode.
            yield return h.Tap(Buttons.X, One);
            Assert.Equal(1, h.Get<int>("HowToScreen"));
            Assert.Same(h.Get<object>("HowtomenuTexture"), h.Get<object>("PausemenuscreenTexture"));
            yield return h.Tap(Buttons.Back, One);
            Assert.Equal(1, h.Get<int>("Paused"));
            yield return h.Tap(Buttons.B, One);
            Assert.Equal(0, h.Get<int>("HowToScreen"));
            Assert.Same(h.Get<object>("PausemenuTexture"), h.Get<object>("PausemenuscreenTexture"));
            yield return h.Tap(Buttons.Back, One);
            Assert.Equal(0, h.Get<int>("Paused"));
            Assert.Equal(0, h.Get<int>("Gamemode"));
            Assert.Equal(0, h.Get<int>("Storymode"));

            // From here the game is paid. One DPadDown from where the cursor stands reaches
            // two-player; pad Two joins and starts with A, and pad Two's Start pauses as well.
            Guide.IsTrialMode = false;
            yield return h.Tap(Buttons.DPadDown, One);
            yield return h.Tap(Buttons.A, One);
            yield return h.Tap(Buttons.Start, Two);
            yield return h.Tap(Buttons.A, Two);
            yield return h.Frames(10);
            yield return h.Tap(Buttons.Start, Two);
            Assert.Equal(1, h.Get<int>("Paused"));
            yield return h.Tap(Buttons.A, Two);
            Assert.Equal(0, h.Get<int>("Paused"));
            yield return h.Until(() => h.Get<int>("Duelscene") == 1);
            yield return EnterPausesAndResumes(h, 7);
            // Pad One pauses and pad Two leaves, which also sets TwoPlayerMode back to 0.
            yield return h.Tap(Buttons.Start, One);
            yield return h.Tap(Buttons.Back, Two);
            Assert.Equal(0, h.Get<int>("Gamemode"));
            Assert.Equal(0, h.Get<int>("TwoPlayerMode"));
        }

        /// <summary>On the pause page Enter only resumes: the duel goes on in its game mode.</summary>
        static IEnumerable EnterPausesAndResumes(Harness h, int gamemode)
        {
            yield return h.Tap(Keys.Enter);
            Assert.Equal(1, h.Get<int>("Paused"));
            yield return h.Tap(Keys.Enter);
            Assert.Equal(0, h.Get<int>("Paused"));
            Assert.Equal(gamemode, h.Get<int>("Gamemode"));
            Assert.Equal(0, h.Get<int>("HowToScreen"));
        }
    }
}
