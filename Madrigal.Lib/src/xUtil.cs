using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal.Lib
{
    public enum OSType
    {
        Unknown = 0,
        NT351,
        Windows95,
        WindowsNT, 
        Windows98,
        WindowsME,
        Windows2000,
        WindowsXP,
        WindowsServer2003,
        WindowsVista,
        Windows7
    }

    /// <summary>
    /// XUtil 클래스는 여러종류의 유용한 기능을 제공
    /// </summary>
    public static class xUtil
    {
        public static int MaxRand = 32767;
        public static long llFreq;
        public static int next;
        public static int nMatixTri = 0;
        public static bool bShadowMsgBox = true;
        public static char[] szWorkDir = new char[256];
        public static char[] szExeDir = new char[256];
        public static OSType osVersion = OSType.Unknown;

        /// <summary>
        /// 언어 조정 변수 (백그라운드에 플러그인 시 사용됨)
        /// </summary>
        public static int nLanguage = -1;
        public static int nSubLanguage = 0;
 
        /////////////////////////////////////////////////////////////////////
        // 랜덤

        // 랜덤값을 구하는 함수
        public static int xRand()
        {
            // Linear congruential step; in C#'s default unchecked context the multiply wraps at 32
            // bits instead of throwing, so the state cycles through the full int range.
            next = next * 1103515245 + 12345;
            // The state's sign bit is dropped, so the result is never negative.
            return next & int.MaxValue;
        }

        public static int xRandom(int min, int max)
        {
            // When max is not above min the result is min, so an empty or reversed range never
            // calls xRandom(0).
            if (max > min)
                return min + xRandom(max - min);
            else
                return min;
        }

        public static int xRandom(int num)
        {
            // xRand is never negative, so the result runs from 0 to num - 1; num of zero throws
            // DivideByZeroException.
            return xRand() % num;
        }

        public static float xRandomF(float num)
        {
            // xRandom(MaxRand + 1) yields 0..32767 and dividing by MaxRand gives 0..1 inclusive, so
            // the result spans 0 to num, both ends possible.
            return ((float)xRandom(MaxRand + 1) / (float)MaxRand) * num;
        }

        // 랜드 시드 결정
        public static void xSRand(int seed) { next = seed; }

        public static void MakeEven(ref long x) 
        { 
            // With x odd, say 5, adding one gives 6 and clearing bit 0 keeps 6; with 4, it gives 5
            // then 4. The caller's variable is changed in place.
            x++;
            x &= -2L;
        }

        public static void SetLanguageInfo(int lang, int sublang) 
        { 
            nLanguage = lang;
            nSubLanguage = sublang;
        }

        public static int GetLanguage() { return nLanguage; }

        public static string GetNumberFormatEx(string number)
        {
            string output = String.Empty;

            // Digits are taken as given; a decimal point would be counted as a digit when placing
            // commas, and a leading minus sign gets no comma after it.
            int nSrc = number.Length;
            
            for (int i = nSrc - 1; i >= 0; i--)
            {
                output = output.Insert(0, number[i].ToString());
                // A comma goes before every third character from the right except at the front,
                // e.g. "1234567" becomes "1,234,567"; an empty string returns empty.
                if ((nSrc - i) % 3 == 0 && i != 0 && number[i - 1] != '-')
                    output = output.Insert(0, ",");
            }
            return output;
        }

        public static string GetOSVersion()
        {
            return System.Environment.OSVersion.ToString();
        }

        /////////////////
        // properties
        public static bool b2ndPassword = false;
        public static bool Use2ndPassword
        {
            get { return b2ndPassword; }
            set { b2ndPassword = value; }
        }
    }
}
