/*
 * Runs a quick-draw duel game from one XNA Game subclass whose integer fields act as a state
 * machine. Update reads keyboard and pad input once per frame, then calls the handler for the
 * current Gamemode: title menu, intro pages, a versus screen that sets up the next opponent, the
 * single-player duel, outro and credits, a best-of-three two-player match, or a trial purchase
 * screen. Draw reads the same fields to choose what to render. Handlers that switch mode often
 * copy current input into previous, so a later handler in the same Update does not treat that
 * press as new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace GoryCyberWest
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created in the constructor, which also uses it to request a 1280 by 720 back buffer
        /// before the device is built.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Created in LoadContent once the graphics device exists; Draw runs one Begin/End pass
        /// through it per frame, so every sprite and string of a frame goes through this batch.
        /// </summary>
        SpriteBatch spriteBatch;

        /// <summary>
        /// The two sprites actually drawn for the left and right fighter. Duel code switches them
        /// between the walk, ready, shoot and dead frames of whichever hero and gegner sets are
        /// active, so Draw never needs to know the duel phase to pick a pose.
        /// </summary>
        Texture2D player1Texture;
        Texture2D player2Texture;

        /// <summary>
        /// Slots for the active matchup. UpdateDuelEnemyShow and TwoPlayerRoundSetting repoint
        /// these eight fields at one hero set and one opponent set before each duel, and the duel
        /// code reads only these slots, never the per-character fields below.
        /// </summary>
        Texture2D herowalkTexture;
        Texture2D gegnerwalkTexture;
        Texture2D heroreadyTexture;
        Texture2D gegnerreadyTexture;
        Texture2D heroshootTexture;
        Texture2D gegnershootTexture;
        Texture2D herodeadTexture;
        Texture2D gegnerdeadTexture;

        /// <summary>
        /// Hero set paired with HeroWeapon 1 and KillInterval 10 in UpdateDuelEnemyShow, giving the
        /// ten-burst minigun kill.
        /// </summary>
        Texture2D hero1walkTexture;
        Texture2D hero1readyTexture;
        Texture2D hero1shootTexture;
        Texture2D hero1deadTexture;
        
        /// <summary>
        /// Hero set paired with HeroWeapons 2 and 4 in single-player; TwoPlayerRoundSetting also
        /// uses it for the left fighter in every two-player round.
        /// </summary>
        Texture2D hero2walkTexture;
        Texture2D hero2readyTexture;
        Texture2D hero2shootTexture;
        Texture2D hero2deadTexture;
        /// <summary>
        /// Only drawn as the left fighter's frame in the HeroWeapon 4 kill branch, where both
        /// fighters are shown being hit.
        /// </summary>
        Texture2D hero2dead2Texture;

        /// <summary>
        /// Hero set paired with HeroWeapon 3, the flamethrower branch of the kill animation.
        /// </summary>
        Texture2D hero3walkTexture;
        Texture2D hero3readyTexture;
        Texture2D hero3shootTexture;
        Texture2D hero3deadTexture;

        /// <summary>
        /// Loaded from the same asset names as the first gegner* loads in LoadContent, so this
        /// opponent uses that sprite set.
        /// </summary>
        Texture2D deadlydadwalkTexture;
        Texture2D deadlydadreadyTexture;
        Texture2D deadlydadshootTexture;
        Texture2D deadlydaddeadTexture;

        Texture2D fatjackwalkTexture;
        Texture2D fatjackreadyTexture;
        Texture2D fatjackshootTexture;
        Texture2D fatjackdeadTexture;

        Texture2D slowjoewalkTexture;
        Texture2D slowjoereadyTexture;
        Texture2D slowjoeshootTexture;
        Texture2D slowjoedeadTexture;

        Texture2D lawlesslarrywalkTexture;
        Texture2D lawlesslarryreadyTexture;
        Texture2D lawlesslarryshootTexture;
        Texture2D lawlesslarrydeadTexture;

        Texture2D grinnygrampswalkTexture;
        Texture2D grinnygrampsreadyTexture;
        Texture2D grinnygrampsshootTexture;
        Texture2D grinnygrampsdeadTexture;

        Texture2D evilexwalkTexture;
        Texture2D evilexreadyTexture;
        Texture2D evilexshootTexture;
        Texture2D evilexdeadTexture;

        Texture2D ruthlessrobbobwalkTexture;
        Texture2D ruthlessrobbobreadyTexture;
        Texture2D ruthlessrobbobshootTexture;
        Texture2D ruthlessrobbobdeadTexture;

        Texture2D zombiezackwalkTexture;
        Texture2D zombiezackreadyTexture;
        Texture2D zombiezackshootTexture;
        Texture2D zombiezackdeadTexture;

        Texture2D badbirdburritowalkTexture;
        Texture2D badbirdburritoreadyTexture;
        Texture2D badbirdburritoshootTexture;
        Texture2D badbirdburritodeadTexture;

        /// <summary>
        /// Right-hand fighter's sprite set in two-player mode; TwoPlayerRoundSetting copies it into
        /// the gegner* slots on every round screen frame.
        /// </summary>
        Texture2D player2walkTexture;
        Texture2D player2readyTexture;
        Texture2D player2shootTexture;
        Texture2D player2deadTexture;

        /// <summary>
        /// Opponent set used only when WonDuels equals 25, which overrides whatever opponent index
        /// was drawn for that duel.
        /// </summary>
        Texture2D mercilessmarcuswalkTexture;
        Texture2D mercilessmarcusreadyTexture;
        Texture2D mercilessmarcusshootTexture;
        Texture2D mercilessmarcusdeadTexture;

        /// <summary>
        /// Banners for the duel screen. Draw chooses among them from Textanzeige, Duelshootout,
        /// DuelWinner, HeroWeapon and TwoPlayerMode; the two screen textures further down are
        /// full-size results for the two-player match instead.
        /// </summary>
        Texture2D GetreadyButtonTexture;
        Texture2D WaitButtonTexture;
        Texture2D ShootButtonTexture;
        Texture2D WinButtonTexture;
        Texture2D Player1WinButtonTexture;
        Texture2D Player2WinButtonTexture;
        /// <summary>
        /// Full-screen results assigned to TitleTexture when a two-player fighter reaches two
        /// victory stars.
        /// </summary>
        Texture2D Player1WinScreenTexture;
        Texture2D Player2WinScreenTexture;
        Texture2D LoseButtonTexture;
        Texture2D TooearlyButtonTexture;
        Texture2D Player1TooearlyButtonTexture;
        Texture2D Player2TooearlyButtonTexture;
        Texture2D DrawButtonTexture;
        Texture2D XBuyButtonTexture;

        /// <summary>
        /// TitlemenuButtonTexture is the highlighted-menu image drawn over the title menu;
        /// UpdateGameMenu points it at one of the numbered or demo variants according to GameBegin
        /// on every call.
        /// </summary>
        Texture2D TitlemenuButtonTexture;
        Texture2D Titlemenu1ButtonTexture;
        Texture2D Titlemenu2ButtonTexture;
        Texture2D DemoTitlemenu2ButtonTexture;
        Texture2D Titlemenu3ButtonTexture;
        Texture2D Titlemenu4ButtonTexture;
        Texture2D DemoTitlemenu4ButtonTexture;

        /// <summary>
        /// The two victorystarsplayer fields are what the two-player HUD draws;
        /// TwoPlayerRoundSetting points each at one of the four images below from that player's
        /// star count. 1a and 1b are the one-star images for the left and right side.
        /// </summary>
        Texture2D victorystarsplayer1Texture;
        Texture2D victorystarsplayer2Texture;
        Texture2D victorystars0Texture;
        Texture2D victorystars1aTexture;
        Texture2D victorystars1bTexture;
        Texture2D victorystars2Texture;

        /// <summary>
        /// CityTexture is the duel background; FrameTexture is drawn after the fighters and
        /// effects, so it covers their edges.
        /// </summary>
        Texture2D CityTexture;
        Texture2D FrameTexture;

        /// <summary>
        /// Text boxes for the taunt and the answer, drawn once Textanzeige passes 0 and 1
        /// respectively.
        /// </summary>
        Texture2D TextboxobenTexture;
        Texture2D TextboxuntenTexture;

        /// <summary>
        /// TitleTexture is the single full-screen image behind most non-duel screens: menus, intro
        /// and outro pages, versus screens, purchase screen and two-player screens all work by
        /// reassigning it rather than drawing their own field.
        /// </summary>
        Texture2D TitlemenuTexture;
        Texture2D BuymenuTexture;
        Texture2D TitleTexture;
        Texture2D PressstartTexture;
        Texture2D PausemenuTexture;
        /// <summary>
        /// PausemenuscreenTexture is what the pause overlay draws; UpdatePausemenu switches it
        /// between PausemenuTexture and HowtomenuTexture as HowToScreen toggles.
        /// </summary>
        Texture2D PausemenuscreenTexture;
        Texture2D HowtomenuTexture;
        Texture2D YounopemenuTexture;
        Texture2D HowtoscreenTexture;

        //Story-Intro-Szenen
        Texture2D ArcadeintroTexture;
        /// <summary>
        /// The intro textures are the story pages for Introscene 0 to 13 in UpdateIntro;
        /// agamebyTexture is the first image of the title sequence.
        /// </summary>
        Texture2D agamebyTexture;
        Texture2D intro1Texture;
        Texture2D intro2Texture;
        Texture2D intro3Texture;
        Texture2D intro4Texture;
        Texture2D intro5Texture;
        Texture2D intro6Texture;
        Texture2D intro7Texture;
        Texture2D intro8Texture;
        Texture2D intro9Texture;
        Texture2D intro10Texture;
        Texture2D intro11Texture;
        Texture2D intro12Texture;
        Texture2D intro13Texture;
        Texture2D intro14Texture;
        /// <summary>
        /// Outro pages are shown for Introscene 0 to 5 in UpdateOutro and advance by button; the
        /// Credits pages follow for 6 to 12 and advance on the CreditsTime timer.
        /// </summary>
        Texture2D Outro1Texture;
        Texture2D Outro2Texture;
        Texture2D Outro3Texture;
        Texture2D Outro4Texture;
        Texture2D Outro5Texture;
        Texture2D Outro6Texture;
        Texture2D Credits1Texture;
        Texture2D Credits2Texture;
        Texture2D Credits3Texture;
        Texture2D Credits4Texture;
        Texture2D Credits5Texture;
        Texture2D Credits6Texture;
        Texture2D Credits7Texture;
        /// <summary>
        /// Versus screens put on TitleTexture in Gamemode 4, one per opponent index chosen in
        /// UpdateDuelEnemyShow.
        /// </summary>
        Texture2D versusslowjoeTexture;
        Texture2D versusfatjackTexture;
        Texture2D versuslawlesslarryTexture;
        Texture2D versusgrinnygrampsTexture;
        Texture2D versusevilexTexture;
        Texture2D versusruthlessrobbobTexture;
        Texture2D versusdeadlydadTexture;
        Texture2D versuszombiezackTexture;
        Texture2D versusbadbirdburritoTexture;
        Texture2D versusmercilessmarcusTexture;


        /// <summary>
        /// Each pair is an interval and the TotalGameTime when it last restarted. A phase advances
        /// when TotalGameTime minus the stored time exceeds the interval, then stores the current
        /// time again. Example: TauntTime 1 s, stored 10.0 s, the step fires on the first frame
        /// after 11.0 s.
        /// </summary>
        TimeSpan GameBeginTime; TimeSpan previousGameBeginTime;
        TimeSpan IntroTime; TimeSpan previousIntroTime;
        TimeSpan DuelEnemyShowTime; TimeSpan previousDuelEnemyShowTime;
        TimeSpan TauntTime; TimeSpan previousTauntTime;
        TimeSpan ShootoutwaitTime; TimeSpan previousShootoutwaitTime;
        TimeSpan KillTime; TimeSpan previousKillTime;
        TimeSpan EnemyDrawTime; TimeSpan previousEnemyDrawTime;
        TimeSpan CreditsTime; TimeSpan previousCreditsTime;
        TimeSpan AfterDuelWaitTime; TimeSpan previousAfterDuelWaitTime;

        /// <summary>
        /// Lines shown in the upper and lower text boxes during the taunt; each opponent setup and
        /// the two-player join screen overwrite both.
        /// </summary>
        string taunt;
        string answer;

        /// <summary>
        /// SoundEffect.Play starts a fire-and-forget instance, so repeated calls during a
        /// multi-burst kill overlap rather than restart one another.
        /// </summary>
        SoundEffect stepSound;
        SoundEffect bloodSound;
        SoundEffect minigunSound;
        SoundEffect hardgunSound;
        SoundEffect shellsfallsSound;
        SoundEffect fireballSound;

        /// <summary>
        /// Songs started through PlayMusic; the *musicstart flags below make each one start once
        /// per visit to its mode instead of every frame.
        /// </summary>
        Song titlemusic;
        Song arcademusic;
        Song storymusic;
        Song twoplayermusic;

        /// <summary>
        /// TwoPlayerMode1Texture is the join screen shown by Player2Setup; the other three are the
        /// screens before rounds 1, 2 and 3.
        /// </summary>
        Texture2D TwoPlayerMode1Texture;
        Texture2D TwoPlayerMode2Texture;
        Texture2D TwoPlayerMode3Texture;
        Texture2D TwoPlayerMode4Texture;

        /// <summary>
        /// Effect sheets passed to Animation.Initialize in the kill branches. The gegner* sheets
        /// are placed near the left fighter and used whenever the right-hand fighter fires.
        /// </summary>
        Texture2D minigunTexture;
        Texture2D shootauraTexture;
        Texture2D flameauraTexture;
        Texture2D bloodTexture;
        Texture2D flamethrowerTexture;
        Texture2D gegnergunTexture;
        Texture2D gegnershootauraTexture;
        Texture2D gegnerbloodTexture;

        /// <summary>
        /// All live effect animations. The kill branches add to it, UpdateExplosions advances each
        /// one every Update and removes those no longer Active, and Draw draws what remains on duel
        /// screens.
        /// </summary>
        List<Animation> explosions;

        /// <summary>
        /// Update moves last frame's values into previous and reads new ones into current at its
        /// very start. A press counts only on the frame where current shows it down and previous
        /// shows it up, so holding a button fires once.
        /// </summary>
        KeyboardState currentKeyboardState;
        KeyboardState previousKeyboardState;
        GamePadState currentGamePadState;
        GamePadState previousGamePadState;
        GamePadState currentGamePadPlayer2State;
        GamePadState previousGamePadPlayer2State;

        SpriteFont font;

        /// <summary>
        /// One generator shared by arcade opponent choice, arcade reaction time, the shootout wait
        /// length and the blood height of minigun bursts.
        /// </summary>
        Random random;

        // Track which players are currently in the game, and which player has
        // taken control of the paused and duel screens.
        PlayerIndex controllingPlayer1 = PlayerIndex.One;
        /// <summary>
        /// Read into currentGamePadPlayer2State every Update; Player2Setup reassigns it to
        /// whichever other pad presses Start on the join screen.
        /// </summary>
        PlayerIndex controllingPlayer2 = PlayerIndex.Two;

        /// <summary>
        /// Top-level screen: 0 title and menu, 1 intro pages, 4 versus screen, 5 single-player
        /// duel, 6 outro and credits, 7 two-player, 8 purchase screen. Update and Draw both branch
        /// on it.
        /// </summary>
        int Gamemode = 0;
        /// <summary>
        /// Title progress: 0 shows the opening image, 1 waits for Start, and 3 to 6 are the
        /// highlighted menu entry (arcade, story, two-player, exit). Values 2 and 7 appear only
        /// transiently, and UpdateGameMenu clamps them back to 3 and 6.
        /// </summary>
        int GameBegin = 0;
        /// <summary>
        /// Page index shared by UpdateIntro, UpdateArcadeIntro and UpdateOutro; the code that
        /// enters each of those modes sets it first.
        /// </summary>
        int Introscene = 0;
        /// <summary>
        /// Duels won in the current run. In story mode it is also the next opponent's index, and
        /// the story and arcade endings compare it with 8 and 25.
        /// </summary>
        int WonDuels = 0;
        /// <summary>
        /// Mode flags set by the menu; Update checks Storymode before Arcademode when choosing the
        /// intro handler.
        /// </summary>
        int Arcademode = 0;
        int Storymode = 0;
        /// <summary>
        /// While 1, Update calls UpdatePausemenu instead of the duel handlers, and Draw puts the
        /// pause overlay over the frame.
        /// </summary>
        int Paused = 0;
        /// <summary>
        /// 1 while the pause overlay shows the how-to page instead of the pause menu; it changes
        /// which buttons UpdatePausemenu listens for.
        /// </summary>
        int HowToScreen = 0;

        /// <summary>
        /// Duel phase shared by the single- and two-player paths: 0 walk-in, 1 taunt, 2 shootout.
        /// </summary>
        int Duelscene = 0;
        /// <summary>
        /// Taunt progress from 0 to 3: Draw shows the taunt box from 1, the answer box from 2 and
        /// the get-ready banner at 3, where the phase waits for A.
        /// </summary>
        int Textanzeige = 0;
        /// <summary>
        /// Walk-in hop cycle: 0 rising, 1 falling, then 2 to 10 standing still before wrapping to
        /// 0.
        /// </summary>
        int Duelintrostep = 0;
        /// <summary>
        /// Shootout sub-state: 0 opening one-second pause, 1 random wait, 2 draw window, 3 kill
        /// animation, 4 result shown and waiting for A.
        /// </summary>
        int Duelshootout = 0;
        /// <summary>
        /// Duel outcome: 0 left fighter won, 1 right fighter won, 2 left fighter fired too early, 3
        /// right fighter fired too early, the last only in two-player.
        /// </summary>
        int DuelWinner = 0;

        /// <summary>
        /// Chooses the kill branch: 1 minigun sheet with random blood height, 2 the same sheet
        /// further left with fixed blood, 3 flamethrower with no blood sprite, 4 both fighters hit,
        /// for which Draw shows the draw banner instead of the win banner.
        /// </summary>
        int HeroWeapon = 1;
        /// <summary>
        /// Countdown of kill-animation ticks, one per KillTime. In single-player a value n gives n
        /// effect bursts and one silent tick before the result; the two-player path spawns on every
        /// tick, so its value 0 gives one burst.
        /// </summary>
        int KillInterval = 10;
        /// <summary>
        /// Seconds of shootout wait before the shoot prompt, drawn from 1 to 4 each duel and
        /// counted down once per ShootoutwaitTime.
        /// </summary>
        int Duelshootoutwaitinterval = 1;
        /// <summary>
        /// 0 makes the next pass through UpdateDuelEnemyShow pick and set up an opponent; 1 means
        /// setup is done and the versus screen only waits for a press.
        /// </summary>
        int DecideEnemy = 0;

        /// <summary>
        /// YourTimeCounter counts Update calls since the shoot prompt, and the opponent fires when
        /// it equals EnemyTimeCounter, so reaction times are in frames, not seconds.
        /// </summary>
        int YourTimeCounter = 0;
        int EnemyTimeCounter = 0;

        /// <summary>
        /// Two-player stage: 0 join screen, 1 round screen, 2 duel running, 3 match result. It
        /// stays 0 in single-player runs, which Draw relies on to show the level and time HUD
        /// instead of stars.
        /// </summary>
        int TwoPlayerMode = 0;

        //Start Positionen für den Shootout
        int Player1X = -200;
        /// <summary>
        /// Y is the resting height; the walk-in hop lifts the fighters about ten pixels and drops
        /// them back, leaving them at 191 after the first hop.
        /// </summary>
        int Player1Y = 190;
        int Player2X = 1050;
        int Player2Y = 190;

        /// <summary>
        /// Set to 1 once the matching song has started so PlayMusic is not called every frame;
        /// choosing a menu entry clears all four, so the next mode's song starts and the menu song
        /// restarts on return.
        /// </summary>
        int titlemusicstart = 0;
        int arcademusicstart = 0;
        int storymusicstart = 0;
        int twoplayermusicstart = 0;

        /// <summary>
        /// Two-player round number, 1 to 3, used only to choose the round screen; the match itself
        /// ends when either star count reaches 2.
        /// </summary>
        int round = 1;
        /// <summary>
        /// Stars in the current two-player match; each decided duel gives exactly one star,
        /// including a star for the other side when a player fires too early.
        /// </summary>
        int victorystarcountplayer1 = 0;
        int victorystarcountplayer2 = 0;


        /// <summary>
        /// Requests a 1280 by 720 back buffer, sets the content root for every Content.Load path in
        /// LoadContent, and registers the gamer-services component.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // Guide.IsTrialMode, the Marketplace and sign-in calls and Gamer.SignedInGamers used
            // later depend on this component, which base.Initialize initializes along with the
            // others.
            Components.Add(new GamerServicesComponent(this));
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>

        protected override void Initialize()
        {
            // The opening image switches to the press-start image once total game time exceeds two
            // seconds, since this start time stays at zero.
            previousGameBeginTime = TimeSpan.Zero;
            GameBeginTime = TimeSpan.FromSeconds(2.0);

            previousIntroTime = TimeSpan.Zero;
            // One walk-in step per 0.02 s; each moving step shifts both fighters 2 pixels, so the
            // 452-pixel approach needs 226 moving steps plus the standing pauses between hops.
            IntroTime = TimeSpan.FromSeconds(0.02);

            previousTauntTime = TimeSpan.Zero;
            // Taunt lines reveal one per second unless A skips ahead.
            TauntTime = TimeSpan.FromSeconds(1.0);

            previousShootoutwaitTime = TimeSpan.Zero;
            // One-second unit for the shootout: the opening pause and each count of
            // Duelshootoutwaitinterval.
            ShootoutwaitTime = TimeSpan.FromSeconds(1.0);

            previousKillTime = TimeSpan.Zero;
            // Gap between kill-animation ticks; with KillInterval 10 the animation runs 11 ticks,
            // about 2.4 s.
            KillTime = TimeSpan.FromSeconds(0.22);

            previousEnemyDrawTime = TimeSpan.Zero;
            EnemyDrawTime = TimeSpan.FromSeconds(1.0);

            previousDuelEnemyShowTime = TimeSpan.Zero;
            DuelEnemyShowTime = TimeSpan.FromSeconds(2.0);

            previousCreditsTime = TimeSpan.Zero;
            // Each credits page stays four seconds before UpdateOutro moves on.
            CreditsTime = TimeSpan.FromSeconds(4.0);

            previousAfterDuelWaitTime = TimeSpan.Zero;
            // The result banner must stay at least 0.7 s before A can dismiss it, so a late shot
            // press does not skip it.
            AfterDuelWaitTime = TimeSpan.FromSeconds(0.7);

            // The list must exist before the first Update, because UpdateExplosions walks it every
            // frame regardless of mode.
            explosions = new List<Animation>();
            random = new Random();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // All paths are relative to the Content root set in the constructor; a missing asset
            // makes Content.Load throw here, before the first frame.
            hero1walkTexture = Content.Load<Texture2D>("character/herowalk");

            gegnerwalkTexture = Content.Load<Texture2D>("character/gegnerwalk");

            hero1readyTexture = Content.Load<Texture2D>("character/heroready");

            gegnerreadyTexture = Content.Load<Texture2D>("character/gegnerready");

            hero1shootTexture = Content.Load<Texture2D>("character/heroshoot");

            gegnershootTexture = Content.Load<Texture2D>("character/gegnershoot");

            hero1deadTexture = Content.Load<Texture2D>("character/herodead");

            gegnerdeadTexture = Content.Load<Texture2D>("character/gegnerdead");

            hero2walkTexture = Content.Load<Texture2D>("character/hero2walk");
            hero2readyTexture = Content.Load<Texture2D>("character/hero2ready");
            hero2shootTexture = Content.Load<Texture2D>("character/hero2shoot");
            hero2deadTexture = Content.Load<Texture2D>("character/hero2dead");
            hero2dead2Texture = Content.Load<Texture2D>("character/hero2dead2");

            hero3walkTexture = Content.Load<Texture2D>("character/hero3walk");
            hero3readyTexture = Content.Load<Texture2D>("character/hero3ready");
            hero3shootTexture = Content.Load<Texture2D>("character/hero3shoot");
            hero3deadTexture = Content.Load<Texture2D>("character/hero3dead");

            // The active hero slots start on the first hero set; UpdateDuelEnemyShow and
            // TwoPlayerRoundSetting repoint them before any duel is drawn.
            herowalkTexture = hero1walkTexture;
            heroreadyTexture = hero1readyTexture;
            heroshootTexture = hero1shootTexture;
            herodeadTexture = hero1deadTexture;

            deadlydadwalkTexture = Content.Load<Texture2D>("character/gegnerwalk");
            deadlydadreadyTexture = Content.Load<Texture2D>("character/gegnerready");
            deadlydadshootTexture = Content.Load<Texture2D>("character/gegnershoot");
            deadlydaddeadTexture = Content.Load<Texture2D>("character/gegnerdead");

            fatjackwalkTexture = Content.Load<Texture2D>("character/fatjackwalk");
            fatjackreadyTexture = Content.Load<Texture2D>("character/fatjackready");
            fatjackshootTexture = Content.Load<Texture2D>("character/fatjackshoot");
            fatjackdeadTexture = Content.Load<Texture2D>("character/fatjackdead");

            slowjoewalkTexture = Content.Load<Texture2D>("character/slowjoewalk");
            slowjoereadyTexture = Content.Load<Texture2D>("character/slowjoeready");
            slowjoeshootTexture = Content.Load<Texture2D>("character/slowjoeshoot");
            slowjoedeadTexture = Content.Load<Texture2D>("character/slowjoedead");

            lawlesslarrywalkTexture = Content.Load<Texture2D>("character/lawlesslarrywalk");
            lawlesslarryreadyTexture = Content.Load<Texture2D>("character/lawlesslarryready");
            lawlesslarryshootTexture = Content.Load<Texture2D>("character/lawlesslarryshoot");
            lawlesslarrydeadTexture = Content.Load<Texture2D>("character/lawlesslarrydead");

            grinnygrampswalkTexture = Content.Load<Texture2D>("character/grinnygrampswalk");
            grinnygrampsreadyTexture = Content.Load<Texture2D>("character/grinnygrampsready");
            grinnygrampsshootTexture = Content.Load<Texture2D>("character/grinnygrampsshoot");
            grinnygrampsdeadTexture = Content.Load<Texture2D>("character/grinnygrampsdead");

            evilexwalkTexture = Content.Load<Texture2D>("character/evilexwalk");
            evilexreadyTexture = Content.Load<Texture2D>("character/evilexready");
            evilexshootTexture = Content.Load<Texture2D>("character/evilexshoot");
            evilexdeadTexture = Content.Load<Texture2D>("character/evilexdead");

            ruthlessrobbobwalkTexture = Content.Load<Texture2D>("character/ruthlessrobbobwalk");
            ruthlessrobbobreadyTexture = Content.Load<Texture2D>("character/ruthlessrobbobready");
            ruthlessrobbobshootTexture = Content.Load<Texture2D>("character/ruthlessrobbobshoot");
            ruthlessrobbobdeadTexture = Content.Load<Texture2D>("character/ruthlessrobbobdead");

            zombiezackwalkTexture = Content.Load<Texture2D>("character/zombiezackwalk");
            zombiezackreadyTexture = Content.Load<Texture2D>("character/zombiezackready");
            zombiezackshootTexture = Content.Load<Texture2D>("character/zombiezackshoot");
            zombiezackdeadTexture = Content.Load<Texture2D>("character/zombiezackdead");

            badbirdburritowalkTexture = Content.Load<Texture2D>("character/badbirdburritowalk");
            badbirdburritoreadyTexture = Content.Load<Texture2D>("character/badbirdburritoready");
            badbirdburritoshootTexture = Content.Load<Texture2D>("character/badbirdburritoshoot");
            badbirdburritodeadTexture = Content.Load<Texture2D>("character/badbirdburritodead");

            player2walkTexture = Content.Load<Texture2D>("character/player2walk");
            player2readyTexture = Content.Load<Texture2D>("character/player2ready");
            player2shootTexture = Content.Load<Texture2D>("character/player2shoot");
            player2deadTexture = Content.Load<Texture2D>("character/player2dead");

            mercilessmarcuswalkTexture = Content.Load<Texture2D>("character/mercilessmarcuswalk");
            mercilessmarcusreadyTexture = Content.Load<Texture2D>("character/mercilessmarcusready");
            mercilessmarcusshootTexture = Content.Load<Texture2D>("character/mercilessmarcusshoot");
            mercilessmarcusdeadTexture = Content.Load<Texture2D>("character/mercilessmarcusdead");

            // Replaces the gegner* textures loaded at the top with the fatjack set, so the initial
            // opponent slots hold that set until an opponent is chosen.
            gegnerwalkTexture = fatjackwalkTexture;
            gegnerreadyTexture = fatjackreadyTexture;
            gegnershootTexture = fatjackshootTexture;
            gegnerdeadTexture = fatjackdeadTexture;

            // Seeds the drawn sprites so both hold textures before the first duel setup runs.
            player1Texture = herowalkTexture;
            player2Texture = gegnerwalkTexture;

            GetreadyButtonTexture = Content.Load<Texture2D>("buttons/getreadybutton");
            WaitButtonTexture = Content.Load<Texture2D>("buttons/waitbutton");
            ShootButtonTexture = Content.Load<Texture2D>("buttons/shootbutton");
            WinButtonTexture = Content.Load<Texture2D>("buttons/winbutton");
            Player1WinButtonTexture = Content.Load<Texture2D>("buttons/winbuttonplayer1");
            Player2WinButtonTexture = Content.Load<Texture2D>("buttons/winbuttonplayer2");
            Player1WinScreenTexture = Content.Load<Texture2D>("bg/player1winscreen");
            Player2WinScreenTexture = Content.Load<Texture2D>("bg/player2winscreen");
            LoseButtonTexture = Content.Load<Texture2D>("buttons/losebutton");
            TooearlyButtonTexture = Content.Load<Texture2D>("buttons/tooearlybutton");
            Player1TooearlyButtonTexture = Content.Load<Texture2D>("buttons/tooearlybuttonplayer1");
            Player2TooearlyButtonTexture = Content.Load<Texture2D>("buttons/tooearlybuttonplayer2");
            DrawButtonTexture = Content.Load<Texture2D>("buttons/drawbutton");
            XBuyButtonTexture = Content.Load<Texture2D>("buttons/xbutton");
            Titlemenu1ButtonTexture = Content.Load<Texture2D>("buttons/titlemenu1");
            Titlemenu2ButtonTexture = Content.Load<Texture2D>("buttons/titlemenu2");
            DemoTitlemenu2ButtonTexture = Content.Load<Texture2D>("buttons/demotitlemenu2");
            Titlemenu3ButtonTexture = Content.Load<Texture2D>("buttons/titlemenu3");
            Titlemenu4ButtonTexture = Content.Load<Texture2D>("buttons/titlemenu4");
            DemoTitlemenu4ButtonTexture = Content.Load<Texture2D>("buttons/demotitlemenu4");
            // The menu starts highlighted on the first entry, matching GameBegin 3.
            TitlemenuButtonTexture = Titlemenu1ButtonTexture;

            victorystars0Texture = Content.Load<Texture2D>("buttons/victorystars0");
            victorystars1aTexture = Content.Load<Texture2D>("buttons/victorystars1a");
            victorystars1bTexture = Content.Load<Texture2D>("buttons/victorystars1b");
            victorystars2Texture = Content.Load<Texture2D>("buttons/victorystars2");

            CityTexture = Content.Load<Texture2D>("BG/Citydark");
            FrameTexture = Content.Load<Texture2D>("BG/Frame");
            TextboxobenTexture = Content.Load<Texture2D>("BG/textboxoben");
            TextboxuntenTexture = Content.Load<Texture2D>("BG/textboxunten");
            TitlemenuTexture = Content.Load<Texture2D>("BG/titlemenu");
            BuymenuTexture = Content.Load<Texture2D>("BG/buyscreen");
            HowtomenuTexture = Content.Load<Texture2D>("BG/howtoscreen");
            YounopemenuTexture = Content.Load<Texture2D>("BG/younopemenu");
            HowtoscreenTexture = Content.Load<Texture2D>("BG/howtoscreen2");
            PressstartTexture = Content.Load<Texture2D>("BG/pressstart");
            PausemenuTexture = Content.Load<Texture2D>("BG/pausescreen");
            // The pause overlay starts on the pause page; UpdatePausemenu swaps it when the how-to
            // page is opened.
            PausemenuscreenTexture = PausemenuTexture;
            agamebyTexture = Content.Load<Texture2D>("BG/agamebyscreen");
            // The title sequence starts on the opening image; UpdateGameBegin swaps it for the
            // press-start image after GameBeginTime.
            TitleTexture = agamebyTexture;

            ArcadeintroTexture = Content.Load<Texture2D>("BG/arcademodeintro");

            intro1Texture = Content.Load<Texture2D>("BG/intro1");
            intro2Texture = Content.Load<Texture2D>("BG/intro2");
            intro3Texture = Content.Load<Texture2D>("BG/intro3");
            intro4Texture = Content.Load<Texture2D>("BG/intro4");
            intro5Texture = Content.Load<Texture2D>("BG/intro5");
            intro6Texture = Content.Load<Texture2D>("BG/intro6");
            intro7Texture = Content.Load<Texture2D>("BG/intro7");
            intro8Texture = Content.Load<Texture2D>("BG/intro8");
            intro9Texture = Content.Load<Texture2D>("BG/intro9");
            intro10Texture = Content.Load<Texture2D>("BG/intro10");
            intro11Texture = Content.Load<Texture2D>("BG/intro11");
            intro12Texture = Content.Load<Texture2D>("BG/intro12");
            intro13Texture = Content.Load<Texture2D>("BG/intro13");
            intro14Texture = Content.Load<Texture2D>("BG/intro14");
            Outro1Texture = Content.Load<Texture2D>("BG/Outro1");
            Outro2Texture = Content.Load<Texture2D>("BG/Outro2");
            Outro3Texture = Content.Load<Texture2D>("BG/Outro3");
            Outro4Texture = Content.Load<Texture2D>("BG/Outro4");
            Outro5Texture = Content.Load<Texture2D>("BG/Outro5");
            Outro6Texture = Content.Load<Texture2D>("BG/Outro6");

            Credits1Texture = Content.Load<Texture2D>("BG/Credits1");
            Credits2Texture = Content.Load<Texture2D>("BG/Credits2");
            Credits3Texture = Content.Load<Texture2D>("BG/Credits3");
            Credits4Texture = Content.Load<Texture2D>("BG/Credits4");
            Credits5Texture = Content.Load<Texture2D>("BG/Credits5");
            Credits6Texture = Content.Load<Texture2D>("BG/Credits6");
            Credits7Texture = Content.Load<Texture2D>("BG/Credits7");

            versusslowjoeTexture = Content.Load<Texture2D>("BG/versusslowjoe");
            versusfatjackTexture = Content.Load<Texture2D>("BG/versusfatjack");
            versuslawlesslarryTexture = Content.Load<Texture2D>("BG/versuslawlesslarry");
            versusgrinnygrampsTexture = Content.Load<Texture2D>("BG/versusgrinnygramps");
            versusevilexTexture = Content.Load<Texture2D>("BG/versusevilex");
            versusruthlessrobbobTexture = Content.Load<Texture2D>("BG/versusruthlessrobbob");
            versusdeadlydadTexture = Content.Load<Texture2D>("BG/versusdeadlydad");
            versuszombiezackTexture = Content.Load<Texture2D>("BG/versuszombiezack");
            versusbadbirdburritoTexture = Content.Load<Texture2D>("BG/versusbadbirdburrito");
            versusmercilessmarcusTexture = Content.Load<Texture2D>("BG/versusmercilessmarcus");

            TwoPlayerMode1Texture = Content.Load<Texture2D>("BG/2playermode1");
            TwoPlayerMode2Texture = Content.Load<Texture2D>("BG/2playermode2");
            TwoPlayerMode3Texture = Content.Load<Texture2D>("BG/2playermode3");
            TwoPlayerMode4Texture = Content.Load<Texture2D>("BG/2playermode4");

            minigunTexture = Content.Load<Texture2D>("effects/minigun");
            shootauraTexture = Content.Load<Texture2D>("effects/shootaura");
            flameauraTexture = Content.Load<Texture2D>("effects/flame");
            bloodTexture = Content.Load<Texture2D>("effects/blood");
            flamethrowerTexture = Content.Load<Texture2D>("effects/flamethrower");

            gegnergunTexture = Content.Load<Texture2D>("effects/gungegner");
            gegnershootauraTexture = Content.Load<Texture2D>("effects/shootaura2");
            gegnerbloodTexture = Content.Load<Texture2D>("effects/bloodgegner");

            stepSound = Content.Load<SoundEffect>("sounds/step");
            bloodSound = Content.Load<SoundEffect>("sounds/stab");
            minigunSound = Content.Load<SoundEffect>("sounds/minigun");
            hardgunSound = Content.Load<SoundEffect>("sounds/hardgun");
            shellsfallsSound = Content.Load<SoundEffect>("sounds/shellsfalls");
            fireballSound = Content.Load<SoundEffect>("sounds/fireball");

            titlemusic = Content.Load<Song>("music/menu");
            arcademusic = Content.Load<Song>("music/arcade");
            storymusic = Content.Load<Song>("music/story");
            twoplayermusic = Content.Load<Song>("music/2player");

            // Default lines; every opponent setup and the two-player join screen overwrite them
            // before Draw can show them.
            taunt = "This is my town ya son of a bitch!";
            answer = "Imma gonna blow ya face a mile from here ye bitch!";
            // Used for the taunt lines and the single-player HUD text.
            font = Content.Load<SpriteFont>("Font/SpriteFont1");

        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {

            // Save the previous state of the keyboard so we can determine single key presses
            previousKeyboardState = currentKeyboardState;
            previousGamePadState = currentGamePadState;
            previousGamePadPlayer2State = currentGamePadPlayer2State;
            // Read the current state of the keyboard and gamepad and store it
            currentKeyboardState = Keyboard.GetState();
            // Both pads are read through the indices chosen on the title screen and in
            // Player2Setup, so reassigning controllingPlayer1 or controllingPlayer2 takes effect
            // from the next Update.
            currentGamePadState = GamePad.GetState(controllingPlayer1);
            currentGamePadPlayer2State = GamePad.GetState(controllingPlayer2);


            // The mode checks are separate ifs, so a handler that changes Gamemode can let a later
            // handler run in the same Update: menu choice into 1, intro into 4, versus into 5, or
            // duel end into 6. Handlers that cause such hand-offs copy current input into previous
            // so one press does not act twice.
            if (Gamemode == 0)
            {
                UpdateGameStart(gameTime);
            }

            // Storymode is tested first, so if both flags are 1 the story intro runs.
            if (Gamemode == 1 && Storymode == 1)
            {
                UpdateIntro(gameTime);
            }
            else if (Gamemode == 1 && Arcademode == 1)
            {
                UpdateArcadeIntro(gameTime);
            }

            //Show Enemyintroscreen befor duel -----
            if (Gamemode == 4)
            {
                UpdateDuelEnemyShow(gameTime);
            }
            // -------------------------------------
            if (Paused == 0)
            {
                // Pausing only suspends modes 5 and 7; the versus, outro and purchase handlers run
                // whatever Paused says, and UpdateExplosions keeps running while paused.
                if (Gamemode == 5)
                {
                    UpdateDuel(gameTime);
                }
                if (Gamemode == 7)
                {
                    Update2Player(gameTime);
                }
            }
            else UpdatePausemenu(gameTime);

            // Outro Story mode
            if (Gamemode == 6)
            {
                UpdateOutro(gameTime);
            }
            // Shop
            if (Gamemode == 8)
            {
                UpdateShopmenu(gameTime);
            }
            // Update Explosions
            UpdateExplosions(gameTime);

            // Lets registered components update, including the gamer-services component.
            base.Update(gameTime);
        }

        // ### Methodes
        // Main Update Methodes -------------
        private void UpdateGameStart(GameTime gameTime)
        {
            // Both checks run in one call, so when UpdateGameBegin raises GameBegin to 2 the menu
            // logic runs in the same frame; UpdateGameBegin swallows its press for that reason.
            if (GameBegin < 2) UpdateGameBegin(gameTime);
            if (GameBegin > 1) UpdateGameMenu(gameTime);
        }

        /// <summary>
        /// Phase 0 shows the opening image until GameBeginTime has passed; phase 1 lets any of four
        /// pads claim control with Start and waits for Start or keyboard A to open the menu.
        /// </summary>
        private void UpdateGameBegin(GameTime gameTime)
        {
            // previousGameBeginTime is never advanced, so this holds on every call after two
            // seconds; the method stops being called once GameBegin reaches 2 or more.
            if (gameTime.TotalGameTime - previousGameBeginTime > GameBeginTime)
            {
                TitleTexture = PressstartTexture;
                GameBegin = 1;

            }

            if (GameBegin == 1)
            {
                // The lowest-numbered pad holding Start becomes controllingPlayer1.
                // currentGamePadState was read from the old index at the top of Update, so the
                // edge check below sees a newly chosen pad's press on the next frame if it is
                // still held.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed)
                    {
                        controllingPlayer1 = i;
                        break;
                    }
                }
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released))
                {
                    TitleTexture = TitlemenuTexture;
                    GameBegin = 2;
                    // In trial mode the menu opens on entry 4 with its demo image, since
                    // UpdateGameMenu confines trial navigation to entries 4 and 6.
                    if (Guide.IsTrialMode == true)
                    {
                        GameBegin = 4;
                        TitlemenuButtonTexture = DemoTitlemenu2ButtonTexture;
                    }
                    // Copying current into previous cancels this press for the UpdateGameMenu call
                    // that follows in the same frame, so it does not also select the highlighted
                    // entry.
                    previousGamePadState = currentGamePadState;
                    previousKeyboardState = currentKeyboardState;
                }
            }
        }

        /// <summary>
        /// Runs the title menu: starts the menu song once, clamps and displays the highlighted
        /// entry, handles the trial purchase button, moves the highlight on Up or Down edges, and
        /// on A or Start resets run state and switches to the chosen mode.
        /// </summary>
        private void UpdateGameMenu(GameTime gameTime)
        {
            // titlemusicstart is cleared whenever a mode is chosen, so coming back to the menu
            // restarts the menu song and shows the menu image again.
            if (titlemusicstart == 0)
            {
                TitleTexture = TitlemenuTexture;
                PlayMusic(titlemusic);
                titlemusicstart = 1;
            }

            // Clamp: Up on entry 3 or Down on entry 6 leaves 2 or 7 until the next call, which
            // puts it back here before the image is chosen. Example: Down on 6 gives 7, and the
            // next frame turns it into 6.
            if (GameBegin == 2) GameBegin = 3;
            if (GameBegin == 7) GameBegin = 6;
            if (GameBegin == 3) TitlemenuButtonTexture = Titlemenu1ButtonTexture;
            if (GameBegin == 4) TitlemenuButtonTexture = Titlemenu2ButtonTexture;
            if (GameBegin == 5) TitlemenuButtonTexture = Titlemenu3ButtonTexture;
            if (GameBegin == 6) TitlemenuButtonTexture = Titlemenu4ButtonTexture;

            // In trial mode X or Enter starts a purchase: the Marketplace opens when the profile
            // on controllingPlayer1 is signed in to Live and may buy content, a refusal image
            // replaces TitleTexture when it may not, and the sign-in prompt opens when no Live
            // profile is present.
            if (Guide.IsTrialMode == true)
            {
                if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                    || (currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released))
                {
                    SignedInGamer trial = Gamer.SignedInGamers[controllingPlayer1];
                    if (trial != null && trial.IsSignedInToLive)
                    {
                        if (trial.Privileges.AllowPurchaseContent)
                        {
                            Guide.ShowMarketplace(controllingPlayer1);
                        }
                        else
                        {
                            TitleTexture = YounopemenuTexture;
                        }
                    }
                    else
                    {
                        // Asks for one profile and accepts only online accounts.
                        Guide.ShowSignIn(1, true);
                    }
                }
                // Re-applies the demo images after the lines above chose the full-game ones, so
                // trial players see the demo variants of entries 2 and 4.
                if (GameBegin == 4) TitlemenuButtonTexture = DemoTitlemenu2ButtonTexture;
                if (GameBegin == 6) TitlemenuButtonTexture = DemoTitlemenu4ButtonTexture;
            }

            // The stick counts only on the frame Y rises past 0.35 from below it, so holding the
            // stick moves the highlight once, like a button.
            if ((currentKeyboardState.IsKeyDown(Keys.Up) && previousKeyboardState.IsKeyUp(Keys.Up))
                || (currentGamePadState.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                || (currentGamePadState.ThumbSticks.Left.Y > 0.35f && previousGamePadState.ThumbSticks.Left.Y < 0.35f))
            {
                GameBegin--;
                // In trial mode Up always lands on 4 and Down on 6, so only story and exit can be
                // selected.
                if (Guide.IsTrialMode == true) GameBegin = 4;
            }

            if ((currentKeyboardState.IsKeyDown(Keys.Down) && previousKeyboardState.IsKeyUp(Keys.Down))
                || (currentGamePadState.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released)
                || (currentGamePadState.ThumbSticks.Left.Y < -0.35f && previousGamePadState.ThumbSticks.Left.Y > -0.35f))
            {
                GameBegin++;
                if (Guide.IsTrialMode == true) GameBegin = 6;
            }

            if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
            {
                // Swallows the press: when Gamemode becomes 1 here, Update calls the intro handler
                // later in this same frame, which would otherwise count the same press and skip
                // the first page.
                previousGamePadState = currentGamePadState;
                previousKeyboardState = currentKeyboardState;
                // Entry 3 starts arcade: resets run progress and sets DecideEnemy 0 so the first
                // versus screen chooses an opponent.
                if (GameBegin == 3)
                {
                    Introscene = 0;
                    Arcademode = 1;
                    DecideEnemy = 0;
                    WonDuels = 0;
                    Duelshootout = 0;
                    Gamemode = 1;
                    // All four music flags are cleared so the next mode's song starts once and the
                    // menu song restarts when the player returns.
                    titlemusicstart = 0;
                    arcademusicstart = 0;
                    storymusicstart = 0;
                    twoplayermusicstart = 0;

                }
                // Entry 4 starts story with the same resets; only the mode flag differs.
                if (GameBegin == 4)
                {
                    Introscene = 0;
                    Storymode = 1;
                    DecideEnemy = 0;
                    WonDuels = 0;
                    Duelshootout = 0;
                    Gamemode = 1;
                    titlemusicstart = 0;
                    arcademusicstart = 0;
                    storymusicstart = 0;
                    twoplayermusicstart = 0;

                }
                if (GameBegin == 5)
                {
                    // Two-player relies on TwoPlayerMode being 0 so Player2Setup runs; every path
                    // back to Gamemode 0 in this class sets it to 0.
                    Gamemode = 7;
                    titlemusicstart = 0;
                    arcademusicstart = 0;
                    storymusicstart = 0;
                    twoplayermusicstart = 0;

                }
                // Entry 6 closes the game.
                if (GameBegin == 6)
                    this.Exit();
            }
        }

        /// <summary>
        /// Story intro: starts the story song once, shows page Introscene (fourteen story pages,
        /// then the how-to page) and advances one page per press; at 15 it switches to the versus
        /// screen.
        /// </summary>
        private void UpdateIntro(GameTime gameTime)
        {
            if (storymusicstart == 0)
            {
                PlayMusic(storymusic);
                storymusicstart = 1;
            }
            if (Introscene == 0)
                TitleTexture = intro1Texture;
            if (Introscene == 1)
                TitleTexture = intro2Texture;
            if (Introscene == 2)
                TitleTexture = intro3Texture;
            if (Introscene == 3)
                TitleTexture = intro4Texture;
            if (Introscene == 4)
                TitleTexture = intro5Texture;
            if (Introscene == 5)
                TitleTexture = intro6Texture;
            if (Introscene == 6)
                TitleTexture = intro7Texture;
            if (Introscene == 7)
                TitleTexture = intro8Texture;
            if (Introscene == 8)
                TitleTexture = intro9Texture;
            if (Introscene == 9)
                TitleTexture = intro10Texture;
            if (Introscene == 10)
                TitleTexture = intro11Texture;
            if (Introscene == 11)
                TitleTexture = intro12Texture;
            if (Introscene == 12)
                TitleTexture = intro13Texture;
            if (Introscene == 13)
                TitleTexture = intro14Texture;
            if (Introscene == 14)
                TitleTexture = HowtoscreenTexture;
            // Setting Gamemode 4 lets UpdateDuelEnemyShow run later in this same Update; its
            // DecideEnemy 0 path chooses the opponent and replaces this versus image with the
            // chosen one.
            if (Introscene == 15)
            {
                previousDuelEnemyShowTime = gameTime.TotalGameTime;
                TitleTexture = versusslowjoeTexture;
                Gamemode = 4;
            }


            // The press is checked after the page was chosen, so the next page appears on the
            // following frame.
            if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
            {
                Introscene++;
            }
        }

        /// <summary>
        /// Arcade intro: one arcade page, the how-to page, then the versus screen at Introscene 2,
        /// stepping one page per press as the story intro does.
        /// </summary>
        private void UpdateArcadeIntro(GameTime gameTime)
        {
            if (arcademusicstart == 0)
            {
                PlayMusic(arcademusic);
                arcademusicstart = 1;
            }

            if (Introscene == 0)
                TitleTexture = ArcadeintroTexture;
            if (Introscene == 1)
                TitleTexture = HowtoscreenTexture;
            if (Introscene == 2)
            {
                previousDuelEnemyShowTime = gameTime.TotalGameTime;
                TitleTexture = versusslowjoeTexture;
                Gamemode = 4;
            }

            if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
            {
                Introscene++;
            }
        }

        /// <summary>
        /// Outro pages 0 to 5 advance on presses; credits pages 6 to 12 advance every CreditsTime;
        /// at 13 the mode flags clear and the title menu returns. The arcade ending enters at 6 and
        /// so shows only the credits.
        /// </summary>
        private void UpdateOutro(GameTime gameTime)
        {
            if (Introscene == 0)
                TitleTexture = Outro1Texture;
            if (Introscene == 1)
                TitleTexture = Outro2Texture;
            if (Introscene == 2)
                TitleTexture = Outro3Texture;
            if (Introscene == 3)
                TitleTexture = Outro4Texture;
            if (Introscene == 4)
                TitleTexture = Outro5Texture;
            if (Introscene == 5)
                TitleTexture = Outro6Texture;
            if (Introscene == 6)
            {
                TitleTexture = Credits1Texture;

            }
            if (Introscene == 7)
            {
                TitleTexture = Credits2Texture;

            }
            if (Introscene == 8)
            {
                TitleTexture = Credits3Texture;

            }
            if (Introscene == 9)
            {
                TitleTexture = Credits4Texture;

            }
            if (Introscene == 10)
            {
                TitleTexture = Credits5Texture;
            }
            if (Introscene == 11)
            {
                TitleTexture = Credits6Texture;

            }
            if (Introscene == 12)
            {
                TitleTexture = Credits7Texture;

            }
            // GameBegin is left as it was, so the menu returns on the entry that started the run,
            // and the menu song restarts because titlemusicstart was cleared when the mode began.
            if (Introscene == 13)
            {
                TwoPlayerMode = 0;
                Storymode = 0;
                Arcademode = 0;
                Paused = 0;
                Gamemode = 0;
                TitleTexture = TitlemenuTexture;

            }
            if (Introscene < 6)
            {
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    Introscene++;
                    // Entering the credits records the start time so the first credits page gets
                    // its full four seconds.
                    if (Introscene == 6)
                        previousCreditsTime = gameTime.TotalGameTime;

                }
            }
            else
            {
                // Credits advance on time alone; with CreditsTime 4 s, pages 6 to 12 take about 28
                // s before Introscene reaches 13.
                if (Introscene > 5)
                {
                    if (gameTime.TotalGameTime - previousCreditsTime > CreditsTime)
                    {

                        Introscene++;
                        previousCreditsTime = gameTime.TotalGameTime;

                    }

                }
            }
        }

        /// <summary>
        /// Versus screen before each duel. Its first pass for a duel resets duel state and
        /// positions, picks an opponent index, and loads that opponent's textures, lines and
        /// reaction time plus the hero set and weapon paired with it; later passes wait for A or
        /// Start and then start the duel.
        /// </summary>
        private void UpdateDuelEnemyShow(GameTime gameTime)
        {
            if (DecideEnemy == 0)
            {
                // Clears what the previous duel left behind; without it the walk-in would start
                // from where the last duel ended and the taunt would be shown at once.
                YourTimeCounter = 0;
                Duelscene = 0;
                Textanzeige = 0;
                Duelintrostep = 0;
                Duelshootout = 0;
                DuelWinner = 0;
                Player1X = -200;
                Player1Y = 190;
                Player2X = 1050;
                Player2Y = 190;

                // Arcade draws 0 to 7, since Next's upper bound is exclusive, so opponent 8
                // appears only in story, where the index is the number of duels won.
                int decide = 0;
                if (Arcademode == 1)
                    decide = random.Next(0, 8);
                if (Storymode == 1)
                    decide = WonDuels;
                // In trial mode opponent 4 is replaced by the purchase screen; DecideEnemy stays
                // 0, so if UpdateShopmenu later returns to Gamemode 4 the choice is made again.
                if (Guide.IsTrialMode == true && decide == 4)
                {
                    TitleTexture = BuymenuTexture;
                    Gamemode = 8;
                }
                else
                {
                    // Each branch sets the same group of fields; EnemyTimeCounter falls from 150
                    // frames for opponent 0 to 20 for opponent 8, so later opponents fire sooner.
                    if (decide == 0)
                    {
                        EnemyTimeCounter = 150;
                        taunt = "I will kill ye slowly!";
                        answer = "We will see about that.";
                        TitleTexture = versusslowjoeTexture;

                        gegnerwalkTexture = slowjoewalkTexture;
                        gegnerreadyTexture = slowjoereadyTexture;
                        gegnershootTexture = slowjoeshootTexture;
                        gegnerdeadTexture = slowjoedeadTexture;
                        //hero
                        herowalkTexture = hero1walkTexture;
                        heroreadyTexture = hero1readyTexture;
                        heroshootTexture = hero1shootTexture;
                        herodeadTexture = hero1deadTexture;
                        // HeroWeapon 1 with KillInterval 10 gives ten minigun bursts before the
                        // result appears.
                        HeroWeapon = 1;
                        KillInterval = 10;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 1)
                    {
                        EnemyTimeCounter = 130;
                        taunt = "I will eat ya face!";
                        answer = "How 'bout no?";
                        TitleTexture = versusfatjackTexture;

                        gegnerwalkTexture = fatjackwalkTexture;
                        gegnerreadyTexture = fatjackreadyTexture;
                        gegnershootTexture = fatjackshootTexture;
                        gegnerdeadTexture = fatjackdeadTexture;
                        //hero2
                        herowalkTexture = hero2walkTexture;
                        heroreadyTexture = hero2readyTexture;
                        heroshootTexture = hero2shootTexture;
                        herodeadTexture = hero2deadTexture;
                        // KillInterval 1 gives one burst and one silent tick before the result.
                        HeroWeapon = 2;
                        KillInterval = 1;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 2)
                    {
                        EnemyTimeCounter = 110;
                        taunt = "I like yer pretty face, boy!";
                        answer = "...";
                        TitleTexture = versuslawlesslarryTexture;

                        gegnerwalkTexture = lawlesslarrywalkTexture;
                        gegnerreadyTexture = lawlesslarryreadyTexture;
                        gegnershootTexture = lawlesslarryshootTexture;
                        gegnerdeadTexture = lawlesslarrydeadTexture;
                        //hero3
                        herowalkTexture = hero3walkTexture;
                        heroreadyTexture = hero3readyTexture;
                        heroshootTexture = hero3shootTexture;
                        herodeadTexture = hero3deadTexture;
                        // The flamethrower branch adds no blood sprite; the kill shows the gun and
                        // aura only.
                        HeroWeapon = 3;
                        KillInterval = 1;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 3)
                    {
                        EnemyTimeCounter = 90;
                        taunt = "Why so serious?";
                        answer = "Shhh... think about the copyright!";
                        TitleTexture = versusgrinnygrampsTexture;

                        gegnerwalkTexture = grinnygrampswalkTexture;
                        gegnerreadyTexture = grinnygrampsreadyTexture;
                        gegnershootTexture = grinnygrampsshootTexture;
                        gegnerdeadTexture = grinnygrampsdeadTexture;
                        //hero
                        herowalkTexture = hero1walkTexture;
                        heroreadyTexture = hero1readyTexture;
                        heroshootTexture = hero1shootTexture;
                        herodeadTexture = hero1deadTexture;
                        HeroWeapon = 1;
                        KillInterval = 10;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 4)
                    {
                        EnemyTimeCounter = 70;
                        taunt = "Did you miss me, darling?";
                        answer = "Nope...bitch...";
                        TitleTexture = versusevilexTexture;

                        gegnerwalkTexture = evilexwalkTexture;
                        gegnerreadyTexture = evilexreadyTexture;
                        gegnershootTexture = evilexshootTexture;
                        gegnerdeadTexture = evilexdeadTexture;
                        //hero2
                        herowalkTexture = hero2walkTexture;
                        heroreadyTexture = hero2readyTexture;
                        heroshootTexture = hero2shootTexture;
                        herodeadTexture = hero2deadTexture;
                        HeroWeapon = 2;
                        KillInterval = 1;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 5)
                    {
                        EnemyTimeCounter = 50;
                        taunt = "Exterminate!";
                        answer = "Delete!";
                        TitleTexture = versusruthlessrobbobTexture;

                        gegnerwalkTexture = ruthlessrobbobwalkTexture;
                        gegnerreadyTexture = ruthlessrobbobreadyTexture;
                        gegnershootTexture = ruthlessrobbobshootTexture;
                        gegnerdeadTexture = ruthlessrobbobdeadTexture;
                        //hero3
                        herowalkTexture = hero3walkTexture;
                        heroreadyTexture = hero3readyTexture;
                        heroshootTexture = hero3shootTexture;
                        herodeadTexture = hero3deadTexture;
                        HeroWeapon = 3;
                        KillInterval = 1;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 6)
                    {
                        EnemyTimeCounter = 30;
                        taunt = "Plottwist: I am evil!";
                        answer = "No shit, dad...";
                        TitleTexture = versusdeadlydadTexture;

                        gegnerwalkTexture = deadlydadwalkTexture;
                        gegnerreadyTexture = deadlydadreadyTexture;
                        gegnershootTexture = deadlydadshootTexture;
                        gegnerdeadTexture = deadlydaddeadTexture;
                        //hero
                        herowalkTexture = hero1walkTexture;
                        heroreadyTexture = hero1readyTexture;
                        heroshootTexture = hero1shootTexture;
                        herodeadTexture = hero1deadTexture;
                        HeroWeapon = 1;
                        KillInterval = 10;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 7)
                    {
                        EnemyTimeCounter = 25;
                        taunt = "Braaaaains...";
                        answer = "Beeeeer...";
                        TitleTexture = versuszombiezackTexture;

                        gegnerwalkTexture = zombiezackwalkTexture;
                        gegnerreadyTexture = zombiezackreadyTexture;
                        gegnershootTexture = zombiezackshootTexture;
                        gegnerdeadTexture = zombiezackdeadTexture;
                        //hero
                        herowalkTexture = hero1walkTexture;
                        heroreadyTexture = hero1readyTexture;
                        heroshootTexture = hero1shootTexture;
                        herodeadTexture = hero1deadTexture;
                        HeroWeapon = 1;
                        KillInterval = 10;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    if (decide == 8)
                    {
                        EnemyTimeCounter = 20;
                        taunt = "Prepare for trouble!";
                        answer = "And make it double!";
                        TitleTexture = versusbadbirdburritoTexture;

                        gegnerwalkTexture = badbirdburritowalkTexture;
                        gegnerreadyTexture = badbirdburritoreadyTexture;
                        gegnershootTexture = badbirdburritoshootTexture;
                        gegnerdeadTexture = badbirdburritodeadTexture;
                        //hero2
                        herowalkTexture = hero2walkTexture;
                        heroreadyTexture = hero2readyTexture;
                        heroshootTexture = hero2shootTexture;
                        herodeadTexture = hero2deadTexture;
                        // Weapon 4 makes the kill animation show both fighters hit, and Draw shows
                        // the draw banner for a win against this opponent.
                        HeroWeapon = 4;
                        KillInterval = 1;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    // Arcade replaces the per-opponent reaction time with 20 to 149 frames,
                    // independent of which opponent was drawn.
                    if (Arcademode == 1)
                        EnemyTimeCounter = random.Next(20, 150);
                    // At 25 wins this override replaces both the drawn opponent and the random
                    // reaction time with a 17-frame opponent and the first hero set.
                    if (WonDuels == 25)
                    {
                        EnemyTimeCounter = 17;
                        taunt = "I made Retro Arcade Adventure Remade.";
                        answer = "DIE YOU MONSTER!";
                        TitleTexture = versusmercilessmarcusTexture;

                        gegnerwalkTexture = mercilessmarcuswalkTexture;
                        gegnerreadyTexture = mercilessmarcusreadyTexture;
                        gegnershootTexture = mercilessmarcusshootTexture;
                        gegnerdeadTexture = mercilessmarcusdeadTexture;
                        //hero
                        herowalkTexture = hero1walkTexture;
                        heroreadyTexture = hero1readyTexture;
                        heroshootTexture = hero1shootTexture;
                        herodeadTexture = hero1deadTexture;
                        HeroWeapon = 1;
                        KillInterval = 10;
                        player1Texture = herowalkTexture;
                        player2Texture = gegnerwalkTexture;
                    }
                    // Marks setup done so later passes only wait for the confirm press.
                    DecideEnemy = 1;
                }
            }
            else
            {

                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    // The keyboard copy keeps this press from reaching the duel handler, which
                    // runs later in this same Update now that Gamemode is 5.
                    currentGamePadState = GamePad.GetState(controllingPlayer1);
                    previousKeyboardState = currentKeyboardState;
                    Gamemode = 5;
                }
            }
        }
        /// <summary>
        /// Single-player duel: opens the pause overlay when the Guide is showing or on Start or
        /// Enter, then runs the phase chosen by Duelscene.
        /// </summary>
        private void UpdateDuel(GameTime gameTime)
        {
            // This check runs before the Start-button check, so the pause overlay opens while the
            // Guide is shown, independent of any button press.
            if (Guide.IsVisible)
            {
                Paused = 1;
            }
            // Pause is set but the phase below still runs for this frame; Update routes to the
            // pause menu from the next frame.
            if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released))
            {
                Paused = 1;
            }
            // Separate ifs let a phase that advances Duelscene hand over to the next phase in the
            // same frame.
            if (Duelscene == 0)
                UpdateDuelIntro(gameTime);
            if (Duelscene == 1)
                UpdateDuelTaunt(gameTime);
            if (Duelscene == 2)
                UpdateDuelShootOut(gameTime);

        }

        //Single Player Duel

        private void UpdateDuelIntro(GameTime gameTime)
        {

            // Walk-in, shared with two-player mode. Each IntroTime step moves both fighters 2
            // pixels inward while they hop, then they stand for nine steps before the next hop.
            if (gameTime.TotalGameTime - previousIntroTime > IntroTime)
            {
                previousIntroTime = gameTime.TotalGameTime;

                // Standing steps: counts 2 up past 10 and wraps to 0, which is nine steps from 2
                // back to the next rise.
                if (Duelintrostep > 1)
                {
                    Duelintrostep++;
                    if (Duelintrostep > 10) Duelintrostep = 0;
                }
                else
                {
                    Player1X = Player1X + 2;
                    Player2X = Player2X - 2;
                    // Rising half: Y falls until it drops below 180; since the falling check
                    // follows in the same step, Y is raised once right away.
                    if (Duelintrostep == 0)
                    {
                        Player1Y--;
                        Player2Y--;
                        if (Player1Y < 180) Duelintrostep = 1;
                    }
                    if (Duelintrostep == 1)
                    {
                        Player1Y++;
                        Player2Y++;
                        // The hop ends once Y passes 190, with a step sound, which leaves the
                        // fighters resting at 191 between hops.
                        if (Player1Y > 190)
                        {
                            stepSound.Play();
                            Duelintrostep = 2;
                        }
                    }
                }
            }
            // Checked every frame, not only on steps. Both fighters move together, so the limits
            // are crossed together after 226 moves: -200 + 452 = 252 and 1050 - 452 = 598.
            if (Player1X > 250 && Player2X < 600)
            {
                stepSound.Play();
                // Duelscene 1 begins the taunt from the next frame, as the taunt check above has
                // already been passed this frame.
                Duelscene++;

            }
        }

        /// <summary>
        /// Reveals the taunt, the answer and the get-ready banner one step per TauntTime or per A
        /// press; on A at step 3 it switches both fighters to ready frames, hides the text and
        /// starts the shootout with its timer restarted.
        /// </summary>
        private void UpdateDuelTaunt(GameTime gameTime)
        {
            if (Textanzeige == 3)
            {
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    player1Texture = heroreadyTexture;
                    player2Texture = gegnerreadyTexture;
                    Textanzeige = 0;
                    // Restarting the timer gives the shootout its full one-second opening pause.
                    previousShootoutwaitTime = gameTime.TotalGameTime;
                    Duelscene++;
                }
            }
            else
            {
                // Elapsed time is measured from the last step or pause resume, so the first line
                // can appear immediately if that was more than a second ago.
                if (gameTime.TotalGameTime - previousTauntTime > TauntTime || (currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    Textanzeige++;
                    previousTauntTime = gameTime.TotalGameTime;
                }
            }
        }

        /// <summary>
        /// Single-player draw: a one-second pause, a random wait of 1 to 4 seconds during which
        /// firing loses, a draw window counted in frames against EnemyTimeCounter, the kill
        /// animation, then a result that A turns into the next versus screen or an ending.
        /// </summary>
        private void UpdateDuelShootOut(GameTime gameTime)
        {
            if (gameTime.TotalGameTime - previousShootoutwaitTime > ShootoutwaitTime && Duelshootout == 0)
            {
                Duelshootout = 1;
                // Next(1, 5) gives 1 to 4. Example: 3 means the shoot prompt appears three
                // one-second ticks after this pause ends.
                Duelshootoutwaitinterval = random.Next(1, 5);
                previousShootoutwaitTime = gameTime.TotalGameTime;
            }

            if (Duelshootout == 1)//wait
            {
                if (gameTime.TotalGameTime - previousShootoutwaitTime > ShootoutwaitTime)
                {
                    Duelshootoutwaitinterval--;
                    if (Duelshootoutwaitinterval == 0) Duelshootout = 2;
                    previousShootoutwaitTime = gameTime.TotalGameTime;
                    previousEnemyDrawTime = gameTime.TotalGameTime;
                }
                // Firing during the wait is a too-early loss; the trigger counts only on the frame
                // it rises past 0.4.
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    || (currentGamePadState.Triggers.Right > 0.4 && previousGamePadState.Triggers.Right < 0.4))
                {
                    DuelWinner = 2;
                    Duelshootout = 3;
                }
            }

            // These ifs are not chained, so a change of Duelshootout takes effect in the same
            // frame; entering 3 starts the kill animation at once.
            if (Duelshootout == 2)//shoot
            {
                // Counted per Update call; at XNA's default fixed step of 60 updates per second,
                // EnemyTimeCounter 150 is 2.5 s.
                YourTimeCounter++;
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    || (currentGamePadState.Triggers.Right > 0.4 && previousGamePadState.Triggers.Right < 0.4))
                {
                    DuelWinner = 0;
                    Duelshootout = 3;
                }
                // Checked after the player's shot, so a press on the frame the counter reaches
                // EnemyTimeCounter still ends as the opponent's win.
                if (YourTimeCounter == EnemyTimeCounter)
                {
                    DuelWinner = 1;
                    Duelshootout = 3;
                }
            }
            if (Duelshootout == 3)//kill animation
            {
                if (DuelWinner == 0)
                {
                    // Each tick needs KillTime since the last one, measured from the last tick or
                    // pause resume; the -2 bound stops further ticks once the count has run out.
                    if (gameTime.TotalGameTime - previousKillTime > KillTime && KillInterval > -2)
                    {
                        if (HeroWeapon == 1 && KillInterval > 0)
                        {
                            player1Texture = heroshootTexture;
                            player2Texture = gegnerdeadTexture;
                            minigunSound.Play();
                            Animation explosion = new Animation();
                            explosion.Initialize(minigunTexture, new Vector2(765, 430), 200, 116, 2, 200, Color.White, 1f, false, 0, 5);
                            explosions.Add(explosion);
                            Animation aura = new Animation();
                            aura.Initialize(shootauraTexture, new Vector2(825, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                            explosions.Add(aura);
                            // Each minigun burst puts its blood at a height from 350 to 449, so
                            // the ten bursts scatter.
                            int randomblood = random.Next(350, 450);
                            Animation blut = new Animation();
                            bloodSound.Play();
                            blut.Initialize(bloodTexture, new Vector2(1150, randomblood), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                            explosions.Add(blut);
                        }
                        else
                        {
                            if (HeroWeapon == 2 && KillInterval > 0)
                            {
                                player1Texture = heroshootTexture;
                                player2Texture = gegnerdeadTexture;
                                hardgunSound.Play();
                                Animation explosion = new Animation();
                                explosion.Initialize(minigunTexture, new Vector2(710, 430), 200, 116, 2, 200, Color.White, 1f, false, 0, 5);
                                explosions.Add(explosion);
                                Animation aura = new Animation();
                                aura.Initialize(shootauraTexture, new Vector2(825, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                                explosions.Add(aura);
                                Animation blut = new Animation();
                                bloodSound.Play();
                                blut.Initialize(bloodTexture, new Vector2(1150, 430), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                                explosions.Add(blut);
                            }
                            else
                            {
                                if (HeroWeapon == 3 && KillInterval > 0)
                                {
                                    player1Texture = heroshootTexture;
                                    player2Texture = gegnerdeadTexture;
                                    fireballSound.Play();
                                    Animation gun = new Animation();
                                    gun.Initialize(flamethrowerTexture, new Vector2(825, 430), 368, 65, 2, 200, Color.White, 1f, false, 0, 5);
                                    explosions.Add(gun);
                                    Animation aura = new Animation();
                                    aura.Initialize(flameauraTexture, new Vector2(825, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                                    explosions.Add(aura);
                                    bloodSound.Play();
                                }
                                else
                                {
                                    if (HeroWeapon == 4 && KillInterval > 0)
                                    {
                                        // Weapon 4 shows the hero's second death frame and also
                                        // spawns the right fighter's gun, aura and blood, so both
                                        // fighters are hit at once.
                                        player1Texture = hero2dead2Texture;
                                        player2Texture = gegnerdeadTexture;
                                        hardgunSound.Play();
                                        Animation explosion = new Animation();
                                        explosion.Initialize(minigunTexture, new Vector2(710, 430), 200, 116, 2, 200, Color.White, 1f, false, 0, 5);
                                        explosions.Add(explosion);
                                        Animation aura = new Animation();
                                        aura.Initialize(shootauraTexture, new Vector2(825, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                                        explosions.Add(aura);
                                        bloodSound.Play();
                                        Animation blut = new Animation();
                                        blut.Initialize(bloodTexture, new Vector2(1150, 430), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                                        explosions.Add(blut);
                                        Animation gun = new Animation();
                                        gun.Initialize(gegnergunTexture, new Vector2(710, 400), 104, 87, 2, 200, Color.White, 1f, false, 0, 5);
                                        explosions.Add(gun);
                                        Animation aura2 = new Animation();
                                        aura2.Initialize(gegnershootauraTexture, new Vector2(475, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                                        explosions.Add(aura2);
                                        Animation blut2 = new Animation();
                                        blut2.Initialize(gegnerbloodTexture, new Vector2(200, 250), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                                        explosions.Add(blut2);
                                    }
                                }
                            }
                        }
                        // KillInterval reaches -1 one tick after the last burst; that tick spawns
                        // nothing and ends the animation. Example: KillInterval 1 bursts at the
                        // first tick, drops to 0, and the second tick ends it.
                        KillInterval--;
                        if (KillInterval == -1)
                        {
                            // Entering the result records its start for AfterDuelWaitTime and
                            // swallows current input so the last press cannot count toward
                            // dismissing it.
                            shellsfallsSound.Play();
                            Duelshootout = 4;
                            previousAfterDuelWaitTime = gameTime.TotalGameTime;
                            previousGamePadState = currentGamePadState;
                            previousKeyboardState = currentKeyboardState;
                        }
                        previousKillTime = gameTime.TotalGameTime;
                    }
                }
                else
                {
                    // An opponent win plays in one frame: its gun, aura and blood are spawned once
                    // and the result state begins immediately.
                    if (DuelWinner == 1)
                    {
                        hardgunSound.Play();
                        player1Texture = herodeadTexture;
                        player2Texture = gegnershootTexture;
                        Animation gun = new Animation();
                        gun.Initialize(gegnergunTexture, new Vector2(710, 400), 104, 87, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(gun);
                        Animation aura = new Animation();
                        aura.Initialize(gegnershootauraTexture, new Vector2(475, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(aura);
                        Animation blut = new Animation();
                        blut.Initialize(gegnerbloodTexture, new Vector2(200, 250), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(blut);
                        bloodSound.Play();
                        shellsfallsSound.Play();
                        Duelshootout = 4;
                        previousAfterDuelWaitTime = gameTime.TotalGameTime;
                        previousGamePadState = currentGamePadState;
                        previousKeyboardState = currentKeyboardState;
                    }
                    else
                    {
                        // A too-early shot only switches the hero to the shoot frame; no effects
                        // are spawned and nobody is shown hit.
                        if (DuelWinner == 2)
                        {
                            player1Texture = heroshootTexture;
                            Duelshootout = 4;
                            previousAfterDuelWaitTime = gameTime.TotalGameTime;
                            previousGamePadState = currentGamePadState;
                            previousKeyboardState = currentKeyboardState;
                        }
                    }
                }
            }
            // ending

            if (Duelshootout == 4)
            {
                // The result cannot be dismissed until 0.7 s after it appeared.
                if (gameTime.TotalGameTime - previousAfterDuelWaitTime > AfterDuelWaitTime)
                {
                    if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                        || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                    {
                        // Every dismissal returns to the versus screen with a fresh opponent
                        // choice; after a loss WonDuels is unchanged, so story repeats the same
                        // opponent while arcade draws again.
                        Gamemode = 4;
                        DecideEnemy = 0;
                        Duelshootout = 0;
                        // The story run ends after the duel won while WonDuels is 8, its ninth
                        // win, checked before the counter is incremented.
                        if (Storymode == 1 && WonDuels == 8 && DuelWinner == 0)
                        {
                            Introscene = 0;
                            Gamemode = 6;
                            // The press is consumed so UpdateOutro, later in this update, does not
                            // skip the first outro page.
                            previousGamePadState = currentGamePadState;
                            previousKeyboardState = currentKeyboardState;
                        }
                        // The arcade run skips the outro pages and starts at the first credits
                        // page, with the credits timer restarted so that page gets its full time.
                        if (Arcademode == 1 && WonDuels == 25 && DuelWinner == 0)
                        {
                            Introscene = 6;
                            Gamemode = 6;
                            previousCreditsTime = gameTime.TotalGameTime;
                        }
                        // Incremented last, so the ending checks above compare the count from
                        // before this win.
                        if (DuelWinner == 0)
                            WonDuels++;
                    }
                }
            }
        }

        // Two Player Duel
        void Update2Player(GameTime gameTime)
        {
            // Pausing is only possible while a two-player duel runs (TwoPlayerMode 2); Start on
            // either pad or Enter opens the overlay.
            if (TwoPlayerMode > 1 && TwoPlayerMode < 3)
            {
                if (Guide.IsVisible)
                {
                    Paused = 1;
                }
                if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                    || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                    || (currentGamePadPlayer2State.Buttons.Start == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.Start == ButtonState.Released))
                {
                    Paused = 1;
                }
            }

            // Separate ifs let a stage that changes TwoPlayerMode hand over within the same frame;
            // for example the round screen's confirm starts the walk-in at once.
            if (TwoPlayerMode == 0)
                Player2Setup(gameTime);
            if (TwoPlayerMode == 1)
                TwoPlayerRoundSetting(gameTime);
            if (TwoPlayerMode == 2)
            {
                // The walk-in is shared with single-player; the taunt and shootout use two-pad
                // versions.
                if (Duelscene == 0)
                    UpdateDuelIntro(gameTime);
                if (Duelscene == 1)
                    Update2PlayerDuelTaunt(gameTime);
                if (Duelscene == 2)
                    Update2PlayerDuelShootOut(gameTime);
            }
            if (TwoPlayerMode == 3)
            {
                UpdateVictoryscreen(gameTime);
            }

        }
        //Player2 Setup
        private void Player2Setup(GameTime gameTime)
        {

            // Join screen. The first call shows the join image, sets the two-player lines and
            // starts the song; twoplayermusicstart doubles as the first-call marker.
            if (twoplayermusicstart == 0)
            {
                TitleTexture = TwoPlayerMode1Texture;
                taunt = "You look fabulous!";
                answer = "I know, right?";
                PlayMusic(twoplayermusic);
                twoplayermusicstart = 1;
            }
            // Back on player one's pad returns to the title menu.
            if (currentGamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
            {
                TwoPlayerMode = 0;
                Paused = 0;
                Gamemode = 0;
                TitleTexture = TitlemenuTexture;
            }
            // Any pad other than controllingPlayer1 pressing Start becomes player two and starts a
            // new match; player one's own Start only rewrites controllingPlayer2 without
            // advancing.
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
            {
                if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed)
                {
                    controllingPlayer2 = i;
                    if (controllingPlayer2 != controllingPlayer1)
                    {
                        // Re-reads both pads under the new indices and swallows the keyboard and
                        // pad-two press, so this Start does not also confirm the round screen that
                        // runs later in this frame.
                        currentGamePadState = GamePad.GetState(controllingPlayer1);
                        currentGamePadPlayer2State = GamePad.GetState(controllingPlayer2);
                        previousKeyboardState = currentKeyboardState;
                        previousGamePadPlayer2State = currentGamePadPlayer2State;

                        // A new match starts with no stars on either side and round 1.
                        victorystarsplayer1Texture = victorystars0Texture;
                        victorystarsplayer2Texture = victorystars0Texture;
                        round = 1;
                        victorystarcountplayer1 = 0;
                        victorystarcountplayer2 = 0;
                        TwoPlayerMode = 1;
                    }
                }
            }
        }
        //Initialization Duel
        private void TwoPlayerRoundSetting(GameTime gameTime)
        {
            // Round screen, rerun every frame while TwoPlayerMode is 1: resets duel state and
            // positions, ends the match if a player has two stars, updates star images, shows the
            // current round's screen and loads the fixed two-player sprite sets; A or Start on
            // either pad starts the duel.
            if (currentGamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
            {
                TwoPlayerMode = 0;
                Paused = 0;
                Gamemode = 0;
                TitleTexture = TitlemenuTexture;
            }
            Duelscene = 0;
            Textanzeige = 0;
            Duelintrostep = 0;
            Duelshootout = 0;
            DuelWinner = 0;
            Player1X = -200;
            Player1Y = 190;
            Player2X = 1050;
            Player2Y = 190;
            // Two stars end the match. The round lines below overwrite TitleTexture for this
            // frame, but UpdateVictoryscreen reassigns the winner's screen on every later frame.
            if (victorystarcountplayer1 == 2)
            {
                TitleTexture = Player1WinScreenTexture;
                TwoPlayerMode = 3;
            }
            if (victorystarcountplayer2 == 2)
            {
                TitleTexture = Player2WinScreenTexture;
                TwoPlayerMode = 3;
            }
            // One-star images differ per side; the two-star image is shared.
            if (victorystarcountplayer1 == 1) victorystarsplayer1Texture = victorystars1aTexture;
            if (victorystarcountplayer1 == 2) victorystarsplayer1Texture = victorystars2Texture;
            if (victorystarcountplayer2 == 1) victorystarsplayer2Texture = victorystars1bTexture;
            if (victorystarcountplayer2 == 2) victorystarsplayer2Texture = victorystars2Texture;

            if (round == 1) TitleTexture = TwoPlayerMode2Texture;
            if (round == 2) TitleTexture = TwoPlayerMode3Texture;
            if (round == 3) TitleTexture = TwoPlayerMode4Texture;
            gegnerwalkTexture = player2walkTexture;
            gegnerreadyTexture = player2readyTexture;
            gegnershootTexture = player2shootTexture;
            gegnerdeadTexture = player2deadTexture;
            //hero
            herowalkTexture = hero2walkTexture;
            heroreadyTexture = hero2readyTexture;
            heroshootTexture = hero2shootTexture;
            herodeadTexture = hero2deadTexture;
            HeroWeapon = 2;
            // KillInterval 0 makes the two-player kill animation spawn one burst and end on that
            // same tick.
            KillInterval = 0;
            player1Texture = herowalkTexture;
            player2Texture = gegnerwalkTexture;
            if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                || (currentGamePadPlayer2State.Buttons.Start == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.Start == ButtonState.Released)
                || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released))
            {
                TwoPlayerMode = 2;
            }
        }
        // second Player duel methodes
        private void Update2PlayerDuelTaunt(GameTime gameTime)
        {
            // Same stepping as UpdateDuelTaunt, with pad two's A also accepted.
            if (Textanzeige == 3)
            {
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released))
                {
                    player1Texture = heroreadyTexture;
                    player2Texture = gegnerreadyTexture;
                    Textanzeige = 0;
                    previousShootoutwaitTime = gameTime.TotalGameTime;
                    Duelscene++;
                }
            }
            else
            {
                if (gameTime.TotalGameTime - previousTauntTime > TauntTime || (currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released))
                {
                    Textanzeige++;
                    previousTauntTime = gameTime.TotalGameTime;
                }
            }
        }

        /// <summary>
        /// Two-pad shootout with the single-player timings: either fighter can fire early or first,
        /// and every decided duel awards one star before returning to the round screen.
        /// </summary>
        private void Update2PlayerDuelShootOut(GameTime gameTime)
        {
            if (gameTime.TotalGameTime - previousShootoutwaitTime > ShootoutwaitTime && Duelshootout == 0)
            {
                Duelshootout = 1;
                Duelshootoutwaitinterval = random.Next(1, 5);
                previousShootoutwaitTime = gameTime.TotalGameTime;
            }

            if (Duelshootout == 1)//wait
            {
                if (gameTime.TotalGameTime - previousShootoutwaitTime > ShootoutwaitTime)
                {
                    Duelshootoutwaitinterval--;
                    if (Duelshootoutwaitinterval == 0) Duelshootout = 2;
                    previousShootoutwaitTime = gameTime.TotalGameTime;
                    previousEnemyDrawTime = gameTime.TotalGameTime;
                }
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    || (currentGamePadState.Triggers.Right > 0.4 && previousGamePadState.Triggers.Right < 0.4))
                {
                    DuelWinner = 2; // player 1 too early
                    Duelshootout = 3;
                }
                // This check follows player one's, so keyboard A, which satisfies both, or both
                // pads firing early in one frame, ends as player two too early.
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released)
                    || (currentGamePadPlayer2State.Triggers.Right > 0.4 && previousGamePadPlayer2State.Triggers.Right < 0.4))
                {
                    DuelWinner = 3; // player 2 too early
                    Duelshootout = 3;
                }
            }

            if (Duelshootout == 2)//shoot
            {
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    || (currentGamePadState.Triggers.Right > 0.4 && previousGamePadState.Triggers.Right < 0.4))
                {
                    DuelWinner = 0; //player 1 won
                    Duelshootout = 3;
                }
                // Likewise, a shot from both in the same frame, or keyboard A, is credited to
                // player two.
                if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                    || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released)
                    || (currentGamePadPlayer2State.Triggers.Right > 0.4 && previousGamePadPlayer2State.Triggers.Right < 0.4))
                {
                    DuelWinner = 1; //player 2 won
                    Duelshootout = 3;
                }
            }
            if (Duelshootout == 3)//kill animation
            {
                if (DuelWinner == 0)
                {
                    // There is no KillInterval > 0 branch here, so the single tick with
                    // KillInterval 0 both spawns the burst and ends the animation.
                    if (gameTime.TotalGameTime - previousKillTime > KillTime && KillInterval > -2)
                    {
                        player1Texture = heroshootTexture;
                        player2Texture = gegnerdeadTexture;
                        hardgunSound.Play();
                        Animation explosion = new Animation();
                        explosion.Initialize(minigunTexture, new Vector2(710, 430), 200, 116, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(explosion);
                        Animation aura = new Animation();
                        aura.Initialize(shootauraTexture, new Vector2(825, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(aura);
                        bloodSound.Play();
                        Animation blut = new Animation();
                        blut.Initialize(bloodTexture, new Vector2(1150, 250), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(blut);
                        KillInterval--;
                        if (KillInterval == -1)
                        {
                            shellsfallsSound.Play();
                            // The star is awarded in the ending tick, once per duel, because
                            // Duelshootout leaves 3 straight after.
                            victorystarcountplayer1++;
                            Duelshootout = 4;
                            previousAfterDuelWaitTime = gameTime.TotalGameTime;
                            previousGamePadState = currentGamePadState;
                            previousGamePadPlayer2State = currentGamePadPlayer2State;
                        }
                        previousKillTime = gameTime.TotalGameTime;
                    }
                }
                else
                {
                    if (DuelWinner == 1)
                    {
                        hardgunSound.Play();
                        player1Texture = herodeadTexture;
                        player2Texture = gegnershootTexture;
                        Animation gun = new Animation();
                        gun.Initialize(gegnergunTexture, new Vector2(710, 400), 104, 87, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(gun);
                        Animation aura = new Animation();
                        aura.Initialize(gegnershootauraTexture, new Vector2(475, 450), 450, 550, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(aura);
                        Animation blut = new Animation();
                        blut.Initialize(gegnerbloodTexture, new Vector2(200, 250), 300, 100, 2, 200, Color.White, 1f, false, 0, 5);
                        explosions.Add(blut);
                        bloodSound.Play();
                        shellsfallsSound.Play();
                        victorystarcountplayer2++;
                        Duelshootout = 4;
                        previousAfterDuelWaitTime = gameTime.TotalGameTime;
                        previousGamePadState = currentGamePadState;
                        previousGamePadPlayer2State = currentGamePadPlayer2State;
                    }
                    else
                    {
                        if (DuelWinner == 2)
                        {
                            player1Texture = heroshootTexture;
                            // Player one firing early gives the star to player two; only player
                            // one's shoot frame changes and no effects are spawned.
                            victorystarcountplayer2++;
                            Duelshootout = 4;
                            previousAfterDuelWaitTime = gameTime.TotalGameTime;
                            previousGamePadState = currentGamePadState;
                            previousGamePadPlayer2State = currentGamePadPlayer2State;
                        }
                        else
                        {
                            if (DuelWinner == 3)
                            {
                                // Player two firing early gives the star to player one, again
                                // without effects.
                                player2Texture = gegnershootTexture;
                                victorystarcountplayer1++;
                                Duelshootout = 4;
                                previousAfterDuelWaitTime = gameTime.TotalGameTime;
                                previousGamePadState = currentGamePadState;
                                previousGamePadPlayer2State = currentGamePadPlayer2State;
                            }
                        }
                    }
                }
            }
            // ending

            if (Duelshootout == 4)
            {
                if (gameTime.TotalGameTime - previousAfterDuelWaitTime > AfterDuelWaitTime)
                {
                    if ((currentKeyboardState.IsKeyDown(Keys.A) && previousKeyboardState.IsKeyUp(Keys.A))
                        || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                        || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released))
                    {
                        // round advances and TwoPlayerRoundSetting takes over from the next frame,
                        // ending the match there if a player now has two stars.
                        round++;
                        Duelshootout = 0;
                        TwoPlayerMode = 1;
                        // The press is swallowed and both pads re-read so the same press is not
                        // taken as a new one by the round screen.
                        previousGamePadState = currentGamePadState;
                        previousGamePadPlayer2State = currentGamePadPlayer2State;
                        currentGamePadState = GamePad.GetState(controllingPlayer1);
                        currentGamePadPlayer2State = GamePad.GetState(controllingPlayer2);

                    }
                }
            }
        }

        /// <summary>
        /// Match result: only the winner's pad can confirm, with Start or A, which clears stars and
        /// round and returns to the round screen for a new match.
        /// </summary>
        void UpdateVictoryscreen(GameTime gameTime)
        {
            // Player one's win is tested first; both counts cannot be 2 together because
            // TwoPlayerRoundSetting ends the match after the duel in which either count reaches 2.
            if (victorystarcountplayer1 == 2)
            {
                TitleTexture = Player1WinScreenTexture;
                if ((currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                    || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    currentGamePadState = GamePad.GetState(controllingPlayer1);
                    currentGamePadPlayer2State = GamePad.GetState(controllingPlayer2);
                    previousKeyboardState = currentKeyboardState;
                    previousGamePadPlayer2State = currentGamePadPlayer2State;

                    victorystarsplayer1Texture = victorystars0Texture;
                    victorystarsplayer2Texture = victorystars0Texture;
                    round = 1;
                    victorystarcountplayer1 = 0;
                    victorystarcountplayer2 = 0;
                    TwoPlayerMode = 1;
                }
            }
            else
            {
                if (victorystarcountplayer2 == 2)
                {
                    TitleTexture = Player2WinScreenTexture;
                    if ((currentGamePadPlayer2State.Buttons.Start == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.Start == ButtonState.Released)
                    || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released))
                    {
                        currentGamePadState = GamePad.GetState(controllingPlayer1);
                        currentGamePadPlayer2State = GamePad.GetState(controllingPlayer2);
                        previousKeyboardState = currentKeyboardState;
                        previousGamePadPlayer2State = currentGamePadPlayer2State;

                        victorystarsplayer1Texture = victorystars0Texture;
                        victorystarsplayer2Texture = victorystars0Texture;
                        round = 1;
                        victorystarcountplayer1 = 0;
                        victorystarcountplayer2 = 0;
                        TwoPlayerMode = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the list backwards so RemoveAt never shifts an unvisited element into an index
        /// still to be visited; each effect is updated once per Update and dropped once Active is
        /// false.
        /// </summary>
        private void UpdateExplosions(GameTime gameTime)
        {

            for (int i = explosions.Count - 1; i >= 0; i--)
            {
                explosions[i].Update(gameTime);
                if (explosions[i].Active == false)
                {
                    explosions.RemoveAt(i);

                }

            }

        }

        /// <summary>
        /// Pause overlay input. Resuming restarts the shootout, draw, kill and taunt timers from
        /// now, so a wait or kill tick gets its full interval again instead of firing at once for
        /// the time spent paused. X opens the how-to page, Enter or B closes it, and Escape or Back
        /// quits to the title menu.
        /// </summary>
        private void UpdatePausemenu(GameTime gameTime)
        {
            // The two-player branch accepts either pad; TwoPlayerMode is 2 whenever a two-player
            // duel can be paused.
            if (TwoPlayerMode == 2)
            {
                if (HowToScreen == 0)
                {
                    if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                        || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                        || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                        || (currentGamePadPlayer2State.Buttons.Start == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.Start == ButtonState.Released)
                        || (currentGamePadPlayer2State.Buttons.A == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.A == ButtonState.Released))
                    {
                        previousShootoutwaitTime = gameTime.TotalGameTime;
                        previousEnemyDrawTime = gameTime.TotalGameTime;
                        previousKillTime = gameTime.TotalGameTime;
                        previousTauntTime = gameTime.TotalGameTime;
                        Paused = 0;
                    }
                    if ((currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                        || (currentGamePadPlayer2State.Buttons.X == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.X == ButtonState.Released))
                    {
                        HowToScreen = 1;
                        PausemenuscreenTexture = HowtomenuTexture;
                    }
                    if ((currentKeyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape))
                        || (currentGamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
                        || (currentGamePadPlayer2State.Buttons.Back == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.Back == ButtonState.Released))
                    {
                        // Quitting from two-player returns to the title menu; the single-player
                        // quit below also clears the story and arcade flags.
                        TwoPlayerMode = 0;
                        Paused = 0;
                        Gamemode = 0;
                        TitleTexture = TitlemenuTexture;
                    }
                }
                else
                {
                    if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                        || (currentGamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                        || (currentGamePadPlayer2State.Buttons.B == ButtonState.Pressed && previousGamePadPlayer2State.Buttons.B == ButtonState.Released))
                    {
                        HowToScreen = 0;
                        PausemenuscreenTexture = PausemenuTexture;
                    }
                }
            }
            else
            {
                if (HowToScreen == 0)
                {
                    if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                        || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                        || (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                    {
                        previousShootoutwaitTime = gameTime.TotalGameTime;
                        previousEnemyDrawTime = gameTime.TotalGameTime;
                        previousKillTime = gameTime.TotalGameTime;
                        previousTauntTime = gameTime.TotalGameTime;
                        Paused = 0;
                    }
                    if (currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                    {
                        HowToScreen = 1;
                        PausemenuscreenTexture = HowtomenuTexture;
                    }
                    if ((currentKeyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape))
                        || (currentGamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released))
                    {
                        TwoPlayerMode = 0;
                        Storymode = 0;
                        Arcademode = 0;
                        Paused = 0;
                        Gamemode = 0;
                        TitleTexture = TitlemenuTexture;
                    }
                }
                else
                {
                    if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                        || (currentGamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released))
                    {
                        HowToScreen = 0;
                        PausemenuscreenTexture = PausemenuTexture;
                    }
                }
            }
        }

        /// <summary>
        /// Purchase screen shown in trial mode instead of opponent 4. Once trial mode ends it
        /// returns to the versus screen, which chooses the opponent again since DecideEnemy is
        /// still 0; X or Enter runs the same purchase flow as the title menu, and Escape, Back or B
        /// returns to the menu.
        /// </summary>
        private void UpdateShopmenu(GameTime gameTime)
        {
            if (Guide.IsTrialMode == false)
            {
                Gamemode = 4;
            }

            if ((currentKeyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
                || (currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released))
            {
                SignedInGamer trial = Gamer.SignedInGamers[controllingPlayer1];
                if (trial != null && trial.IsSignedInToLive)
                {
                    if (trial.Privileges.AllowPurchaseContent)
                    {
                        Guide.ShowMarketplace(controllingPlayer1);
                    }
                    else
                    {
                        TitleTexture = YounopemenuTexture;
                    }
                }
                else
                {
                    Guide.ShowSignIn(1, true);
                }
            }

            if ((currentKeyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape))
                || (currentGamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
                || (currentGamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released))
            {
                // GameBegin is unchanged, so the menu returns on the entry that started the run.
                TwoPlayerMode = 0;
                Paused = 0;
                Gamemode = 0;
                TitleTexture = TitlemenuTexture;
            }
        }

        /// <summary>
        /// Plays the given song and turns on looping; if Play throws, the catch skips the looping
        /// line and the game continues without music.
        /// </summary>
        private void PlayMusic(Song song)
        {
            // Due to the way the MediaPlayer plays music,
            // we have to catch the exception. Music will play when the game is not tethered
            try
            {
                MediaPlayer.Play(song);

                // Loop the currently playing song
                MediaPlayer.IsRepeating = true;
            }
            catch { }
        }
        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The clear colour only shows where no full-screen image covers the frame.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // Begin with no arguments draws in call order, so each later call covers earlier ones;
            // the pause overlay is issued last.
            spriteBatch.Begin();


            if (Gamemode == 0)
            {

                spriteBatch.Draw(TitleTexture, Vector2.Zero, Color.White);
                // The menu highlight and, in trial mode, the buy button appear only once the menu
                // is open.
                if (GameBegin > 1)
                {
                    spriteBatch.Draw(TitlemenuButtonTexture, new Vector2(300, 350), Color.White);
                    if (Guide.IsTrialMode == true) spriteBatch.Draw(XBuyButtonTexture, new Vector2(680, 470), Color.White);
                }

            }
            if (Gamemode == 1)
            {
                spriteBatch.Draw(TitleTexture, Vector2.Zero, Color.White);

            }

            // Versus, outro and credits, and the two-player join and round screens are
            // TitleTexture alone.
            if (Gamemode == 4 || Gamemode == 6 || (Gamemode == 7 && TwoPlayerMode > -1 && TwoPlayerMode < 2))
            {
                spriteBatch.Draw(TitleTexture, Vector2.Zero, Color.White);

            }

            // Duel scene in layer order: background, fighters, effects, frame, text boxes,
            // banners, then HUD. Two-player stages 2 and 3 both draw it, so the match result in
            // stage 3 is drawn over a duel frame.
            if (Gamemode == 5 || (Gamemode == 7 && TwoPlayerMode > 1))
            {
                spriteBatch.Draw(CityTexture, Vector2.Zero, Color.White);

                spriteBatch.Draw(player1Texture, new Vector2(Player1X, Player1Y), Color.White);

                spriteBatch.Draw(player2Texture, new Vector2(Player2X, Player2Y), Color.White);
                // draw the explosion
                for (int i = 0; i < explosions.Count; i++)
                {
                    explosions[i].Draw(spriteBatch);
                }
                spriteBatch.Draw(FrameTexture, Vector2.Zero, Color.White);

                // Textanzeige returns to 0 when the shootout starts, so both boxes vanish at that
                // point.
                if (Textanzeige > 0)
                {
                    spriteBatch.Draw(TextboxobenTexture, Vector2.Zero, Color.White);
                    spriteBatch.DrawString(font, taunt,
                    new Vector2(310, 135), Color.White);
                }
                if (Textanzeige > 1)
                {
                    spriteBatch.Draw(TextboxuntenTexture, Vector2.Zero, Color.White);
                    spriteBatch.DrawString(font, answer,
                    new Vector2(310, 538), Color.White);
                }
                if (Textanzeige == 3)
                    spriteBatch.Draw(GetreadyButtonTexture, new Vector2(500, 300), Color.White);
                if (Duelshootout == 1)
                {
                    spriteBatch.Draw(WaitButtonTexture, new Vector2(490, 200), Color.White);
                }
                if (Duelshootout == 2)
                {
                    spriteBatch.Draw(ShootButtonTexture, new Vector2(520, 200), Color.White);
                }

                // Two-player result banners name the player; single-player uses the win, lose,
                // draw and too-early banners.
                if (Duelshootout == 4 && TwoPlayerMode > 1)
                {
                    if (DuelWinner == 0)
                        spriteBatch.Draw(Player1WinButtonTexture, new Vector2(430, 200), Color.White);
                    if (DuelWinner == 1)
                        spriteBatch.Draw(Player2WinButtonTexture, new Vector2(430, 200), Color.White);
                    if (DuelWinner == 2)
                        spriteBatch.Draw(Player1TooearlyButtonTexture, new Vector2(480, 200), Color.White);
                    if (DuelWinner == 3)
                        spriteBatch.Draw(Player2TooearlyButtonTexture, new Vector2(480, 200), Color.White);
                }
                else
                {
                    if (Duelshootout == 4)
                    {
                        // Opponent 8 sets weapon 4, whose win shows the draw banner even though
                        // DuelWinner 0 still counts as a win for progress.
                        if (DuelWinner == 0 && HeroWeapon == 4)
                        {
                            spriteBatch.Draw(DrawButtonTexture, new Vector2(490, 200), Color.White);
                        }
                        else
                        { if (DuelWinner == 0) spriteBatch.Draw(WinButtonTexture, new Vector2(490, 200), Color.White); }
                        if (DuelWinner == 1) spriteBatch.Draw(LoseButtonTexture, new Vector2(510, 200), Color.White);
                        if (DuelWinner == 2) spriteBatch.Draw(TooearlyButtonTexture, new Vector2(480, 200), Color.White);
                    }
                }

                // Single-player HUD shows the level as WonDuels + 1 and both frame counters;
                // two-player shows the star images instead.
                if (TwoPlayerMode == 0)
                {
                    spriteBatch.DrawString(font, " Level " + (WonDuels + 1),
                          new Vector2(550, 70), Color.White);
                    spriteBatch.DrawString(font, "  Your Time: " + YourTimeCounter,
                          new Vector2(200, 70), Color.White);
                    spriteBatch.DrawString(font, " Enemy Time: " + EnemyTimeCounter,
                          new Vector2(800, 70), Color.White);
                }
                else
                {
                    spriteBatch.Draw(victorystarsplayer1Texture, new Vector2(250, 0), Color.White);
                    spriteBatch.Draw(victorystarsplayer2Texture, new Vector2(800, 0), Color.White);
                }
            }

            // The two-player match result and the purchase screen are drawn over anything drawn
            // above them.
            if ((Gamemode == 7 && TwoPlayerMode == 3) || Gamemode == 8)
            {
                spriteBatch.Draw(TitleTexture, Vector2.Zero, Color.White);
            }
            // Drawn last so the pause or how-to page covers every screen.
            if (Paused == 1)
            {
                spriteBatch.Draw(PausemenuscreenTexture, Vector2.Zero, Color.White);
            }

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
