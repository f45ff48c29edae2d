/*
 * Loads one texture through the game's content manager and, each frame, stretches it across the
 * whole viewport, tinted by the screen's transition so that it fades in from black and out to
 * black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal
{
    /// <summary>
    /// Draws one texture over the whole viewport beneath the other screens. It is never covered,
    /// so it stays drawn whatever lies above it.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        private string textureName;
        private Texture2D backgroundTexture;

        public BackgroundScreen(string textureName)
        {
            this.textureName = textureName;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            this.backgroundTexture = this.ScreenManager.Game.Content.Load<Texture2D>(this.textureName);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the base update running the transition
            // on, so this screen never goes Hidden unless it is exiting.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
            Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
            byte fade = TransitionAlpha;

            spriteBatch.Begin();
            // All three channels take TransitionAlpha and alpha stays full, so the texture darkens
            // rather than turning see-through: at TransitionPosition 0.5 each channel is 127.
            spriteBatch.Draw(this.backgroundTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                             new Color(fade, fade, fade));
            spriteBatch.End();
        }
    }
}
