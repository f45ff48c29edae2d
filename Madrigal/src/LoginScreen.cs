/*
 * Builds and runs the login screen on the shared Neoforce GUI manager. The constructor loads the
 * looping background music and the about image, lays out a fixed-size login window of labels, text
 * boxes and a column of buttons, and adds it to the manager. Button handlers play a click cue from
 * the screen manager's sound bank and then open a connect box, open an about window, or exit the
 * game. Connect and about windows are built fresh on every click and added to the same manager,
 * and each removes itself from it when cancelled or closed.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using TomShane.Neoforce.Controls;


namespace Madrigal
{
    /// <summary>
    /// Its windows are handed to the Neoforce manager passed in; the screen keeps references only
    /// to wire events and to place later windows relative to the login window.
    /// </summary>
    class LoginScreen : GameScreen
    {
        #region Fields

        private Song bgm;
        private Window loginWindow;
        /// <summary>
        /// Replaced on every About click; earlier about windows stay in the manager until their own
        /// Closing handler removes them.
        /// </summary>
        private Window aboutWindow;
        private Window creditWindow;
        private Window connectBox;

        private Label lblAccount;
        private Label lblPassword;
        private TextBox txtAccount;
        private TextBox txtPassword;
        private Button btnLogin;
        private Button btnAbout;
        private Button btnCredit;
        private Button btnQuit;

        private Texture2D aboutWindowTexture;

        private Manager NeoManager { get; set; }
        private ScreenManager screenManager { get; set; }
        private Cue click = null;

        #endregion

        #region Initialization

        public LoginScreen(ScreenManager sMgr, Manager manager)
        {
            screenManager = sMgr;

            // Both assets load through the game's content manager at construction, so the screen
            // can only be built once the Game and its content are available; a missing asset
            // throws here.
            bgm = screenManager.Game.Content.Load<Song>("Music\\BgmDu1Mystery");
            aboutWindowTexture = screenManager.Game.Content.Load<Texture2D>("Textures\\UI\\WndAboutFlyff");
            // Repeat is set before Play so the track loops from its first run.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(bgm);

            NeoManager = manager; // Set the manager so we can display the connect winow

            #region Login Window

            IsPopup = true;

            #region Login Window Settings
            
            loginWindow = new Window(manager);
            loginWindow.Init();
            loginWindow.Resizable = false;
            loginWindow.Width = 275;
            loginWindow.Height = 300;
            // Closing the login window ends the whole game, the same as the Exit button.
            loginWindow.Closed += new WindowClosedEventHandler(loginWindow_Closed);
            // Centred only after width and height are set, so centring uses the final 275 by 300
            // size.
            loginWindow.Center();

            #endregion

            lblAccount = new Label(manager);
            lblAccount.Init();
            lblAccount.SetPosition(loginWindow.ClientArea.Left + 10, loginWindow.ClientArea.Top + 5);
            lblPassword = new Label(manager);
            lblPassword.Init();
            // The password label sits 32 pixels below the account label: 10 + 27 = 37 from the
            // client area top, against 5.
            lblPassword.SetPosition(loginWindow.ClientArea.Left + 10, loginWindow.ClientArea.Top + 10 + 27);

            #region Login Window

            loginWindow.Text = "Login";

            lblAccount.Text = "Account";
            lblAccount.Alignment = Alignment.MiddleLeft;
            lblAccount.Parent = loginWindow;

            lblPassword.Text = "Password";
            lblPassword.Alignment = Alignment.MiddleLeft;
            lblPassword.Parent = loginWindow;
            
            txtAccount = new TextBox(manager);
            txtAccount.Init();
            txtAccount.Parent = loginWindow;
            // Each text box starts 32 pixels past its label's width and shares the label's top, so
            // a wider label pushes its box to the right.
            txtAccount.SetPosition(lblAccount.Width + 32, lblAccount.Top);

            txtPassword = new TextBox(manager);
            txtPassword.Init();
            txtPassword.Parent = loginWindow;
            txtPassword.Mode = TextBoxMode.Password;
            txtPassword.SetPosition(lblPassword.Width + 32, lblPassword.Top);

            #endregion

            #region Login Window Buttons

            btnLogin = new Button(manager);
            btnLogin.Init();
            btnLogin.Parent = loginWindow;

            btnLogin.Text = "Login";
            // Login's left edge is half the summed width of the password label and box; for
            // example, widths 64 and 100 give x = 82, and the buttons below reuse this left edge.
            btnLogin.SetPosition((lblPassword.Width + txtPassword.Width)/2, lblPassword.Top + 48);
            btnLogin.Click += new TomShane.Neoforce.Controls.EventHandler(btnLogin_Click);

            btnAbout = new Button(manager);
            btnAbout.Init();
            btnAbout.Parent = loginWindow;

            btnAbout.Text = "About Flyff";
            // Each lower button sits 10 pixels under the one above (previous top + previous height
            // + 10), so with 24-pixel-high buttons and Login at y, About lands at y + 34.
            btnAbout.SetPosition(btnLogin.Left, btnLogin.Top + btnLogin.Height + 10);
            btnAbout.Click += new TomShane.Neoforce.Controls.EventHandler(btnAbout_Click);

            btnCredit = new Button(manager);
            btnCredit.Init();
            btnCredit.Parent = loginWindow;

            btnCredit.Text = "Credits";
            // Disabled and given no Click handler; it still takes its slot, so Exit keeps its
            // place in the column.
            btnCredit.Enabled = false;
            btnCredit.SetPosition(btnAbout.Left, btnAbout.Top + btnAbout.Height + 10);

            btnQuit = new Button(manager);
            btnQuit.Init();
            btnQuit.Parent = loginWindow;

            btnQuit.Text = "Exit";
            btnQuit.SetPosition(btnCredit.Left, btnCredit.Top + btnCredit.Height + 10);
            btnQuit.Click += new TomShane.Neoforce.Controls.EventHandler(btnQuit_Click);

            #endregion

            // Child controls come along with the window through their Parent links; nothing is
            // shown until this add.
            manager.Add(loginWindow);

            #endregion
        }
        #endregion

        #region Login Window Events

        void loginWindow_Closed(object sender, EventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// Each click builds a new connect box. The connectBox field then refers only to the newest
        /// one; Cancel or Closed removes the box it belongs to.
        /// </summary>
        void btnLogin_Click(object sender, EventArgs e)
        {
            screenManager.SoundBank.PlayCue("InfClick");
            CreateConnectBox(NeoManager);
        }

        void btnAbout_Click(object sender, EventArgs e)
        {
            screenManager.SoundBank.PlayCue("InfClick");
            CreateAboutWindow();
        }

        void btnQuit_Click(object sender, EventArgs e)
        {
            screenManager.SoundBank.PlayCue("InfClick");
            ScreenManager.Game.Exit();
        }
        
        #endregion

        #region Credit Window
        private void CreditWindow()
        {
        }
        #endregion

        #region Connect Window
        private void CreateConnectBox(Manager manager)
        {
            // Takes focus off the login window before the connect box is added over it.
            loginWindow.Focused = false;

            connectBox = new Window(manager);
            connectBox.Init();
            // Offset 24 and 72 pixels from the login window's top-left corner, so it opens over
            // the login form wherever that window was centred.
            connectBox.SetPosition(loginWindow.Left + 24, loginWindow.Top + 72);
            connectBox.Text = "Connecting";
            connectBox.Visible = true;
            // Each box gets its own Closed handler, which removes that window from the manager.
            connectBox.Closed += new WindowClosedEventHandler(connectBox_Closed);

            TextBox tbConnectText = new TextBox(manager);
            tbConnectText.Init();
            tbConnectText.Text = "Connecting to Login Server...";
            tbConnectText.ReadOnly = true;
            tbConnectText.SetPosition(connectBox.ClientArea.Left + 32, connectBox.ClientArea.Top + 5);
            tbConnectText.Parent = connectBox;
            tbConnectText.ScrollBars = ScrollBars.None;

            Button btnCancel = new Button(manager);
            btnCancel.Init();
            btnCancel.Text = "Cancel";
            // Cancel is placed at half the text box width and 32 pixels below the text box top.
            btnCancel.SetPosition(tbConnectText.Width / 2, tbConnectText.Top + 32);
            btnCancel.Click += new TomShane.Neoforce.Controls.EventHandler(btnCancel_Click);
            btnCancel.Parent = connectBox;
            
            // The box is sized only after its children exist, from the text box's size plus
            // 96-pixel margins; for example, a 100 by 20 text box and a 24-high button give a 196
            // by 140 window.
            connectBox.Width = tbConnectText.Width + 96;
            connectBox.Height = tbConnectText.Height + btnCancel.Height + 96;
            connectBox.Resizable = false;

            manager.Add(connectBox);
        }
        #endregion

        #region Connect Events
        void btnCancel_Click(object sender, EventArgs e)
        {
            screenManager.SoundBank.PlayCue("InfClick");
            // The sender is the clicked Cancel button, and casting its Parent to Window yields the
            // box that button was built into.
            NeoManager.Remove((Window)((Control)sender).Parent);
        }

        void connectBox_Closed(object sender, EventArgs e)
        {
            screenManager.SoundBank.PlayCue("InfClick");
            // Here the sender is the closing window itself.
            NeoManager.Remove((Window)sender);
        }
        #endregion

        #region About Window
        void CreateAboutWindow()
        {
            loginWindow.Focused = false;

            aboutWindow = new Window(NeoManager);
            aboutWindow.Init();
            aboutWindow.Text = "About FlyFF";

            ImageBox imgBox = new ImageBox(NeoManager);
            imgBox.Parent = aboutWindow;
            imgBox.Image = aboutWindowTexture;
            // The box takes the texture's pixel width and height.
            imgBox.Width = aboutWindowTexture.Width;
            imgBox.Height = aboutWindowTexture.Height;
            imgBox.Anchor = Anchors.Top;
            // Anchored to the top and moved 24 pixels up from the client origin.
            imgBox.SetPosition(0, -24);

            // Removal happens in the Closing handler, before closing completes; a new about window
            // and handler are attached on every click.
            aboutWindow.Closing += new WindowClosingEventHandler(aboutWindow_Closing);

            NeoManager.Add(aboutWindow);
        }
        #endregion

        void aboutWindow_Closing(object sender, EventArgs e)
        {
            screenManager.SoundBank.PlayCue("InfClick");
            NeoManager.Remove((Window)sender);
        }
    }
}
