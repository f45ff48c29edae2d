/*
 * Tests drive the client through TestGame.Run, which supplies a running game, click buttons in
 * Myra windows and then check which windows and screens remain. The first test closes the startup
 * message box, then adds a Yes/No/Cancel box itself and checks its button order and that Cancel
 * removes it. The others press Login, About and Exit in the login window and check what each opens
 * or triggers.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Myra.Graphics2D.TextureAtlases;
using Myra.Graphics2D.UI;
using Xunit;

namespace Madrigal.Tests
{
    public class WindowTests
    {
        [Fact]
        public void MessageBoxButtonsCloseTheBox() => TestGame.Run(game =>
        {
            // The startup box is found as the single window whose button captions are exactly one
            // "OK"; Single throws if none or several match.
            Window hello = game.Windows.Single(w => TestGame.Captions(w).SequenceEqual(new[] { "OK" }));
            game.Click(TestGame.ButtonOf(hello, "OK"));
            Assert.DoesNotContain(hello, game.Windows);
            Assert.DoesNotContain(game.Screens.GetScreens(), s => s is WndMessageBox);

            var question = new WndMessageBox(game.Gui, "Sure?", MessageBoxButtons.YNC);
            game.Screens.AddScreen(question);
            game.Game.RunOneFrame();
            // The added box is picked out as the only window with three buttons, so no other open
            // window may have three.
            Window box = game.Windows.Single(w => TestGame.Captions(w).Length == 3);
            Assert.Equal(new[] { "Yes", "No", "Cancel" }, TestGame.Captions(box));
            game.Click(TestGame.ButtonOf(box, "Cancel"));
            Assert.DoesNotContain(box, game.Windows);
            Assert.DoesNotContain(question, game.Screens.GetScreens());
        });

        [Fact]
        public void LoginOpensTheConnectingBoxAndCancelRemovesIt() => TestGame.Run(game =>
        {
            game.Click(TestGame.ButtonOf(game.WindowTitled("Login"), "Login"));
            Window connecting = game.WindowTitled("Connecting");
            Assert.NotNull(connecting);

            game.Click(TestGame.ButtonOf(connecting, "Cancel"));
            Assert.Null(game.WindowTitled("Connecting"));
        });

        [Fact]
        public void AboutOpensAWindowWithTheImageThatItsCloseButtonRemoves() => TestGame.Run(game =>
        {
            game.Click(TestGame.ButtonOf(game.WindowTitled("Login"), "About"));
            Window about = game.Windows.Single(w => w.Title.StartsWith("About"));
            // This assumes the About content is a Panel holding exactly one Image whose Renderable
            // is a TextureRegion; any other shape makes the cast or Single throw.
            Image image = ((Panel)about.Content).Widgets.OfType<Image>().Single();
            Assert.NotNull(((TextureRegion)image.Renderable).Texture);

            game.Click(about.CloseButton);
            Assert.DoesNotContain(about, game.Windows);
        });

        [Fact]
        public void ExitEndsTheGame() => TestGame.Run(game =>
        {
            bool exiting = false;
            // Setting Cancel stops the exit, so only the firing of the event is checked.
            EventHandler<ExitingEventArgs> exit = (sender, e) => { exiting = true; e.Cancel = true; };
            game.Game.Exiting += exit;
            game.Click(TestGame.ButtonOf(game.WindowTitled("Login"), "Exit"));
            // The handler is detached before the assertion, so it stays attached only while Exit
            // is clicked.
            game.Game.Exiting -= exit;
            Assert.True(exiting);
        });
    }
}
