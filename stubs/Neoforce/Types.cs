// Stand-in for the TomShane.Neoforce.Controls GUI library, written from this game's calls; the GUI work is handed on to Myra.
namespace TomShane.Neoforce.Controls
{
    public class EventArgs : System.EventArgs
    {
    }

    public delegate void EventHandler(object sender, EventArgs e);
    public delegate void WindowClosedEventHandler(object sender, EventArgs e);
    public delegate void WindowClosingEventHandler(object sender, EventArgs e);

    public enum Alignment { MiddleLeft }

    public enum Anchors { Top }

    public enum TextBoxMode { Normal, Password, Multiline }

    public enum ScrollBars { None }
}
