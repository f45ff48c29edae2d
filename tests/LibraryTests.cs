/*
 * Checks helpers from Madrigal.Lib directly, without starting a game: the seeded random numbers,
 * the number formatting, MakeEven, a colour constant, and camera locking and quake settings.
 */
using System.Linq;
using Madrigal.Lib;
using Microsoft.Xna.Framework;
using Xunit;

namespace Madrigal.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SameSeedGivesTheSameNonNegativeRandomSequence()
        {
            xUtil.xSRand(42);
            int[] first = Enumerable.Range(0, 5).Select(i => xUtil.xRand()).ToArray();
            xUtil.xSRand(42);
            // Reseeding with 42 must repeat the same five numbers, none of them negative.
            Assert.Equal(first, Enumerable.Range(0, 5).Select(i => xUtil.xRand()).ToArray());
            Assert.All(first, n => Assert.True(n >= 0));
        }

        [Fact]
        public void RandomInARangeStaysInItAndAnEmptyRangeGivesItsMinimum()
        {
            xUtil.xSRand(1);
            // The upper bound is expected to be exclusive: 1000 draws from xRandom(10, 20) must
            // all fall between 10 and 19.
            Assert.All(Enumerable.Range(0, 1000).Select(i => xUtil.xRandom(10, 20)), n => Assert.InRange(n, 10, 19));
            // A maximum below the minimum is expected to return the minimum, 7, and not throw.
            Assert.Equal(7, xUtil.xRandom(7, 3));
        }

        [Fact]
        public void NumberFormatPutsCommasBetweenThousands()
        {
            Assert.Equal("1,234,567", xUtil.GetNumberFormatEx("1234567"));
            // An empty string must come back empty.
            Assert.Equal("", xUtil.GetNumberFormatEx(""));
        }

        [Fact]
        public void MakeEvenRoundsAnOddNumberUp()
        {
            long odd = 5, even = 4;
            xUtil.MakeEven(ref odd);
            xUtil.MakeEven(ref even);
            // The odd 5 becomes 6 and the even 4 stays 4.
            Assert.Equal((6L, 4L), (odd, even));
        }

        [Fact]
        public void GuildCombatColourIsOpaqueGreen()
        {
            Assert.Equal(Color.Lime, new MoverDefine().GuildCombat);
        }

        [Fact]
        public void CameraLocksUnlocksAndKeepsItsQuake()
        {
            var camera = new CCamera();
            camera.Lock();
            Assert.True(camera.IsLock());
            camera.Unlock();
            Assert.False(camera.IsLock());

            camera.SetQuake(3, 0.5f);
            Assert.Equal((3, 0.5f), (camera.nQuakeSec, camera.fQuakeSize));
        }
    }
}
