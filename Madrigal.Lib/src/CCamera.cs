/*
 * Holds camera state as public fields: position and look-at points with destination copies,
 * offsets, rotation targets and current rotations, a shake length and size, and a lock flag.
 * Process and ControlCamera are virtual and empty here, so per-frame behaviour comes from
 * subclasses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal.Lib
{
    public class CCamera
    {
        public Vector3 vPos;
        public Matrix matView;	// The camera's view matrix
        public Matrix matInvView;
        public Vector3 vLookAt;
        public Vector3 vPosDest;
        public Vector3 vLookAtDest;
        public Vector3 vOffset;
        public Vector3 vOffsetDest;
        public int dwCamStyle;
        public float fRotX;
        public float fRotY;
        public float fCurRotX;
        public float fCurRotY;
        public int nQuakeSec;
        public float fQuakeSize;
        public bool bLock;

        public CCamera()
        {
            vPos = new Vector3(50, 110.0f, 50);
            // With the default position (50, 110, 50), vLookAt becomes (51, 100, 51): one unit
            // further along X and Z and ten lower, so the starting view looks diagonally down.
            vLookAt = new Vector3(vPos.X + 1, 100.0f, vPos.Z + 1);
            vOffset = Vector3.Zero;
            nQuakeSec = 0;
            fQuakeSize = 0.06f;
            dwCamStyle = 0;
        }

        public void Reset() {}

        /// <summary>
        /// Stores the shake's length and size in nQuakeSec and fQuakeSize.
        /// </summary>
        public void SetQuake(int nSec, float fSize)
        {
            nQuakeSec = nSec;
            fQuakeSize = fSize;
        }

        /// <summary>
        /// Reports bLock, which Lock sets and Unlock clears.
        /// </summary>
        public bool IsLock()
        {
            return bLock;
        }

        public void Lock()
        {
            bLock = true;
        }

        public void Unlock()
        {
            bLock = false;
        }

        public virtual void Process(GraphicsDevice graphicsDevice, float fFactor) { }

        public virtual void ControlCamera(int dwStyle) { }

        /// <summary>
        /// Position has its own backing field, separate from vPos, so it starts at Vector3.Zero
        /// whatever the constructor puts in vPos.
        /// </summary>
        Vector3 position;
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

    }
}
