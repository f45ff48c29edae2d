// Stand-in for the TomShane.Neoforce.Controls GUI library, written from this game's calls; the GUI work is handed on to Myra.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Myra;
using Myra.Graphics2D.UI;

namespace TomShane.Neoforce.Controls
{
    /// <summary>
    /// Holds the GUI windows on a Myra desktop. Update runs the GUI's input and draws the GUI on
    /// its own layer; EndDraw puts RenderTarget, then that layer, on the back buffer.
    /// </summary>
    public class Manager
    {
        private readonly Game game;
        private readonly string skin;
        private RenderTarget2D guiLayer;
        private SpriteBatch spriteBatch;

        internal Desktop Desktop { get; private set; }

        public string SkinDirectory { get; set; }
        public RenderTarget2D RenderTarget { get; set; }
        public int TargetFrames { get; set; }

        internal GraphicsDevice GraphicsDevice { get { return game.GraphicsDevice; } }

        public Manager(Game game, GraphicsDeviceManager graphics, string skin)
        {
            this.game = game;
            this.skin = skin;
        }

        public void Initialize()
        {
            MyraEnvironment.Game = game;
            Desktop = new Desktop();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            guiLayer = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight);
        }

        public void Update(GameTime gameTime)
        {
            GraphicsDevice.SetRenderTarget(guiLayer);
            GraphicsDevice.Clear(Color.Transparent);
            Desktop.Render();
            GraphicsDevice.SetRenderTarget(null);
        }

        public void BeginDraw(GameTime gameTime)
        {
            if (RenderTarget != null) GraphicsDevice.SetRenderTarget(RenderTarget);
        }

        public void EndDraw()
        {
            if (RenderTarget != null)
            {
                GraphicsDevice.SetRenderTarget(null);
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
                spriteBatch.Draw(RenderTarget, Vector2.Zero, Color.White);
                spriteBatch.End();
            }

            spriteBatch.Begin();
            spriteBatch.Draw(guiLayer, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

        public void Add(Window window)
        {
            ((Myra.Graphics2D.UI.Window)window.Widget).Show(Desktop, new Point(window.Left, window.Top));
        }

        public void Remove(Window window)
        {
            Desktop.Widgets.Remove(window.Widget);
        }
    }
}
