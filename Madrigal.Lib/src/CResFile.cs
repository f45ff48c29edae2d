/*
 * Declares a resource record with private name, offset, size and encryption fields, and a
 * resource-file class whose instances track a file's size, begin, current and end positions and an
 * encryption flag and key. A dictionary and a version buffer are static, shared by the whole
 * class.
 */
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal.Lib
{
    public struct Resource
    {
        private char[] resFile;
        private int dwOffset;
        private int dwFileSize;
        private byte byEncryptionKey;
        private bool bEncryption;
    }

    public class CResFile
    {
        private bool b_ResourceInFile;
        private int m_nFileSize;
        private int m_nFileBeginPosition;
        private int m_nFileCurrentPosition;
        private int m_nFileEndPosition;
        private bool m_bEncryption;
        private byte m_byEncryptionKey;

        /// <summary>
        /// Fixed at 128 characters for each instance.
        /// </summary>
        char[] m_szFileName = new char[128];
        
        public static Dictionary<string, string> m_dictAuth;

        public CResFile(string filename, FileMode mode)
        {
            b_ResourceInFile = false;
            m_nFileSize = 0;
            m_nFileBeginPosition = 0;
            m_nFileCurrentPosition = 0;
            m_nFileEndPosition = 0;
            m_bEncryption = false;
        }

        public CResFile() { }

        static void AddResource(char resName)
        { }

        public static void LoadAuthFile()
        { }

        /// <summary>
        /// A single 100-character buffer shared by all instances.
        /// </summary>
        public static char[] m_szResVer = new char[100];
    }
}
