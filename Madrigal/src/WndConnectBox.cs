/*
 * Builds a fixed 128 by 128 connect window with a multiline status text box and a Cancel button,
 * and adds it to the Neoforce manager as soon as this popup screen is constructed. The window's
 * Closed event ends the screen: the handler closes the window and removes this screen from its
 * screen manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using TomShane.Neoforce.Controls;

namespace Madrigal
{
    class WndConnectBox : GameScreen
    {
        private Manager manager;
        private Window connectBox;
        private TextBox tbConnectText;
        private Button btnCancel;
        
        public WndConnectBox(Manager manager)
        {
            this.manager = manager;

            IsPopup = true;

            connectBox = new Window(manager);
            connectBox.Init();
            connectBox.Resizable = false;
            connectBox.Width = 128;
            connectBox.Height = 128;
            connectBox.Closed += new WindowClosedEventHandler(connectBox_Closed);

            tbConnectText = new TextBox(manager);
            tbConnectText.Init();
            tbConnectText.Mode = TextBoxMode.Multiline;
            tbConnectText.Text = "Connecting.... \n Please Wait....";
            tbConnectText.SetPosition(connectBox.ClientArea.Left + 10, connectBox.ClientArea.Top + 5);
            tbConnectText.Parent = connectBox;

            btnCancel = new Button(manager);
            btnCancel.Init();
            btnCancel.Text = "Cancel";
            // Cancel sits at half the text box width and 32 pixels below the text box top.
            btnCancel.SetPosition(tbConnectText.Width / 2, tbConnectText.Top + 32);
            btnCancel.Parent = connectBox;

            manager.Add(connectBox);
        }

        void connectBox_Closed(object sender, EventArgs e)
        {
            connectBox.Close();
            ScreenManager.RemoveScreen(this);
        }
    }
}
