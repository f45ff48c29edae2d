/*
 * Extends CCamera with two private angle fields, fAngle and fAngleY, and a public zoom value
 * fZoom.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal.Lib
{
    public class CFlyCamera : CCamera
    {
        private float fAngle;
        private float fAngleY;
        public float fZoom;

        public CFlyCamera() {}
    };
}
