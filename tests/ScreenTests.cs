/*
 * Exercises ScreenManager and MenuScreen on the shared TestGame. Probe screens count HandleInput
 * calls and set their popup flag and off time. ThreeEntryMenu records which entry index raised
 * Selected. Pressed builds an InputState whose slot 0 has one key down now and nothing before, so
 * that key reads as a new press.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Madrigal.Tests
{
    public class ScreenTests
    {
        class Probe : GameScreen
        {
            public int Inputs;

            /// <summary>
            /// offSeconds defaults to 0, so ExitScreen removes such a probe at once.
            /// </summary>
            public Probe(bool popup, double offSeconds = 0)
            {
                IsPopup = popup;
                TransitionOffTime = TimeSpan.FromSeconds(offSeconds);
            }

            public override void HandleInput(InputState input) => Inputs++;
        }

        class ThreeEntryMenu : MenuScreen
        {
            public readonly List<int> Chosen = new List<int>();

            public ThreeEntryMenu() : base("Menu")
            {
                for (int i = 0; i < 3; i++)
                {
                    // Copying i gives each handler its own index; the lambda would otherwise
                    // capture the loop's single variable and see 3.
                    int entry = i;
                    var menuEntry = new MenuEntry("Entry " + i);
                    menuEntry.Selected += (sender, e) => Chosen.Add(entry);
                    MenuEntries.Add(menuEntry);
                }
            }
        }

        /// <summary>
        /// One second of elapsed time covers both the zero and the 0.5 s transitions, so each
        /// Update finishes any transition it starts.
        /// </summary>
        static readonly GameTime Second = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1));

        static InputState Pressed(Keys key)
        {
            var input = new InputState();
            input.CurrentKeyboardStates[0] = new KeyboardState(key);
            return input;
        }

        [Fact]
        public void TopmostScreenTakesInputPopupsUncoverAndExitRunsTheTransitionOff() => TestGame.Run(game =>
        {
            game.Activate();
            var bottom = new Probe(popup: false);
            var popup = new Probe(popup: true, offSeconds: 0.5);
            game.Screens.AddScreen(bottom);
            game.Screens.AddScreen(popup);

            game.Screens.Update(Second);
            // Only the topmost screen gets input. The popup leaves bottom uncovered, so bottom
            // goes Active, yet bottom is not IsActive because another screen has the focus.
            Assert.Equal((1, 0), (popup.Inputs, bottom.Inputs));
            Assert.Equal(ScreenState.Active, bottom.ScreenState);
            Assert.True(popup.IsActive);
            Assert.False(bottom.IsActive);

            var cover = new Probe(popup: false);
            game.Screens.AddScreen(cover);
            game.Screens.Update(Second);
            Assert.Equal((1, 1, 0), (cover.Inputs, popup.Inputs, bottom.Inputs));
            // Bottom's zero off time gives a step of 1, so the non-popup cover hides it within one
            // Update.
            Assert.Equal(ScreenState.Hidden, bottom.ScreenState);

            game.Screens.RemoveScreen(cover);
            popup.ExitScreen();
            // With a 0.5 s off time, ExitScreen only sets IsExiting, so the popup stays until the
            // next Update finishes its transition and removes it.
            Assert.Contains(popup, game.Screens.GetScreens());
            game.Screens.Update(Second);
            Assert.DoesNotContain(popup, game.Screens.GetScreens());
            bottom.ExitScreen();
            // Bottom's off time is zero, so ExitScreen removes it without an Update.
            Assert.DoesNotContain(bottom, game.Screens.GetScreens());
        });

        [Fact]
        public void MenuWrapsSelectsAndCancels() => TestGame.Run(game =>
        {
            var menu = new ThreeEntryMenu();
            game.Screens.AddScreen(menu);
            game.Game.RunOneFrame();

            // Up is expected to wrap from entry 0 to entry 2, which Enter selects; Down then wraps
            // back to 0, which Space selects, giving 2 then 0.
            menu.HandleInput(Pressed(Keys.Up));
            menu.HandleInput(Pressed(Keys.Enter));
            menu.HandleInput(Pressed(Keys.Down));
            menu.HandleInput(Pressed(Keys.Space));
            Assert.Equal(new[] { 2, 0 }, menu.Chosen);

            // Escape cancels the menu, which must be gone from the stack after one Update.
            menu.HandleInput(Pressed(Keys.Escape));
            game.Screens.Update(Second);
            Assert.DoesNotContain(menu, game.Screens.GetScreens());
        });
    }
}
