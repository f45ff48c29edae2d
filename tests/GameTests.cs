/*
 * Runs checks on the shared TestGame. After start-up, the stack is expected to hold a background,
 * a message box and a login screen, with a Login window shown. A sound cue must play, and the
 * screen manager must be able to blacken the back buffer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Madrigal.Tests
{
    public class GameTests
    {
        [Fact]
        public void StartHoldsBackgroundMessageBoxAndLogin() => TestGame.Run(game =>
        {
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(WndMessageBox), typeof(LoginScreen) }, game.StartScreens);
            Assert.NotNull(game.Screens.Font);
            Assert.NotNull(game.WindowTitled("Login"));
        });

        [Fact]
        public void ClickCuePlaysAndFadeToBlackBlackensTheBackBuffer() => TestGame.Run(game =>
        {
            Cue click = game.Screens.SoundBank.GetCue("InfClick");
            click.Play();
            Assert.True(click.IsPlaying);

            GraphicsDevice device = game.Game.GraphicsDevice;
            // Drawing straight to the back buffer means GetBackBufferData reads what the fade just
            // drew.
            device.SetRenderTarget(null);
            device.Clear(Color.White);
            // At alpha 255 the fade must cover the white clear entirely, so every pixel has to
            // read back black.
            game.Screens.FadeBackBufferToBlack(255);
            var pixels = new Color[device.PresentationParameters.BackBufferWidth * device.PresentationParameters.BackBufferHeight];
            device.GetBackBufferData(pixels);
            Assert.All(pixels, p => Assert.Equal(Color.Black, p));
        });
    }
}
