/*
 * Serves as a base for menu screens that keep a vertical list of entries and the index of the
 * selected one. HandleInput moves that index on menu up or down, wrapping at both ends, and sends
 * a select to OnSelectEntry and a cancel to OnCancel, which exits the screen unless a subclass
 * overrides it. Update and Draw walk the entries in list order and mark one as selected only while
 * IsActive holds. Draw stacks the entries from a fixed start point and slides them and the centred
 * title with the screen transition. Subclasses fill MenuEntries.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal
{
    abstract class MenuScreen : GameScreen
    {
        string menuTitle;
        /// <summary>
        /// Exposes the same list that input, Update and Draw use, so an entry a subclass adds here
        /// is drawn and can be selected at once.
        /// </summary>
        protected IList<MenuEntry> MenuEntries { get { return this.menuEntries; } }

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry = 0;

        #region [ Constructor ]
        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        #endregion

        public override void HandleInput(InputState input)
        {
            if (input.IsMenuUp(ControllingPlayer))
            {
                // Wraps to the last entry: with three entries, going up from 0 gives -1, then 2.
                this.selectedEntry--;

                if (this.selectedEntry < 0)
                    this.selectedEntry = this.menuEntries.Count - 1;
            }

            if (input.IsMenuDown(ControllingPlayer))
            {
                // Wraps to the first entry: with three entries, going down from 2 gives 3, then 0.
                this.selectedEntry++;

                if (this.selectedEntry >= this.menuEntries.Count)
                    this.selectedEntry = 0;
            }
            
            PlayerIndex playerIndex;

            // Select is checked first, so a frame that reports both select and cancel only
            // selects; playerIndex comes from whichever check succeeded and is passed on.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(this.selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }


        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Hands the choice to the entry at the current selection, which does its own handling
            // for that player.
            this.menuEntries[this.selectedEntry].OnSelectEntry(playerIndex);
        }


        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        
        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < this.menuEntries.Count; i++)
            {
                // While IsActive is false, no entry is passed as selected.
                bool isSelected = this.IsActive && (i == this.selectedEntry);

                this.menuEntries[i].Update(this, isSelected, gameTime);
            }
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
            SpriteFont font = this.ScreenManager.Font;

            Vector2 position = new Vector2(100, 150);

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Entries slide in from the left and out to the right: with TransitionPosition 0.5 the
            // offset is 0.25, so x is 36 while transitioning on and 228 otherwise.
            if (this.ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            spriteBatch.Begin();

            // Draw each menu entry in turn.
            for (int i = 0; i < this.menuEntries.Count; i++)
            {
                MenuEntry menuEntry = this.menuEntries[i];

                bool isSelected = this.IsActive && (i == this.selectedEntry);

                menuEntry.Draw(this, position, isSelected, gameTime);

                // Each entry starts below the previous one by that entry's own height, so entries
                // of different heights stack without gaps.
                position.Y += menuEntry.GetHeight(this);
            }

            // Draw the menu title.
            Vector2 titlePosition = new Vector2(426, 80);
            
            // Half the measured text size as origin centres the title on (426, 80); the 1.25 scale
            // is applied around that centre.
            Vector2 titleOrigin = font.MeasureString(this.menuTitle) / 2;
            
            Color titleColor = new Color((byte)192, (byte)192, (byte)192, TransitionAlpha);
            
            float titleScale = 1.25f;


            // The title rises by up to 100 pixels; offset 0.25 puts it at y 55.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, this.menuTitle, titlePosition, titleColor, 0,
                                         titleOrigin, titleScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }
    }
}
