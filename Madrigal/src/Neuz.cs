/*
 * Holds a ContentManager property; its constructor, Update and Draw have empty bodies, so calling
 * them changes nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Madrigal {
    class Neuz {
        public ContentManager Content { get; set; }

        public Neuz() {
        }

        public void Update(GameTime gameTime) {
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch) {
        }
    }
}
