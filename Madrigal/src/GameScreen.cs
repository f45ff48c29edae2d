using System;
using Microsoft.Xna.Framework;

namespace Madrigal
{
    /// <summary>
    /// Where a screen stands in its transition on or off.
    /// </summary>
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    /// <summary>
    /// One layer of the ScreenManager's stack. A screen moves its transition on while it is
    /// uncovered, and off while it is covered or exiting.
    /// </summary>
    public abstract class GameScreen
    {
        #region [ Properties ]
        public ScreenManager ScreenManager { get; internal set; }
        public PlayerIndex? ControllingPlayer { get; internal set; }

        /// <summary>
        /// A popup leaves the screens beneath it uncovered.
        /// </summary>
        public bool IsPopup { get; protected set; }
        public bool IsExiting { get; protected internal set; }
        public ScreenState ScreenState { get; protected set; }

        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// 0 when fully on, 1 when fully off.
        /// </summary>
        public float TransitionPosition { get; protected set; }

        /// <summary>
        /// 255 when fully on, 0 when fully off.
        /// </summary>
        public byte TransitionAlpha
        {
            get { return (byte)(255 - this.TransitionPosition * 255); }
        }

        public bool IsActive
        {
            get
            {
                return !this.otherScreenHasFocus &&
                       (this.ScreenState == ScreenState.TransitionOn || this.ScreenState == ScreenState.Active);
            }
        }
        #endregion

        #region [ Fields ]
        private bool otherScreenHasFocus;
        #endregion

        #region [ Constructor ]
        protected GameScreen()
        {
            this.ScreenState = ScreenState.TransitionOn;
            this.TransitionPosition = 1;
        }
        #endregion

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (this.IsExiting)
            {
                this.ScreenState = ScreenState.TransitionOff;

                if (!this.UpdateTransition(gameTime, this.TransitionOffTime, 1))
                    this.ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                this.ScreenState = this.UpdateTransition(gameTime, this.TransitionOffTime, 1)
                    ? ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                this.ScreenState = this.UpdateTransition(gameTime, this.TransitionOnTime, -1)
                    ? ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        /// <summary>
        /// Moves TransitionPosition towards 0 (direction -1) or 1 (direction 1), and returns false
        /// once it gets there.
        /// </summary>
        private bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta = time == TimeSpan.Zero ? 1 :
                (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            this.TransitionPosition += delta * direction;

            if ((direction < 0 && this.TransitionPosition <= 0) ||
                (direction > 0 && this.TransitionPosition >= 1))
            {
                this.TransitionPosition = MathHelper.Clamp(this.TransitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Runs the transition off and then removes the screen; with no TransitionOffTime it goes
        /// at once.
        /// </summary>
        public void ExitScreen()
        {
            if (this.TransitionOffTime == TimeSpan.Zero)
                this.ScreenManager.RemoveScreen(this);
            else
                this.IsExiting = true;
        }
    }
}
