/*
 * Tests that the evaluation end date, kept either in a file or in a registry value, does not move
 * and that a hand-edited store gives -1. It also checks that malformed product keys are refused
 * and leave no valid key behind. The constructor points the app folder and registry subkey at
 * throwaway places, and Dispose removes both.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace SpeedyCSVConverter
{
    public class LicenceTests : IDisposable
    {
        private readonly string strFolder = TestSetup.NewFolder();

        public LicenceTests()
        {
            // A subfolder, so that "\spc.sll" stays inside strFolder with or without MONO_IOMAP.
            AppSetting.strDefaultPath = Path.Combine(strFolder, "app");
            Directory.CreateDirectory(AppSetting.strDefaultPath);
            AppSetting.strSubKeyAdress = @"Software\CsvConverterTests";
        }

        public void Dispose()
        {
            // Passing false means a subkey that was never created raises no error.
            Registry.CurrentUser.DeleteSubKeyTree(AppSetting.strSubKeyAdress, false);
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void FileEvaluationKeepsItsEndDateAndRefusesATamperedFile()
        {
            EvulationSet objEvulationSet = new EvulationSet();
            Assert.Equal("30", objEvulationSet.SRCCheckSetEvaluation(30));
            // The second call asks for only 10 days but still gets 30, because the end date stored
            // by the first call wins.
            Assert.Equal("30", objEvulationSet.SRCCheckSetEvaluation(10));
            // A plain date written over the stored value is refused with -1.
            File.WriteAllText(AppSetting.strDefaultPath + @"\spc.sll", "2999-12-31");
            Assert.Equal("-1", objEvulationSet.SRCCheckSetEvaluation(30));
        }

        [Fact]
        public void RegistryEvaluationKeepsItsEndDateAndRefusesATamperedValue()
        {
            EvulationSet objEvulationSet = new EvulationSet();
            Assert.Equal("30", objEvulationSet.CheckSetEvaluation(30));
            Assert.Equal("30", objEvulationSet.CheckSetEvaluation(10));
            Registry.CurrentUser.CreateSubKey(AppSetting.strSubKeyAdress).SetValue("SP", "2999-12-31");
            Assert.Equal("-1", objEvulationSet.CheckSetEvaluation(30));
        }

        [Theory]
        [InlineData("ABCDE-FGHJK")]
        [InlineData("ABCDE-FGHJK-LMNPQ-RSTUV-WXYZ1")]
        [InlineData("99999-99999-99999-99999-999999")]
        public void InvalidKeysAreRefusedAndNotStored(string strKey)
        {
            Assert.False(ProductKey.SRCTestAndRegisterKey(strKey, Program.KeyChars));
            Assert.False(ProductKey.TestAndRegisterKey(strKey, Program.KeyChars));
            // After the failed registrations, no valid key is found in the test subkey.
            Assert.False(ProductKey.SRCValidateKey(Program.KeyChars));
            Assert.False(ProductKey.ValidateKey(Program.KeyChars));
        }
    }
}
