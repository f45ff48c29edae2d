/*
 * Shows a message as a popup screen. The constructor builds a fixed-size GUI window with a
 * read-only multiline text box holding the message, creates the buttons that the MessageBoxButtons
 * value asks for, sets them in one row and adds the window to the GUI manager. All buttons share
 * one click handler, which removes the window from the GUI manager and this screen from its
 * ScreenManager. The screen must therefore be added with AddScreen before any click.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TomShane.Neoforce.Controls;

namespace Madrigal {
    class WndMessageBox : GameScreen {
        #region [ Fields ]
        private Manager manager;
        private Window messageBox;
        private TextBox tbMessage;
        private Button 
            btnAbort,
            btnRetry,
            btnIgnore,
            btnOK,
            btnCancel,
            btnYes,
            btnNo;
        #endregion

        public WndMessageBox(Manager manager, string message, MessageBoxButtons buttonType) {
            this.manager = manager;
            // As a popup, it leaves the screens below it uncovered in ScreenManager.Update.
            this.IsPopup = true;

            this.messageBox = new Window(this.manager);
            this.messageBox.Init();
            this.messageBox.Resizable = false;
            
            // The size is fixed at 256 by 256 whatever the message length, and the user cannot
            // resize it.
            this.messageBox.Width = 256;
            this.messageBox.Height = 256;

            this.tbMessage = new TextBox(this.manager);
            this.tbMessage.Init();
            this.tbMessage.Mode = TextBoxMode.Multiline;
            this.tbMessage.ReadOnly = true;
            // The text box starts 10 pixels in and 5 down inside the client area; it is 10 pixels
            // narrower than the window and 96 high.
            this.tbMessage.SetPosition(this.messageBox.ClientArea.Left + 10, this.messageBox.ClientArea.Top + 5);
            this.tbMessage.SetSize(this.messageBox.Width - 10, 96);
            this.tbMessage.Text = message;
            this.tbMessage.Parent = this.messageBox;

            // Counts the buttons placed so far, which gives each new button its horizontal slot.
            List<Button> items = new List<Button>();
            // The switch only creates buttons; the loop below sets them up, so a button added to a
            // case needs no further code.
            switch (buttonType) {
                case MessageBoxButtons.ARI:
                    break;
                case MessageBoxButtons.OK:
                    this.btnOK = new Button(this.manager);
                    break;
                case MessageBoxButtons.Cancel:
                    this.btnCancel = new Button(this.manager);
                    break;
                case MessageBoxButtons.OC:
                    this.btnOK = new Button(this.manager);
                    this.btnCancel = new Button(this.manager);
                    break;
                case MessageBoxButtons.RC:
                    this.btnRetry = new Button(this.manager);
                    this.btnCancel = new Button(this.manager);
                    break;
                case MessageBoxButtons.YN:
                    this.btnYes = new Button(this.manager);
                    this.btnNo = new Button(this.manager);
                    break;
                case MessageBoxButtons.YNC:
                    this.btnYes = new Button(this.manager);
                    this.btnNo = new Button(this.manager);
                    this.btnCancel = new Button(this.manager);
                    break;
            }

            // The created buttons stand in one row below the text, in this order.
            Button[] buttons = { this.btnAbort, this.btnRetry, this.btnIgnore, this.btnOK, this.btnYes, this.btnNo, this.btnCancel };
            // Matches the buttons array by index.
            string[] captions = { "Abort", "Retry", "Ignore", "OK", "Yes", "No", "Cancel" };
            for (int i = 0; i < buttons.Length; i++) {
                // Buttons the chosen value did not create stay null and are skipped.
                if (buttons[i] == null) continue;
                buttons[i].Init();
                buttons[i].Text = captions[i];
                buttons[i].Parent = this.messageBox;
                // Each button sits one width plus 8 pixels right of the last, 10 pixels below the
                // text box. For YNC with width W, Yes is at the text's left edge, No at +W+8 and
                // Cancel at +2W+16.
                buttons[i].SetPosition(this.tbMessage.Left + items.Count * (buttons[i].Width + 8), this.tbMessage.Top + this.tbMessage.Height + 10);
                buttons[i].Click += new TomShane.Neoforce.Controls.EventHandler(this.button_Click);
                items.Add(buttons[i]);
            }

            // Adding the window makes the GUI manager show it.
            this.manager.Add(this.messageBox);
        }

        /// <summary>
        /// Any button closes the box: its window leaves the GUI manager and this screen its screen manager.
        /// </summary>
        void button_Click(object sender, EventArgs e) {
            this.manager.Remove(this.messageBox);
            // ScreenManager was set by AddScreen; RemoveScreen also unloads this screen's content
            // once the manager is initialized.
            this.ScreenManager.RemoveScreen(this);
        }
    }

    /// <summary>
    /// Picks the set of buttons WndMessageBox creates; the constructor's switch maps each value to
    /// its buttons.
    /// </summary>
    enum MessageBoxButtons {
        ARI,
        OK,
        Cancel,
        OC,
        RC,
        YN,
        YNC,
    }
}
