// Stand-in for the TomShane.Neoforce.Controls GUI library, written from this game's calls; the GUI work is handed on to Myra.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Myra.Graphics2D.TextureAtlases;
using MyraUI = Myra.Graphics2D.UI;

namespace TomShane.Neoforce.Controls
{
    /// <summary>
    /// A control placed by Left and Top inside its parent window's client area. Init gives it the
    /// default size of its kind.
    /// </summary>
    public class Control
    {
        private readonly int defaultWidth, defaultHeight;
        private Control parent;

        internal MyraUI.Widget Widget { get; private set; }

        internal Control(MyraUI.Widget widget, int defaultWidth, int defaultHeight)
        {
            Widget = widget;
            this.defaultWidth = defaultWidth;
            this.defaultHeight = defaultHeight;
        }

        public void Init()
        {
            SetSize(defaultWidth, defaultHeight);
        }

        public void SetPosition(int left, int top)
        {
            Left = left;
            Top = top;
        }

        public void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Left { get { return Widget.Left; } set { Widget.Left = value; } }
        public int Top { get { return Widget.Top; } set { Widget.Top = value; } }
        public int Width { get { return Widget.Width ?? 0; } set { Widget.Width = value; } }
        public int Height { get { return Widget.Height ?? 0; } set { Widget.Height = value; } }
        public bool Enabled { get { return Widget.Enabled; } set { Widget.Enabled = value; } }
        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
        /// <summary>
        /// This stub only stores Anchor and never moves or sizes the widget by it, whereas Neoforce
        /// keeps an anchored control's distance to its parent's edges when the parent resizes.
        /// </summary>
        public Anchors Anchor { get; set; }
        public virtual string Text { get; set; }

        public bool Focused
        {
            get { return Widget.IsKeyboardFocused; }
            set
            {
                if (value) Widget.SetKeyboardFocus();
                else if (Widget.IsKeyboardFocused) Widget.Desktop.FocusedKeyboardWidget = null;
            }
        }

        /// <summary>
        /// Setting a window as parent puts this control into the window's client area.
        /// </summary>
        public Control Parent
        {
            get { return parent; }
            set
            {
                Widget.RemoveFromParent();
                parent = value;
                if (!(parent is Window window)) return;

                Widget.HorizontalAlignment = MyraUI.HorizontalAlignment.Left;
                Widget.VerticalAlignment = MyraUI.VerticalAlignment.Top;
                window.Client.Widgets.Add(Widget);
            }
        }
    }

    public class Window : Control
    {
        /// <summary>
        /// Myra's own close button, close key and Close all come to Window.Close.
        /// </summary>
        private class MyraWindow : MyraUI.Window
        {
            public Window Owner;

            public override void Close()
            {
                Owner.Close();
            }
        }

        private readonly Manager manager;

        internal MyraUI.Panel Client { get; private set; }

        public Control ClientArea { get; private set; }
        /// <summary>
        /// This stub only stores Resizable; in Neoforce, a resizable window can be resized by
        /// dragging its edges.
        /// </summary>
        public bool Resizable { get; set; }

        public event WindowClosingEventHandler Closing;
        public event WindowClosedEventHandler Closed;

        public Window(Manager manager)
            : base(new MyraWindow(), 256, 256)
        {
            this.manager = manager;
            ((MyraWindow)Widget).Owner = this;
            Client = new MyraUI.Panel();
            ((MyraWindow)Widget).Content = Client;
            ClientArea = new Control(Client, 0, 0);
        }

        public override string Text
        {
            get { return ((MyraWindow)Widget).Title; }
            set { ((MyraWindow)Widget).Title = value; }
        }

        /// <summary>
        /// Centres the window on the back buffer.
        /// </summary>
        public void Center()
        {
            PresentationParameters pp = manager.GraphicsDevice.PresentationParameters;
            SetPosition((pp.BackBufferWidth - Width) / 2, (pp.BackBufferHeight - Height) / 2);
        }

        /// <summary>
        /// Raises Closing, hides the window, then raises Closed. A hidden window does not close again.
        /// </summary>
        public void Close()
        {
            if (!Visible) return;

            Closing?.Invoke(this, new EventArgs());
            Visible = false;
            Closed?.Invoke(this, new EventArgs());
        }
    }

    public class Label : Control
    {
        public Label(Manager manager)
            : base(new MyraUI.Label(), 80, 20)
        {
        }

        /// <summary>
        /// This stub stores Alignment but ignores it, whereas Neoforce's Label places its text by
        /// it.
        /// </summary>
        public Alignment Alignment { get; set; }

        public override string Text
        {
            get { return ((MyraUI.Label)Widget).Text; }
            set { ((MyraUI.Label)Widget).Text = value; }
        }
    }

    public class TextBox : Control
    {
        private TextBoxMode mode;

        public TextBox(Manager manager)
            : base(new MyraUI.TextBox(), 100, 20)
        {
        }

        public override string Text
        {
            get { return ((MyraUI.TextBox)Widget).Text; }
            set { ((MyraUI.TextBox)Widget).Text = value; }
        }

        public TextBoxMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                ((MyraUI.TextBox)Widget).PasswordField = value == TextBoxMode.Password;
                ((MyraUI.TextBox)Widget).Multiline = value == TextBoxMode.Multiline;
            }
        }

        public bool ReadOnly
        {
            get { return ((MyraUI.TextBox)Widget).Readonly; }
            set { ((MyraUI.TextBox)Widget).Readonly = value; }
        }

        /// <summary>
        /// This stub stores ScrollBars but shows none, unlike Neoforce's TextBox, which adds the
        /// scroll bars named.
        /// </summary>
        public ScrollBars ScrollBars { get; set; }
    }

    public class Button : Control
    {
        private readonly MyraUI.Label caption = new MyraUI.Label
        {
            HorizontalAlignment = MyraUI.HorizontalAlignment.Center,
            VerticalAlignment = MyraUI.VerticalAlignment.Center
        };

        public event EventHandler Click;

        public Button(Manager manager)
            : base(new MyraUI.Button(), 80, 24)
        {
            ((MyraUI.Button)Widget).Content = caption;
            ((MyraUI.Button)Widget).Click += (sender, e) => Click?.Invoke(this, new EventArgs());
        }

        public override string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }
    }

    public class ImageBox : Control
    {
        private Texture2D image;

        public ImageBox(Manager manager)
            : base(new MyraUI.Image(), 50, 50)
        {
        }

        public Texture2D Image
        {
            get { return image; }
            set
            {
                image = value;
                ((MyraUI.Image)Widget).Renderable = new TextureRegion(value);
            }
        }
    }
}
