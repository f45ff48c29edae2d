using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Madrigal;
using Microsoft.Xna.Framework;
using Myra;
using Myra.Graphics2D.UI;
using Xunit;

// One game at a time: MonoGame's sound and Myra's environment are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Madrigal.Tests
{
    /// <summary>
    /// The game, started once as Program.Main makes it and driven frame by frame on a thread of its
    /// own (the GUI library keeps state for the first graphics device in the process, and OpenGL
    /// works on one thread), with the mouse that the GUI reads under the test's control.
    /// </summary>
    class TestGame
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static TestGame shared;

        static TestGame()
        {
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Runs the test's body on the game's thread, starting the game first if need be.
        /// </summary>
        public static void Run(Action<TestGame> body)
        {
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { body(shared ??= new TestGame()); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                done.Set();
            });
            done.Wait();
            error?.Throw();
        }

        public readonly OpenNeuz Game = new OpenNeuz();
        public readonly Type[] StartScreens;

        private TestGame()
        {
            Game.RunOneFrame();
            StartScreens = Screens.GetScreens().Select(s => s.GetType()).ToArray();
        }

        public ScreenManager Screens => Game.Components.OfType<ScreenManager>().Single();

        public TomShane.Neoforce.Controls.Manager Gui =>
            (TomShane.Neoforce.Controls.Manager)typeof(OpenNeuz)
                .GetField("NeoForceManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);

        /// <summary>
        /// As if the game window had the focus.
        /// </summary>
        public void Activate()
        {
            object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            platform.GetType().GetProperty("IsActive").SetValue(platform, true);
        }

        public Window[] Windows => Gui.Desktop.Widgets.OfType<Window>().ToArray();

        public Window WindowTitled(string title) => Windows.SingleOrDefault(w => w.Title == title);

        public static string[] Captions(Window window) =>
            ((Panel)window.Content).Widgets.OfType<Button>().Select(b => ((Label)b.Content).Text).ToArray();

        public static Button ButtonOf(Window window, string caption) =>
            ((Panel)window.Content).Widgets.OfType<Button>().Single(b => ((Label)b.Content).Text.StartsWith(caption));

        /// <summary>
        /// Moves the mouse over the widget's middle, holds the left button down there for two frames
        /// (the first only brings a window in the back to the front), and releases it.
        /// </summary>
        public void Click(Widget widget)
        {
            Point middle = widget.ToGlobal(new Point(widget.Bounds.Width / 2, widget.Bounds.Height / 2));
            foreach (bool down in new[] { false, true, true, false })
            {
                MyraEnvironment.MouseInfoGetter = () => new MouseInfo { Position = middle, IsLeftButtonDown = down };
                Game.RunOneFrame();
            }
            MyraEnvironment.MouseInfoGetter = MyraEnvironment.DefaultMouseInfoGetter;
        }
    }
}
