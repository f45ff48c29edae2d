using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal.Lib
{
    public class CToolCamera : CCamera
    {
        /// <summary>
        /// Per-frame movement velocities pair with fYaw and fPitch.
        /// </summary>
        public Vector3 vVelocity;
        public float fYaw;
        public float fYawVelocity;
        public float fPitch;
        public float fPitchVelocity;

        // We need to keep track of our orienation so we always know
        // in what direction we are heading..
        public Matrix matOrientation; // keep track of our orienation for(all up, right and direction) information
        /// <summary>
        /// Leaves matOrientation and velocities at their default zero values.
        /// </summary>
        public CToolCamera() { }
    };
}
