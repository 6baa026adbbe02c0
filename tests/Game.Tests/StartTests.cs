/*
 * Walks a trial game from the splash screen past press start to the title menu and out through its
 * exit entry.
 */
using System;
using System.Collections;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GoryCyberWest.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashPressStartTrialMenuAndExit()
        {
            Harness.Run(Script);
        }

        static IEnumerable Script(Harness h)
        {
            Assert.True(h.Shows("agamebyTexture"));
            // A is ignored during the splash; GameBegin reaches 1 by itself within 3 s.
            yield return h.Tap(Keys.A);
            Assert.Equal(0, h.Get<int>("GameBegin"));
            yield return h.Until(() => h.Get<int>("GameBegin") == 1, 3);
            Assert.True(h.Shows("PressstartTexture"));

            yield return h.Tap(Keys.A);
            Assert.True(h.Shows("TitlemenuTexture"));
            Assert.Equal(4, h.Get<int>("GameBegin"));
            Assert.Same(h.Get<object>("DemoTitlemenu2ButtonTexture"), h.Get<object>("TitlemenuButtonTexture"));
            Assert.Equal(1, h.Get<int>("titlemusicstart"));
            // The trial cursor moves only between 4 and 6: Up at 4 and Down at 6 stay put.
            foreach (var (key, cursor) in new[] { (Keys.Up, 4), (Keys.Down, 6), (Keys.Down, 6), (Keys.Up, 4), (Keys.Down, 6) })
            {
                yield return h.Tap(key);
                Assert.Equal(cursor, h.Get<int>("GameBegin"));
            }
            Assert.Same(h.Get<object>("DemoTitlemenu4ButtonTexture"), h.Get<object>("TitlemenuButtonTexture"));
            yield return h.Tap(Keys.A);
            yield return h.Frames(30);
            // Choosing exit ends Run, so the harness stops being stepped; this line runs only if
            // 30 more updates pass.
            throw new Exception("selecting exit did not end Run()");
        }
    }
}
