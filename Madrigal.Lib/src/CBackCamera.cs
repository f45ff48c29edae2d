/*
 * Extends CCamera with a camera mode, kept in nCamMode as CM_Normal or CM_MyRoom, alongside two
 * lengths, a zoom factor and two flags, all held as public fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal.Lib
{
    public class CBackCamera : CCamera
    {
        public const int CM_Normal = 0;
        public const int CM_MyRoom = 1;
        public float fLength1;
        public float fLength2;
        public float fZoom;
        public bool bOld;
        public bool bStart;
        public int nCamMode;

        public CBackCamera() {}

        public bool SetCamMode(int nType)
        {
            return false;
        }

        public int GetAnglePie(float fAngle) { return -1; }
    }
}
