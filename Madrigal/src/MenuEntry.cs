/*
 * Raises Selected when its menu selects it, eases selectionFade toward 1 or 0 in each Update, and
 * draws its text dimmed by the screen's transition. The text pulses in scale by up to 10 percent,
 * as far as that fade allows: pulsate runs from 0 to 2, times 0.05, times the fade.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal
{
    /// <summary>
    /// One line of a MenuScreen. The selected entry is drawn yellow and pulses.
    /// </summary>
    class MenuEntry
    {
        private string text;
        private float selectionFade;

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public MenuEntry(string text)
        {
            this.text = text;
        }

        public virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no handler attached this is null, and selecting the entry does nothing.
            if (this.Selected != null)
                this.Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        /// <summary>
        /// Fades the selection in over a quarter of a second, and out again.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // At 60 frames a second each step is about 0.067, so a full fade takes 15 frames.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            this.selectionFade = isSelected ? Math.Min(this.selectionFade + fadeSpeed, 1)
                                            : Math.Max(this.selectionFade - fadeSpeed, 0);
        }

        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            Color color = isSelected ? Color.Yellow : Color.White;
            // Multiplying the colour scales alpha as well, so the text fades with the screen: a
            // TransitionAlpha of 127 gives about half strength.
            color *= screen.TransitionAlpha / 255f;

            double time = gameTime.TotalGameTime.TotalSeconds;
            float pulsate = (float)Math.Sin(time * 6) + 1;
            float scale = 1 + pulsate * 0.05f * this.selectionFade;

            SpriteFont font = screen.ScreenManager.Font;
            // An origin at half the line height centres the text vertically on position, so
            // scaling grows it about that line.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            screen.ScreenManager.SpriteBatch.DrawString(font, this.text, position, color, 0,
                                                        origin, scale, SpriteEffects.None, 0);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            // This ignores the pulsing scale, so the spacing between entries stays fixed.
            return screen.ScreenManager.Font.LineSpacing;
        }
    }
}
