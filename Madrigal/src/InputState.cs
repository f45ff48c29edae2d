/*
 * Keeps two snapshots per player so menu queries can tell a fresh press from a held one. Update
 * moves the current states into the last states and reads new ones, and each menu query compares
 * the two through IsNewPress. Update must run once per frame before the queries; without it, the
 * same press keeps reading as new.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Madrigal
{
    /// <summary>
    /// The keyboard and gamepad states of this frame and the last, one slot per player. The
    /// keyboard serves every player.
    /// </summary>
    public class InputState
    {
        /// <summary>
        /// The loops cast each index to PlayerIndex, so this count matches PlayerIndex's four
        /// values, One to Four.
        /// </summary>
        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public readonly KeyboardState[] LastKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];

        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // Copying before reading makes a press new for exactly one Update. The first
                // Update compares against default states, which have nothing down, so a key
                // already held at start counts as new.
                this.LastKeyboardStates[i] = this.CurrentKeyboardStates[i];
                this.LastGamePadStates[i] = this.CurrentGamePadStates[i];

                // Every slot gets the same keyboard state, so a keyboard press counts for
                // whichever player is asked about.
                this.CurrentKeyboardStates[i] = Keyboard.GetState();
                this.CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return this.IsNewPress(Keys.Up, Buttons.DPadUp, controllingPlayer, out playerIndex);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return this.IsNewPress(Keys.Down, Buttons.DPadDown, controllingPlayer, out playerIndex);
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Enter or A is tried first, and Space or Start only if that fails; playerIndex then
            // comes from the second check.
            return this.IsNewPress(Keys.Enter, Buttons.A, controllingPlayer, out playerIndex) ||
                   this.IsNewPress(Keys.Space, Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return this.IsNewPress(Keys.Escape, Buttons.B, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// True when the key or the button went down this frame, for the controlling player, or for
        /// any player when there is none; playerIndex tells which.
        /// </summary>
        private bool IsNewPress(Keys key, Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                playerIndex = (PlayerIndex)i;

                // A controlling player limits the scan to its own slot. With null, all four are
                // scanned in order and the first press wins, so a keyboard press with null reports
                // PlayerIndex.One.
                if (controllingPlayer.HasValue && controllingPlayer.Value != playerIndex) continue;

                if ((this.CurrentKeyboardStates[i].IsKeyDown(key) && this.LastKeyboardStates[i].IsKeyUp(key)) ||
                    (this.CurrentGamePadStates[i].IsButtonDown(button) && this.LastGamePadStates[i].IsButtonUp(button)))
                    return true;
            }

            // The out parameter must be assigned even when nothing is pressed, so it falls back to
            // the controlling player or One.
            playerIndex = controllingPlayer ?? PlayerIndex.One;
            return false;
        }
    }
}
