/*
 * Checks single library rules: portability dictionary lookups, numeric validation, the call log
 * and its rotation, the semicolon settings store built by Settings, CSV writing and license
 * activation. Each test builds its own objects. The first log test turns Logger's process-wide
 * switch on and turns it off again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrorel.Portabilidade;
using Lanrorel.RecUtils;
using Lanrorel.Security;
using Lanrorel.Utils;
using Xunit;

namespace Lanrorel.Tests
{
    public class LibraryRulesTests
    {
        [Fact]
        public void PortabilityReplyGivesItsOperatorOr255()
        {
            // A known entry is expected to map to its operator, while text and an entry outside
            // the dictionary both give 255.
            var server = new ServerPortabilidade(ServerPortabilidade.ChosenServer.Vertele);
            Assert.Equal(41, server.GetDictionaryEntry("55341"));
            Assert.Equal(255, server.GetDictionaryEntry("nada"));
            Assert.Equal(255, server.GetDictionaryEntry("55211"));
        }

        [Fact]
        public void ParsedEntryOfANumberOutsideTheDictionaryGivesItsOperator()
        {
            var server = new ServerPortabilidade(ServerPortabilidade.ChosenServer.Vertele);
            // With fixed lines allowed, the parsed lookup is expected to give an operator where
            // GetDictionaryEntry gives 255: "55211" yields 11 here against 255 in the test above.
            server.SetAllowFixe(true);
            Assert.Equal(99, server.GetDictionaryEntryParsed("55399").DicionaryEntry);
            Assert.Equal(11, server.GetDictionaryEntryParsed("55211").DicionaryEntry);
        }

        [Fact]
        public void IsNumericIsFalseForLettersWithADigit()
        {
            Assert.False(Valida.IsNumeric("abc1"));
            Assert.True(Valida.IsNumeric("1198"));
        }

        [Fact]
        public void PortabilityInitialisationErrorIsWrittenToTheCallLog()
        {
            // The log name carries the IP, so the file is deleted first and only what this call
            // writes is read.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "callLog 10.0.0.27.log");
            File.Delete(log);
            // Logging is on only for this call and off again in finally, so other tests never
            // write call logs.
            Logger.SaveLogConfig(true);
            try { Logger.Call("10.0.0.27", Logger.CallType.In, "11987654321", 240, 3); }
            finally { Logger.SaveLogConfig(false); }
            string text = File.ReadAllText(log);
            File.Delete(log);
            Assert.Contains("Canal 3 -> 11987654321. Erro de inicialização da portabilidade", text);
        }

        [Fact]
        public void RotatedCallLogKeepsTheWholeIp()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string log = Path.Combine(dir, "callLog 10.0.0.44.log");
            // The log already holds 1024 * 1024 bytes before OpenLogFile. The assertion expects a
            // rotated name whose text before the bracket still holds all four parts of the IP.
            File.WriteAllBytes(log, new byte[1024 * 1024]);
            using (Logger.OpenLogFile(log, 1)) { }
            Assert.Contains(Directory.GetFiles(dir), f => Path.GetFileName(f).StartsWith("callLog 10.0.0.44 ["));
        }

        static readonly Func<object, object> Same = o => o;
        /// <summary>
        /// The save handler adds one identity-mapped ListItem per given value. The load shape has
        /// three empty slots, so a load returns three fields.
        /// </summary>
        static LoadSave Settings(params object[] values)
        {
            return new LoadSave(save => { foreach (var v in values) save.Add(new ListItem(v, Same)); },
                () => new List<ListItem> { new ListItem(null, Same), new ListItem(null, Same), new ListItem(null, Same) });
        }

        [Fact]
        public void SaveOnAFreshInstanceWritesWhatTheHandlerGives()
        {
            string path = Path.GetTempFileName();
            Assert.True(Settings("a", "b", "c").Save(path));
            // Values are expected to be joined with semicolons in the order given. Trim drops any
            // trailing line break.
            Assert.Equal("a;b;c", File.ReadAllText(path).Trim());
        }

        [Fact]
        public void ANullSettingKeepsTheFieldsInPlace()
        {
            string path = Path.GetTempFileName();
            var settings = Settings("a", null, "c");
            settings.Save(path);
            // A null value is expected back as an empty string in its own slot, which keeps "c"
            // third.
            Assert.Equal(new object[] { "a", "", "c" }, settings.Load(path));
        }

        [Fact]
        public void SaveAndCsvWriteToAMissingFolderReportFailure()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "dados");
            Assert.False(Settings("a", "b", "c").Save(path));
            // Both calls are expected to return false, not throw, when the folder does not exist.
            Assert.False(new CSV().Write(path, new List<string[]> { new[] { "a", "b" } }, 2));
        }

        [Fact]
        public void InvalidActivationCodeIsRefused()
        {
            var control = new LicenseControl();
            Assert.False(control.AddLicense("0011223344556677", "not-a-code"));
            Assert.Empty(control.GetAllLicenses());
        }
    }
}
