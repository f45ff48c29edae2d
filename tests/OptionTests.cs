/*
 * Checks Option's text-file Load and Save through temporary files. Options are compared by a dump
 * of every non-constant public field, with arrays joined by commas. The first test feeds a mix of
 * lines and expects only the listed fields to differ from the defaults. The second sets every
 * field, saves, and expects Load to give each one back.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Madrigal.Tests
{
    public class OptionTests
    {
        static Option Loaded(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            var option = new Option();
            option.Load(file);
            File.Delete(file);
            return option;
        }

        static string[] Settings(Option option) =>
            typeof(Option).GetFields().Where(f => !f.IsLiteral).Select(f => f.Name + "=" +
                (f.GetValue(option) is Array values ? string.Join(",", values.Cast<object>()) : f.GetValue(option))).ToArray();

        [Fact]
        public void LoadFallsBackPerAxisMasksChatFiltersUnquotesAndSkipsCommentsAndUnknownKeys()
        {
            Option option = Loaded("resolution 1366 1024", "// resolution 1280 1024", "fullscreen 0", "   ",
                                   "ChatFilter1 2047", "account \"hero\"", "colour 5");

            // Except keeps only the fields that differ from a fresh Option. The width is expected
            // to fall back to 800 while the height keeps 1024. The comment line, the blank line
            // and the unknown colour key change nothing, the quotes around the account are
            // dropped, and ChatFilter1 2047 must give the array listed.
            Assert.Equal(new[] { "nResWidth=800", "nResHeight=1024", "bStartFullScreen=False", "szAccount=h,e,r,o", "dwChatFilter=31,31,5,9,17" },
                         Settings(option).Except(Settings(new Option())));
            // A word where Load reads a number is expected to throw, not be skipped.
            Assert.Throws<FormatException>(() => Loaded("texture high"));
        }

        [Fact]
        public void SaveWritesWhatLoadGivesBack()
        {
            var option = new Option
            {
                nResWidth = 1280, nResHeight = 1024, bStartFullScreen = false, nShadow = 0, bRollEffect = true,
                szAccount = "hero".ToCharArray(), tNoticeTime = TimeSpan.FromMinutes(10), bOperator = true,
                nToggleScreen = 7, dwChatFilterEtc = 1, nSer = 2, nMSer = 3, bVoice = false, fEffectVolume = 0.25f, fBGMVolume = 0.75f,
                ipAddress = "127.0.0.1".ToCharArray(), bAutoAttack = false, fGamma = 1.5f, bufferStatusMode = 2,
            };
            option.dwChatFilter[2] = 5;
            string file = Path.GetTempFileName();

            option.Save(file);
            var loaded = new Option();
            loaded.Load(file);
            File.Delete(file);

            // Both dumps list the fields in the same reflection order, so any field Save leaves
            // out or Load misreads fails here.
            Assert.Equal(Settings(option), Settings(loaded));
        }
    }
}
