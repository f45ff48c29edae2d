/*
 * Runs a stack of game screens as one drawable component and owns the sprite batch, font, blank
 * texture and audio objects they share. Update walks the screens from top to bottom on a per-frame
 * copy. While the game window is active, it gives input only to the topmost screen that is
 * transitioning on or active, and it reports every screen below the first such non-popup screen as
 * covered. Draw paints from bottom to top and skips hidden screens. A screen's content is loaded
 * by LoadContent if the screen was added before initialization, or by AddScreen afterwards;
 * RemoveScreen unloads it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Diagnostics;
using System;

namespace Madrigal
{
    public class ScreenManager : DrawableGameComponent
    {
        #region [ Properties ]
        public AudioEngine AudioEngine { get { return this.audioEngine; } }
        public WaveBank WaveBank { get { return this.waveBank; } }
        public SoundBank SoundBank { get { return this.soundBank; } }
        public SpriteBatch SpriteBatch { get { return this.spriteBatch; } }
        public SpriteFont Font { get { return this.font; } }

        public bool TraceEnabled
        {
            get { return this.traceEnabled; }
            set { this.traceEnabled = value; }
        }


        #endregion

        #region [ Fields ]
        /// <summary>
        /// Kept in the order screens were added; the last element is the topmost screen.
        /// </summary>
        private List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Rebuilt every frame from screens, so screens added or removed during Update do not
        /// disturb the walk.
        /// </summary>
        private List<GameScreen> screensToUpdate = new List<GameScreen>();

        private InputState input = new InputState();
        private SpriteBatch spriteBatch;
        private SpriteFont font;
        private Texture2D blankTexture;
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;
        private Song currentBGM;

        /// <summary>
        /// Set after base.Initialize, which loads content; from then on AddScreen and RemoveScreen
        /// load and unload each screen's content themselves.
        /// </summary>
        private bool isInitialized;

        private bool traceEnabled;
        #endregion

        #region [ Constructor ]
        public ScreenManager(Game game)
            : base(game)
        { }
        #endregion

        #region [ Initialization ]
        public override void Initialize()
        {
            base.Initialize();

            this.isInitialized = true;
        }

        protected override void LoadContent()
        {
            ContentManager content = Game.Content;

            this.spriteBatch = new SpriteBatch(GraphicsDevice);

            // The XACT objects open files by path rather than through the ContentManager, and both
            // banks need the engine to exist first.
            this.audioEngine = new AudioEngine("Content\\Sound\\flyffsounds.xgs");
            this.waveBank = new WaveBank(this.audioEngine, "Content\\Sound\\Wave Bank.xwb");
            this.soundBank = new SoundBank(this.audioEngine, "Content\\Sound\\Sound Bank.xsb");
            this.currentBGM = content.Load<Song>(@"Music\BgmDu1Mystery");

            this.blankTexture = content.Load<Texture2D>(@"Textures\UI\blank");
            this.font = content.Load<SpriteFont>(@"Fonts\menufont");

            // Screens added before initialization had their content deferred until now.
            foreach (GameScreen screen in this.screens)
            {
                screen.LoadContent();
            }
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in this.screens)
            {
                screen.UnloadContent();
            }
        }
        #endregion

        #region [ Update & Draw ]
        public override void Update(GameTime gameTime)
        {
            // Input is read once per frame, before any screen sees it.
            this.input.Update();

            this.screensToUpdate.Clear();

            foreach (GameScreen screen in this.screens)
                this.screensToUpdate.Add(screen);

            // While the game window is inactive, this starts true, so no screen gets input that
            // frame.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // With [Background, Menu, popup] all active, the popup updates first and takes input.
            // Menu then gets focus true and covered false, and since it is not a popup, Background
            // gets covered true.
            while (this.screensToUpdate.Count > 0)
            {
                GameScreen screen = this.screensToUpdate[this.screensToUpdate.Count - 1];

                this.screensToUpdate.RemoveAt(this.screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // Only the first eligible screen from the top handles input; every screen
                    // after it sees otherScreenHasFocus as true.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(this.input);

                        otherScreenHasFocus = true;
                    }

                    // A popup leaves the screens below it uncovered, so they keep drawing and
                    // updating as visible.
                    if (!screen.IsPopup) coveredByOtherScreen = true;
                }
            }

            if (this.traceEnabled) this.TraceScreens();
        }

        private void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            // Names are listed bottom to top, in list order.
            foreach (GameScreen screen in this.screens)
                screenNames.Add(screen.GetType().Name);

            Trace.WriteLine(string.Join(", ", screenNames.ToArray()));
        }

        public override void Draw(GameTime gameTime)
        {
            // Later screens draw over earlier ones, so the topmost screen ends up in front.
            foreach (GameScreen screen in this.screens)
            {
                if (screen.ScreenState == ScreenState.Hidden) continue;

                screen.Draw(gameTime);
            }
        }
        #endregion

        #region [ Public Methods ]
        /// <summary>
        /// Sets the owner and player before LoadContent so the screen's content loading can use
        /// ScreenManager; the new screen goes on top.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer = null)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (this.isInitialized)
            {
                screen.LoadContent();
            }

            this.screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (this.isInitialized)
            {
                screen.UnloadContent();
            }

            this.screens.Remove(screen);
            // Also dropping the screen from the per-frame copy means a screen removed during
            // Update is not updated later in that frame.
            this.screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            // Returns a copy, so changes to the array do not touch the stack.
            return this.screens.ToArray();
        }

        /// <summary>
        /// alpha is cast to byte, so values outside 0 to 255 wrap; 300 becomes 44.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            // Opens and closes its own batch, so it must not be called between another Begin and
            // End on the same SpriteBatch, which would throw.
            this.spriteBatch.Begin();

            this.spriteBatch.Draw(this.blankTexture,
                 new Rectangle(0, 0, viewport.Width, viewport.Height),
                 new Color((byte)0, (byte)0, (byte)0, (byte)alpha));

            this.spriteBatch.End();
        }
        #endregion
    }

    /// <summary>
    /// Carries the player who triggered a menu event to handlers such as MenuScreen's event-style
    /// OnCancel.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return this.playerIndex; }
        }

        PlayerIndex playerIndex;
    }
}
