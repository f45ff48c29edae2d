using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TomShane.Neoforce.Controls;

namespace Madrigal
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class OpenNeuz : Microsoft.Xna.Framework.Game
    {
        private GraphicsDeviceManager graphicsManager;

        #region GuiManager and ScreenManager
        Manager NeoForceManager;
        ScreenManager screenManager;
        #endregion

        SpriteBatch sprite;

        ConnectionSteps conStep = ConnectionSteps.WorldEntry;

        public OpenNeuz()
        {
            graphicsManager = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;            
            // With a variable time step and no vertical sync, XNA calls Update and Draw as often
            // as it can instead of at a fixed rate.
            IsFixedTimeStep = false;

            graphicsManager.PreferredBackBufferWidth = 1024;
            graphicsManager.PreferredBackBufferHeight = 768;
            graphicsManager.SynchronizeWithVerticalRetrace = false;

            #region Initialize GuiManager and ScreenManager
            // The GUI manager is created here but never added to Components, so Update and Draw
            // must drive it by hand.
            NeoForceManager = new Manager(this, graphicsManager, "Default");
            screenManager = new ScreenManager(this);
            #endregion

            NeoForceManager.SkinDirectory = "Content\\Textures\\Skins\\";

            Components.Add(screenManager);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Base runs first so the added components, including the screen manager, are
            // initialized before any screens are added below.
            base.Initialize();

            sprite = new SpriteBatch(GraphicsDevice);
            #region Initialize GuiManager and Create GuiManager Screen
            NeoForceManager.Initialize();
            // The GUI render target takes the preferred back buffer size, 1024 by 768, so changing
            // those values in the constructor resizes it as well.
            NeoForceManager.RenderTarget = new RenderTarget2D(GraphicsDevice, graphicsManager.PreferredBackBufferWidth, graphicsManager.PreferredBackBufferHeight);
            NeoForceManager.TargetFrames = 60;
            screenManager.AddScreen(new BackgroundScreen("Textures\\UI\\screen1"));
            screenManager.AddScreen(new WndMessageBox(NeoForceManager, "Hello, this is a test!!!", MessageBoxButtons.OK));
            screenManager.AddScreen(new LoginScreen(screenManager, NeoForceManager));
            #endregion
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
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
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            base.Update(gameTime);

            #region Update GuiManager
            // Runs after base.Update, so the screen manager updates before the GUI manager each
            // frame.
            NeoForceManager.Update(gameTime);
            #endregion
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            #region Draw GuiManager
            // The clear and base.Draw, which draws the screen manager, sit between the GUI
            // manager's BeginDraw and EndDraw. Keep them inside that pair.
            NeoForceManager.BeginDraw(gameTime);
            #endregion

            GraphicsDevice.Clear(Color.CornflowerBlue);

            base.Draw(gameTime);

            #region End Drawing GuiManager
            NeoForceManager.EndDraw();
            #endregion
        }
    }

    enum ConnectionSteps
    {
        WorldEntry,
    }
}
