/*
 * Runs the built assembly as a child process under mono and captures its standard output, standard
 * error and exit code. Three cases are covered: a full conversion driven by an XML settings file,
 * the error path for a missing input file, and refusal once the evaluation has ended. The last
 * case writes and then restores the spc.sll file beside the executable, so a real stored value
 * survives the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SpeedyCSVConverter
{
    // Runs the built CsvConverter.exe under mono, as the README does.
    public class ProgramTests : IDisposable
    {
        private readonly string strFolder = TestSetup.NewFolder();

        public void Dispose()
        {
            Directory.Delete(strFolder, true);
        }

        private int Run(string strArguments, out string strOutput, out string strError)
        {
            // The assembly path is quoted so that a path with spaces stays one argument.
            ProcessStartInfo objStart = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" " + strArguments);
            objStart.UseShellExecute = false;
            objStart.RedirectStandardOutput = true;
            objStart.RedirectStandardError = true;
            // Lets mono resolve the program's backslash paths, such as the "\spc.sll" store.
            objStart.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process objProcess = Process.Start(objStart))
            {
                // Standard output is read to the end before standard error, and WaitForExit only
                // follows once both are drained.
                strOutput = objProcess.StandardOutput.ReadToEnd();
                strError = objProcess.StandardError.ReadToEnd();
                objProcess.WaitForExit();
                return objProcess.ExitCode;
            }
        }

        [Fact]
        public void ConvertsTheReadmeExample()
        {
            string strInput = Path.Combine(strFolder, "customers.csv");
            string strSettings = Path.Combine(strFolder, "settings.xml");
            File.WriteAllText(strInput, "Name,City,Amount\nBob,Paris,12.5\nAnn,Rome,7\nCid,Oslo,30\n");
            File.WriteAllText(strSettings,
                "<ConversionProcessSetting>\n" +
                "  <ConversionSetting>\n" +
                "    <Delimiter>,</Delimiter>\n" +
                "    <Wrapper>\"</Wrapper>\n" +
                "    <HeaderInLine>1</HeaderInLine>\n" +
                "    <FilterString>City &lt;&gt; 'Rome'</FilterString>\n" +
                "    <FilterManual>true</FilterManual>\n" +
                "    <FilterEnable>true</FilterEnable>\n" +
                "    <ReplaceEnable>false</ReplaceEnable>\n" +
                "    <ColumnsEnable>true</ColumnsEnable>\n" +
                "    <SortEnable>true</SortEnable>\n" +
                "  </ConversionSetting>\n" +
                "  <ColumnSetting>\n" +
                "    <Use>true</Use>\n" +
                "    <ColumnName>Customer</ColumnName>\n" +
                "    <OrgColumnName>Name</OrgColumnName>\n" +
                "    <Type>String</Type>\n" +
                "    <SizeWidth>0</SizeWidth>\n" +
                "    <ExtraColumn>false</ExtraColumn>\n" +
                "  </ColumnSetting>\n" +
                "  <SortSetting>\n" +
                "    <ColumnName>City</ColumnName>\n" +
                "    <SortType>Ascending</SortType>\n" +
                "  </SortSetting>\n" +
                "</ConversionProcessSetting>\n");
            string strOutput;
            string strError;
            Assert.Equal(0, Run("\"" + strInput + "\" \"" + strSettings + "\"", out strOutput, out strError));
            // The filter drops Ann (Rome), the sort puts Oslo before Paris, and Name is renamed
            // Customer; City and Amount stay although no ColumnSetting row names them.
            Assert.Equal("Customer\tCity\tAmount\nCid\tOslo\t30\nBob\tParis\t12.5\n", strOutput);
        }

        [Fact]
        public void MissingInputFileEndsWithFileError()
        {
            string strOutput;
            string strError;
            Assert.Equal(1, Run("\"" + Path.Combine(strFolder, "missing.csv") + "\"", out strOutput, out strError));
            Assert.Contains("File Error", strError);
        }

        [Fact]
        public void RefusesToRunAfterTheEvaluationPeriodAndAnInvalidKey()
        {
            // The program keeps spc.sll in its startup folder, so any existing file is saved here
            // for the finally block.
            string strStored = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "spc.sll");
            string strBefore = File.Exists(strStored) ? File.ReadAllText(strStored) : null;
            string strInput = Path.Combine(strFolder, "in.csv");
            File.WriteAllText(strInput, "a\n1\n");
            string strOutput;
            string strError;
            try
            {
                // An end date of yesterday, encrypted the way the program stores it, leaves a
                // negative day count.
                File.WriteAllText(strStored, new EncDec().Encrypt(DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), "EVALUATION_PASSWORD_PLACEHOLDER"));
                Assert.Equal(1, Run("\"" + strInput + "\"", out strOutput, out strError));
                Assert.Contains("The evaluation period has ended.", strError);
                // Nothing reaches standard output, because the program stops before converting.
                Assert.Equal("", strOutput);
                // "/register" is checked before the evaluation, so it still runs and reports the
                // refused key.
                Assert.Equal(1, Run("/register ABCDE-FGHJK-LMNPQ-RSTUV-WXYZ2", out strOutput, out strError));
                Assert.Equal("Invalid product key.\n", strOutput);
            }
            finally
            {
                // Deletes the file when none existed before, otherwise writes back the saved
                // content.
                if (strBefore == null)
                {
                    File.Delete(strStored);
                }
                else
                {
                    File.WriteAllText(strStored, strBefore);
                }
            }
        }
    }
}
