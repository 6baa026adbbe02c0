using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GoryCyberWest.Tests
{
    /// <summary>
    /// Runs the real Game1 as Program does. A script, stepped once per update after Game1's own
    /// Update, pushes SDL key and virtual pad input and reads Game1's private fields. Yielding
    /// null waits one update; yielding an IEnumerable runs it first.
    /// </summary>
    public class Harness : GameComponent
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_PushEvent(byte[] sdlEvent);
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        static readonly Dictionary<Keys, int> SdlKeys = new Dictionary<Keys, int>
        {
            { Keys.A, 'a' }, { Keys.Enter, 13 }, { Keys.Escape, 27 }, { Keys.Up, 0x40000052 }, { Keys.Down, 0x40000051 },
        };
        // SDL's game controller button order.
        static readonly Buttons[] PadButtons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.DPadUp, Buttons.DPadDown,
        };

        public readonly Game1 Game1;
        readonly Stack<IEnumerator> script = new Stack<IEnumerator>();
        readonly List<IntPtr> pads = new List<IntPtr>();
        Exception failure;

        /// <summary>The game time of the update that runs the script now.</summary>
        public TimeSpan Now;

        // SDL unloads EGL when a game ends, but MonoGame keeps the GL entry points it took from it:
        // holding one more reference keeps them valid for the next Game1 in this process.
        static Harness()
        {
            NativeLibrary.Load("libEGL.so.1");
        }

        Harness(Game1 game, Func<Harness, IEnumerable> body)
            : base(game)
        {
            Game1 = game;
            script.Push(body(this).GetEnumerator());
        }

        /// <summary>Runs a new Game1 with the script; fails when the script fails.</summary>
        public static void Run(Func<Harness, IEnumerable> body, int pads = 0)
        {
            Guide.IsTrialMode = true;
            Guide.IsVisible = false;
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                Gamer.SignedInGamers[i] = null;
            using (var game = new Game1())
            {
                var harness = new Harness(game, body);
                for (int i = 0; i < pads; i++)
                {
                    harness.pads.Add(SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0)));
                    // A trigger's axis rests at its lowest value; 0 is a half-pulled trigger.
                    SDL_JoystickSetVirtualAxis(harness.pads[i], 4, short.MinValue);
                    SDL_JoystickSetVirtualAxis(harness.pads[i], 5, short.MinValue);
                }
                game.Components.Add(harness);
                try
                {
                    game.Run();
                }
                finally
                {
                    for (int i = pads - 1; i >= 0; i--)
                        SDL_JoystickDetachVirtual(i);
                }
                if (harness.failure != null)
                    throw new Exception("script failed", harness.failure);
            }
        }

        public override void Update(GameTime gameTime)
        {
            Now = gameTime.TotalGameTime;
            try
            {
                while (script.Count > 0)
                {
                    if (!script.Peek().MoveNext())
                    {
                        script.Pop();
                        continue;
                    }
                    if (script.Peek().Current is IEnumerable inner)
                    {
                        script.Push(inner.GetEnumerator());
                        continue;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                failure = e;
            }
            Game.Exit();
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game1);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game1, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)
                ?? throw new ArgumentException("no field " + name);
        }

        /// <summary>True when Game1 shows the texture in the named field as its screen.</summary>
        public bool Shows(string textureField)
        {
            return ReferenceEquals(Get<object>("TitleTexture"), Get<object>(textureField));
        }

        public IEnumerable Until(Func<bool> condition, double seconds = 15)
        {
            for (int frame = 0; !condition(); frame++)
            {
                if (frame > seconds * 60)
                    throw new TimeoutException("waited " + seconds + " s in vain");
                yield return null;
            }
        }

        public IEnumerable Frames(int count)
        {
            for (int i = 0; i < count; i++)
                yield return null;
        }

        /// <summary>From the splash screen to the title menu, by A or by Start on the given pad.</summary>
        public IEnumerable ToTitleMenu(params PlayerIndex[] pad)
        {
            yield return Until(() => Get<int>("GameBegin") == 1, 3);
            yield return pad.Length > 0 ? Tap(Buttons.Start, pad) : Tap(Keys.A);
        }

        /// <summary>From the versus screen through walk-in, taunt and "get ready" to the wait phase.</summary>
        public IEnumerable ToWaitPhase(params PlayerIndex[] pad)
        {
            yield return pad.Length > 0 ? Tap(Buttons.A, pad) : Tap(Keys.A);
            yield return Until(() => Get<int>("Duelscene") == 1);
            yield return Until(() => Get<int>("Textanzeige") == 3);
            yield return pad.Length > 0 ? Tap(Buttons.A, pad) : Tap(Keys.A);
            yield return Until(() => Get<int>("Duelshootout") == 1);
        }

        /// <summary>Presses and releases a key, each held until Game1 has read it.</summary>
        public IEnumerable Tap(Keys key)
        {
            PushKey(0x300, key);
            yield return Until(() => Keyboard.GetState().IsKeyDown(key));
            PushKey(0x301, key);
            yield return Until(() => Keyboard.GetState().IsKeyUp(key));
        }

        static void PushKey(int type, Keys key)
        {
            var sdlEvent = new byte[56];
            BitConverter.GetBytes(type).CopyTo(sdlEvent, 0);
            sdlEvent[12] = (byte)(type == 0x300 ? 1 : 0);
            BitConverter.GetBytes(SdlKeys[key]).CopyTo(sdlEvent, 20);
            SDL_PushEvent(sdlEvent);
        }

        /// <summary>Presses and releases a button on the virtual pads of the given players.</summary>
        public IEnumerable Tap(Buttons button, params PlayerIndex[] players)
        {
            yield return Hold(button, true, players);
            yield return Hold(button, false, players);
        }

        IEnumerable Hold(Buttons button, bool down, params PlayerIndex[] players)
        {
            foreach (PlayerIndex player in players)
                SDL_JoystickSetVirtualButton(pads[(int)player], Array.IndexOf(PadButtons, button), (byte)(down ? 1 : 0));
            yield return Until(() => Array.TrueForAll(players, p => GamePad.GetState(p).IsButtonDown(button) == down));
        }

        /// <summary>Pulls the right trigger of a virtual pad fully, then lets it go.</summary>
        public IEnumerable PullTrigger(PlayerIndex player)
        {
            SDL_JoystickSetVirtualAxis(pads[(int)player], 5, short.MaxValue);
            yield return Until(() => GamePad.GetState(player).Triggers.Right > 0.4f);
            SDL_JoystickSetVirtualAxis(pads[(int)player], 5, short.MinValue);
            yield return Until(() => GamePad.GetState(player).Triggers.Right < 0.4f);
        }
    }
}
