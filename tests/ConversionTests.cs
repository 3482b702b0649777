/*
 * Drives each conversion stage through InputFunctions.RunCP on small CSV files written to a fresh
 * temp folder. Before each run, the test adds rules to the shared dsCS tables. The constructor
 * resets those tables, so each test starts with no rules and every flag off. Run flattens dtOutput
 * into one string of column names followed by ";"-led rows with "|" between fields, so a single
 * comparison covers names, order and values.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace SpeedyCSVConverter
{
    // Each stage through RunCP, as the program runs it, with its settings rows in dsCS.
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string strFolder = TestSetup.NewFolder();
        private readonly DataRow drSetting;

        public ConversionTests()
        {
            TestSetup.Init();
            // Clears the rules and flags that an earlier test left in the static tables.
            new AppSetting().ResetSettings();
            drSetting = AppSetting.dsCS.Tables["ConversionSetting"].Rows[0];
        }

        public void Dispose()
        {
            Directory.Delete(strFolder, true);
        }

        /// <summary>
        /// Example: the header x,y followed by the row 1,2 yields "x|y;1|2", and an empty field
        /// leaves nothing between two bars.
        /// </summary>
        private string Run(string strCsv, string strDelimiter, string strWrapper, int intHeaderInLine)
        {
            string strInput = Path.Combine(strFolder, "in.csv");
            File.WriteAllText(strInput, strCsv);
            new InputFunctions().RunCP(strInput, strDelimiter, strWrapper, intHeaderInLine, true);
            DataTable dt = AppSetting.dtOutput;
            return string.Join("|", dt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName))
                + string.Concat(dt.Rows.Cast<DataRow>().Select(dr => ";" + string.Join("|", dr.ItemArray)));
        }

        /// <summary>
        /// The row keeps the column's own position; compare the row added in
        /// ColumnSettingsRenameAddOrderCutAndDrop, where true in the seventh place and "x" in the
        /// sixth add a column X that the input lacks, filled with "x".
        /// </summary>
        private void AddColumn(bool boolUse, string strColumnName, string strType, string strSizeWidth, string strOrgColumnName)
        {
            AppSetting.dsCS.Tables["ColumnSetting"].Rows.Add(new object[] { boolUse, strColumnName, strType, strSizeWidth, "0", "", false, strOrgColumnName });
        }

        [Fact]
        public void ImportSplitsWrappedAndEmptyFieldsAndATypedTab()
        {
            // The wrapped "a,b" stays one field despite its comma, and ",," keeps an empty middle
            // field.
            Assert.Equal("x|y|z;a,b||c", Run("x,y,z\n\"a,b\",,c\n", ",", "\"", 1));
            // The delimiter is passed as the two characters backslash and t, and the expected
            // split shows RunCP reading them as a tab.
            Assert.Equal("x|y;1|2", Run("x\ty\n1\t2\n", @"\t", "", 1));
        }

        [Fact]
        public void ImportTakesTheHeaderFromItsLineOrNamesTheColumns()
        {
            // HeaderInLine 2 skips the title line; 0 takes no header and names the columns
            // Column1, Column2.
            Assert.Equal("x|y;1|2", Run("title\nx,y\n1,2\n", ",", "", 2));
            Assert.Equal("Column1|Column2;1|2;3|4", Run("1,2\n3,4\n", ",", "", 0));
        }

        [Fact]
        public void ImportStopsAtABlankLineAndWidensForAWiderRow()
        {
            // The blank line ends reading, so "6,7" is absent; the three-field row adds Column3,
            // and the earlier row gets an empty value there.
            Assert.Equal("x|y|Column3;1|2|;3|4|5", Run("x,y\n1,2\n3,4,5\n\n6,7\n", ",", "", 1));
        }

        [Fact]
        public void ColumnSettingsRenameAddOrderCutAndDrop()
        {
            drSetting["ColumnsEnable"] = true;
            AddColumn(true, "Text", "String", "3", "c");
            AppSetting.dsCS.Tables["ColumnSetting"].Rows.Add(new object[] { true, "X", "String", "0", "0", "x", true, "X" });
            AddColumn(true, "a", "String", "0", "a");
            AddColumn(false, "b", "String", "0", "b");
            // Output follows the ColumnSetting order: c becomes Text cut to 3 characters ("hel"),
            // then the added X, then a; b is dropped because its Use is false.
            Assert.Equal("Text|X|a;hel|x|1", Run("a,b,c\n1,2,hello\n", ",", "", 1));
        }

        [Fact]
        public void SortsOnTwoColumnsAscendingThenDescending()
        {
            drSetting["SortEnable"] = true;
            AppSetting.dsCS.Tables["SortSetting"].Rows.Add(new object[] { "k", "Ascending" });
            AppSetting.dsCS.Tables["SortSetting"].Rows.Add(new object[] { "v", "Descending" });
            // Keys sort first, so the a rows come before the b rows; within each key v runs
            // downward, giving a with 2 then 1 and b with 3 then 1.
            Assert.Equal("k|v;a|2;a|1;b|3;b|1", Run("k,v\nb,1\na,2\nb,3\na,1\n", ",", "", 1));
        }

        [Fact]
        public void ReplacesByRegexAndByLiteralTextWithLikeCharacters()
        {
            drSetting["ReplaceEnable"] = true;
            AppSetting.dsCS.Tables["Replace"].Rows.Add(new object[] { "v", "REGEX", @"(\d+)-(\d+)", "$2-$1" });
            AppSetting.dsCS.Tables["Replace"].Rows.Add(new object[] { "w", "NORMAL", "[50%]", "half" });
            // REGEX swaps the two number groups, so "1-2" becomes "2-1"; NORMAL matches "[50%]"
            // literally, so the bare "50" in the next row stays.
            Assert.Equal("v|w;2-1|a half b;4-3|50", Run("v,w\n1-2,a [50%] b\n3-4,50\n", ",", "", 1));
        }

        [Fact]
        public void FiltersRowsByTheFilterString()
        {
            drSetting["FilterEnable"] = true;
            // A DataTable expression; the quotes compare v as text.
            drSetting["FilterString"] = "v = '2'";
            Assert.Equal("k|v;b|2", Run("k,v\na,1\nb,2\n", ",", "", 1));
        }

        [Fact]
        public void SetsNumericDateAndLogicalTypes()
        {
            drSetting["ColumnsEnable"] = true;
            AddColumn(true, "n", "Numeric", "0", "n");
            AddColumn(true, "d", "Date", "0", "d");
            AddColumn(true, "l", "Logical", "0", "l");
            Run("n,d,l\n1.5,2026-01-02,true\n", ",", "", 1);
            // Numeric, Date and Logical columns hold double, DateTime and bool values.
            Assert.Equal(new object[] { 1.5, new DateTime(2026, 1, 2), true }, AppSetting.dtOutput.Rows[0].ItemArray);
        }

        [Fact]
        public void SetsTheTypeOfAColumnBehindUnusedOnes()
        {
            drSetting["ColumnsEnable"] = true;
            AddColumn(false, "a", "String", "0", "a");
            AddColumn(false, "b", "String", "0", "b");
            AddColumn(true, "n", "Numeric", "0", "n");
            Run("a,b,n\nx,y,7\n", ",", "", 1);
            // The third setting row must reach column n even though the two unused rows before it
            // drop their columns.
            Assert.Equal(typeof(double), AppSetting.dtOutput.Columns["n"].DataType);
        }

        [Fact]
        public void ErrorsNameTheirStage()
        {
            // A missing input file fails with a message that starts with the stage name "File
            // Error:".
            Exception ex = Assert.Throws<Exception>(() => new InputFunctions().RunCP(Path.Combine(strFolder, "missing.csv"), ",", "", 1, true));
            Assert.StartsWith("File Error:", ex.Message);
            AddColumn(true, "n", "Numeric", "0", "n");
            // "abc" cannot become Numeric, so the type stage throws.
            ex = Assert.Throws<Exception>(() => Run("n\nabc\n", ",", "", 1));
            Assert.StartsWith("Column Type Error:", ex.Message);
        }

        [Fact]
        public void ResetSettingsEmptiesTheRulesAndFlagsButKeepsTheDelimiter()
        {
            drSetting["Delimiter"] = ";";
            string[] strFlags = { "FilterManual", "FilterEnable", "ReplaceEnable", "ColumnsEnable", "SortEnable" };
            foreach (string strFlag in strFlags)
            {
                drSetting[strFlag] = true;
            }
            AppSetting.dsCS.Tables["Filter"].Rows.Add(new object[] { "k", "=", "1", "AND" });
            AppSetting.dsCS.Tables["Replace"].Rows.Add(new object[] { "k", "NORMAL", "a", "b" });
            AddColumn(true, "k", "String", "0", "k");
            AppSetting.dsCS.Tables["SortSetting"].Rows.Add(new object[] { "k", "Ascending" });
            // A reset keeps the Delimiter, sets the output sheet and text type, turns off every
            // flag and empties all four rule tables.
            new AppSetting().ResetSettings();
            Assert.Equal(";", drSetting["Delimiter"]);
            DataRow drOutput = AppSetting.dsCS.Tables["OutFormatsSetting"].Rows[0];
            Assert.Equal(new object[] { "Sheet1", "CSV" }, new[] { drOutput["ExcelSheetName"], drOutput["TextType"] });
            Assert.All(strFlags, strFlag => Assert.False((bool)drSetting[strFlag]));
            Assert.All(new[] { "Filter", "Replace", "ColumnSetting", "SortSetting" }, strTable => Assert.Empty(AppSetting.dsCS.Tables[strTable].Rows));
            // Puts the shared row's Delimiter back to empty so that ";" does not carry into later
            // tests.
            drSetting["Delimiter"] = "";
        }

        [Fact]
        public void SetupAppSettingBuildsTheTypeLists()
        {
            // The type lists built by SetupAppSetting have 4 General, 31 MSSQL and 22 MySQL rows.
            Assert.Equal(new[] { 4, 31, 22 }, new[] { "General", "MSSQL", "MySQL" }.Select(strTable => AppSetting.dsAS.Tables[strTable].Rows.Count));
            Assert.Equal(3, AppSetting.dsAS.Tables["MSSQL"].Select("ConvertValue = true").Length);
        }
    }
}
