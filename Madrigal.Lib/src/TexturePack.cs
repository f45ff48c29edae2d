/*
 * Pairs a public number, dwNumber, with a private Texture2D field, texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Madrigal.Lib
{
    public class TexturePack
    {
        public int dwNumber;
        Texture2D texture;

        public TexturePack() { }
    }
};
