/*
 * Turns a delimited text file into the shared table AppSetting.dtOutput and reshapes it by the
 * settings tables in AppSetting.dsCS. RunCP drives a fixed order: ImportFile reads lines and
 * splits them with CSVSplit, and default column settings are created if none exist. ColumnSetting
 * then renames, adds, reorders, truncates and drops columns, and Sort, RunReplace and
 * RunFilterOnConvertedData each rebuild or edit the table. SetDataType finally retypes columns.
 * Each stage works on the table the one before left, and most are switched on by a flag in the
 * first ConversionSetting row. Errors are either shown in a message box, letting later stages run,
 * or rethrown with the stage name.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace SpeedyCSVConverter
{
    class InputFunctions
    {
        //Main processing for Converter in Comand Line Version
        public void RunCP(string strInputFilePath, string strDelimiter, string strWrapper,int intHeaderInLine,bool boolThrowErrorMessage)
        {
            // Reset clears rows, columns and constraints of the shared table, so nothing from an
            // earlier run survives even if the import below fails.
            AppSetting.dtOutput.Reset();
            try
            {
                AppSetting.dtOutput = ImportFile(strInputFilePath,strDelimiter,strWrapper,intHeaderInLine);
            }
            catch (Exception ex)
            {
                // With boolThrowErrorMessage false the error is shown and processing goes on with
                // whatever dtOutput holds; with true the caller gets an exception whose message
                // starts with the stage name, as in every block below.
                if (boolThrowErrorMessage == false)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                else
                {
                    throw new Exception("File Error: " + ex.Message, ex);
                }
            }
            try
            {
                // Settings are generated only when the ColumnSetting table is empty, so settings
                // loaded beforehand are kept as they are.
                if (AppSetting.dsCS.Tables["ColumnSetting"].Rows.Count == 0)
                {
                    //Set up the default setting if column setting is not loaded
                    for (int i = 0; i < AppSetting.dtOutput.Columns.Count; i++)
                    {
                        // One enabled row per imported column, typed String, with the column name
                        // placed in two of the fields; the values follow the column order of the
                        // ColumnSetting table.
                        AppSetting.dsCS.Tables["ColumnSetting"].Rows.Add(new object[]{
                            true,
                            AppSetting.dtOutput.Columns[i].ColumnName,
                            "String",
                            "0",
                            "0",
                            "",
                            false,
                            AppSetting.dtOutput.Columns[i].ColumnName,
                            "50",
                            "LEFT",
                            "CHAR(n)",
                            "255",
                            "",
                            "0",
                            "LEFT"});
                    }
                }
                //Column Setting
                ColumnSetting();
            }
            catch (Exception ex)
            {
                if (boolThrowErrorMessage == false)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Column Setting Error");
                }
                else
                {
                    throw new Exception("Column Setting Error: " + ex.Message, ex);
                }
            }
            try
            {
                //Sort
                Sort();

            }
            catch (Exception ex)
            {
                if (boolThrowErrorMessage == false)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Sort Error");
                }
                else
                {
                    throw new Exception("Sort Error: " + ex.Message, ex);
                }
            }
            try
            {
                //Run Replace on converted data
                RunReplace();
            }
            catch (Exception ex)
            {
                if (boolThrowErrorMessage == false)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Replace Error");
                }
                else
                {
                    throw new Exception("Replace Error: " + ex.Message, ex);
                }
            }
            try
            {
                //Run Filter on converted data
                RunFilterOnConvertedData();
            }
            catch (Exception ex)
            {
                if (boolThrowErrorMessage == false)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Filter Error");
                }
                else
                {
                    throw new Exception("Filter Error: " + ex.Message, ex);
                }
            }
            try
            {
                //Converted data types
                SetDataType();
            }
            catch (Exception ex)
            {
                if (boolThrowErrorMessage == false)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Column Type Error");
                }
                else
                {
                    throw new Exception("Column Type Error: " + ex.Message, ex);
                }
            }

        }
        //Import a CSV file
        public DataTable ImportFile(string strInputFilePath, string strDelimiter, string strWrapper, int intHeaderInLine)
        {
            int intColumnCounter = 0;
            DataTable dt = new DataTable();
            int intLineNumber = 0;
            using (StreamReader sr = new StreamReader(strInputFilePath))
            {
                while (sr.Peek() >= 0)
                {
                    string strLine = sr.ReadLine();
                    // Reading stops at the first empty or whitespace-only line, and anything after
                    // it is ignored.
                    if (strLine.Trim() == "")
                    {
                        break;
                    }
                    string[] strRow;
                    // With intHeaderInLine 0 the first line only fixes the column count, naming
                    // columns Column1, Column2 and so on, and the check further down also keeps it
                    // as data.
                    if (intHeaderInLine == 0 & intLineNumber == 0)
                    {
                        //build table from csv data
                        if (strDelimiter == "")
                        {
                            // With no delimiter the line is split on the character █, so a line
                            // without that character becomes a single field.
                            strRow = CSVSplit(strLine, "█", strWrapper);
                        }
                        else
                        {
                            strRow = CSVSplit(strLine, strDelimiter, strWrapper);
                        }
                        intColumnCounter = strRow.GetLength(0);
                        for (int intCounter = 0; intCounter < intColumnCounter; intCounter++)
                        {
                            //store heading
                            dt.Columns.Add(("Column" + (intCounter + 1).ToString()), typeof(string));
                        }
                    }
                    // With intHeaderInLine n above 0, the line at index n - 1 supplies the column
                    // names; for example n = 2 ignores the first line, takes names from the second
                    // and keeps lines from the third on. A repeated header name makes Columns.Add
                    // throw, which RunCP reports as a file error.
                    if (intHeaderInLine > 0 & intLineNumber == intHeaderInLine - 1)
                    {
                        //build table from csv data
                        if (strDelimiter == "")
                        {
                            strRow = CSVSplit(strLine, "█", strWrapper);
                        }
                        else
                        {
                            strRow = CSVSplit(strLine, strDelimiter, strWrapper);
                        }
                        intColumnCounter = strRow.GetLength(0);
                        for (int intCounter = 0; intCounter < intColumnCounter; intCounter++)
                        {
                            //store heading
                            dt.Columns.Add(strRow[intCounter], typeof(string));
                        }
                    }
                    if (intLineNumber >= intHeaderInLine)
                    {
                        if (strDelimiter == "")
                        {
                            strRow = CSVSplit(strLine, "█", strWrapper);
                        }
                        else
                        {
                            strRow = CSVSplit(strLine, strDelimiter, strWrapper);
                        }
                        intColumnCounter = strRow.GetLength(0);
                        // A row with more fields than the table has columns adds columns named by
                        // position, so a fifth field in a four-column table adds Column5; in
                        // shorter rows the remaining cells stay DBNull.
                        if (intColumnCounter > dt.Columns.Count)
                        {
                            for (int intCounter = dt.Columns.Count; intCounter < intColumnCounter; intCounter++)
                            {
                                //store heading
                                dt.Columns.Add(("Column" + (intCounter + 1).ToString()), typeof(string));
                            }
                        }
                        DataRow dr = dt.NewRow();
                        for (int intCounter = 0; intCounter < intColumnCounter; intCounter++)
                        {
                            //store data
                            dr[intCounter] = strRow[intCounter];
                        }
                        dt.Rows.Add(dr);
                    }
                    intLineNumber++;
                }
                dt.Dispose();
                sr.Close();
                sr.Dispose();
            }
            return dt;
        }
        //Split the data of CSV and store in array
        string[] CSVSplit(string strInput, string strDelimiter, string strWrapper)
        {
            // A delimiter given as the two characters backslash and t means a tab.
            if (strDelimiter == @"\t")
            {
                strDelimiter = "\t";
            }
            // The padding space lets the look-ahead at intCounter + 1 read one position past the
            // last real character; the final step below moves back over it before cutting the last
            // field.
            if (strWrapper != "")
            {
                strInput += " ";
            }
            string[] strReturn = new string[0];
            int intCounter = 0;
            int intColumnCounter = 0;
            int intSubStart = 0;
            try
            {
                if (strWrapper == "")
                {
                    //if no wrapper
                    for (intCounter = 0; intCounter < strInput.Length; intCounter++)
                    {
                        // Only the first character of strDelimiter is compared; for example
                        // "a,b,,c" with "," gives a, b, an empty string and c.
                        if (strInput[intCounter] == strDelimiter[0])
                        {
                            Array.Resize(ref strReturn, strReturn.Length + 1);
                            strReturn[intColumnCounter] = strInput.Substring(intSubStart, intCounter - intSubStart);
                            intSubStart = intCounter + 1;
                            intColumnCounter++;
                        }
                    }
                    //add last columnstring
                    Array.Resize(ref strReturn, strReturn.Length + 1);
                    // The text after the last delimiter, possibly empty, is the final field, so n
                    // delimiters give n + 1 fields.
                    strReturn[intColumnCounter] = strInput.Substring(intSubStart, intCounter - intSubStart);
                }
                bool boolWrapper = false;
                // In wrapped mode, a field opened by the wrapper ends only where the wrapper is
                // followed by the delimiter. Delimiters inside such a field are kept as text
                // because the delimiter test below requires boolWrapper to be false.
                if (strWrapper != "")
                {
                    //if wrapper exists
                    if (strInput[intCounter] == strWrapper[0])
                    {
                        //if first char is a wrapper
                        intCounter++;
                        // Skips the opening wrapper so the first field's text starts after it.
                        intSubStart++;
                        boolWrapper = true;
                    }
                    while (intCounter < strInput.Length)
                    {
                        // An unwrapped field ends at the next delimiter.
                        if (strInput[intCounter] == strDelimiter[0] & boolWrapper == false)
                        {
                            //no preceeding wrapper and is a delimiter
                            if (strInput[intSubStart] == strWrapper[0])
                            {
                                intSubStart++;
                            }
                            Array.Resize(ref strReturn, strReturn.Length + 1);
                            strReturn[intColumnCounter] = strInput.Substring(intSubStart, intCounter - intSubStart);
                            // If the next field starts with the wrapper, wrapped mode is switched
                            // on; the line after this block then sets intSubStart just past that
                            // wrapper.
                            if (strInput[intCounter + 1] == strWrapper[0])
                            {
                                //look ahead for wrapper, set start if present
                                intCounter++;
                                intSubStart++;
                                boolWrapper = true;
                            }
                            intSubStart = intCounter + 1;
                            intColumnCounter++;
                        }
                        else if (strInput[intCounter] == strWrapper[0] && strInput[intCounter + 1] == strDelimiter[0])
                        {
                            //wrapper with a delimiter
                            Array.Resize(ref strReturn, strReturn.Length + 1);
                            // The field is the text between the opening and closing wrapper;
                            // tracing "a",b gives a, after which intCounter skips the closing
                            // wrapper and the delimiter to reach b.
                            strReturn[intColumnCounter] = strInput.Substring(intSubStart, intCounter - intSubStart);

                            intCounter++;
                            intCounter++;
                            //check if last column, or start of next column wrapped
                            if (strInput[intCounter] == strWrapper[0] && strInput[intCounter + 1] == strWrapper[0])
                            {
                                // Two wrappers at the start of the next field leave the second one
                                // as that field's first character.
                                intSubStart = intCounter + 1;
                                boolWrapper = true;
                            }
                            else if (strInput[intCounter] == strWrapper[0])
                            {
                                intCounter++;
                                intSubStart = intCounter;
                                boolWrapper = true;
                            }
                            else
                            {
                                // The next field is unwrapped; stepping back one makes the loop's
                                // increment land on its first character, which in the "a",b trace
                                // is b.
                                boolWrapper = false;
                                intCounter--;
                                intSubStart = intCounter + 1;
                            }
                            intColumnCounter++;
                        }
                        intCounter++;
                    }
                    //Add the last column string to array
                    intCounter--;
                    intCounter--;
                    if (strInput[intCounter] == strWrapper[0])
                    {
                        Array.Resize(ref strReturn, strReturn.Length + 1);
                        strReturn[intColumnCounter] = strInput.Substring(intSubStart, intCounter - intSubStart);
                    }
                    else
                    {
                        intCounter++;
                        Array.Resize(ref strReturn, strReturn.Length + 1);
                        strReturn[intColumnCounter] = strInput.Substring(intSubStart, intCounter - intSubStart);
                    }
                }
            }
            catch
            {
                // Any indexing error while scanning abandons the split and returns the whole input
                // as one field, padding space included.
                return new string[] { strInput };
            }
            return strReturn;
        }
        //Column Function
        public void ColumnSetting()
        {
            //Rename Column
            if (Convert.ToBoolean(AppSetting.dsCS.Tables["ConversionSetting"].Rows[0]["ColumnsEnable"]) == true)
            {
                // All steps below run only when ColumnsEnable in the first ConversionSetting row
                // is true. This first step renames the output column carrying a setting row's
                // OrgColumnName to that row's ColumnName.
                for (int intCounter = 0; intCounter < AppSetting.dsCS.Tables["ColumnSetting"].Rows.Count; intCounter++)
                {
                    if (AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ColumnName"]
                        != AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["OrgColumnName"])
                    {
                        for (int intCounter2 = 0; intCounter2 < AppSetting.dtOutput.Columns.Count; intCounter2++)
                        {
                            if (AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["OrgColumnName"].ToString()
                                == AppSetting.dtOutput.Columns[intCounter2].ColumnName)
                            {
                                AppSetting.dtOutput.Columns[intCounter2].ColumnName = AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ColumnName"].ToString();
                            }
                        }
                    }
                }
                // Extra columns are appended at the end, and every existing row gets the
                // configured default value as text.
                for (int intCounter = 0; intCounter < AppSetting.dsCS.Tables["ColumnSetting"].Rows.Count; intCounter++)
                {
                    // An extra column whose name already exists in the output makes Columns.Add
                    // throw, which RunCP reports as a column setting error.
                    if (Convert.ToBoolean(AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ExtraColumn"]) == true)
                    {
                        string strColumnName = AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ColumnName"].ToString();
                        string strDefaultValue = AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["DefaultValue"].ToString();
                        //If column is extra then add column with default values
                        AppSetting.dtOutput.Columns.Add(strColumnName, typeof(String));
                        for (int intCounter2 = 0; intCounter2 < AppSetting.dtOutput.Rows.Count; intCounter2++)
                        {
                            AppSetting.dtOutput.Rows[intCounter2][strColumnName] = strDefaultValue;
                        }
                    }
                }
                for (int intCounter = 0; intCounter < AppSetting.dsCS.Tables["ColumnSetting"].Rows.Count; intCounter++)
                {
                    // Moves each output column to the index of its setting row, so the output
                    // order comes to follow the ColumnSetting row order.
                    for (int intCounter2 = 0; intCounter2 < AppSetting.dtOutput.Columns.Count; intCounter2++)
                    {
                        if (AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ColumnName"].ToString()
                            == AppSetting.dtOutput.Columns[intCounter2].ColumnName)
                        {
                            // SetOrdinal shifts the columns between the old and new positions;
                            // moving the column at index 3 to 0 pushes columns 0, 1 and 2 one
                            // place right.
                            if (intCounter != intCounter2)
                            {
                                //if current column position is not equal 
                                //to required position, then change
                                AppSetting.dtOutput.Columns[intCounter2].SetOrdinal(intCounter);
                                AppSetting.dtOutput.AcceptChanges();
                                //restart counter since columns have changed
                                intCounter = 0;
                            }
                        }
                    }
                }
                for (int intCounter = 0; intCounter < AppSetting.dsCS.Tables["ColumnSetting"].Rows.Count; intCounter++)
                {
                    for (int intCounter2 = 0; intCounter2 < AppSetting.dtOutput.Columns.Count; intCounter2++)
                    {
                        // For String columns with a SizeWidth other than "0", longer values are
                        // cut to that width; width 3 turns "abcdef" into "abc". The width is
                        // parsed as a 16-bit integer, so text that is not a number up to 32767
                        // throws.
                        if (AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ColumnName"].ToString()
                            == AppSetting.dtOutput.Columns[intCounter2].ColumnName
                            && AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["SizeWidth"].ToString() != "0"
                            && AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["Type"].ToString() == "String")
                        {
                            for (int intCounter3 = 0; intCounter3 < AppSetting.dtOutput.Rows.Count; intCounter3++)
                            {
                                if (AppSetting.dtOutput.Rows[intCounter3][intCounter2].ToString().Length > Convert.ToInt16(AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["SizeWidth"]))
                                {
                                    AppSetting.dtOutput.Rows[intCounter3][intCounter2] =
                                        AppSetting.dtOutput.Rows[intCounter3][intCounter2].ToString().Substring(0, Convert.ToInt16(AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["SizeWidth"]));
                                }
                            }
                            // Values are already truncated, so they fit the new MaxLength; a
                            // failure here is ignored and leaves MaxLength as it was.
                            try
                            {
                                AppSetting.dtOutput.Columns[intCounter2].MaxLength = Convert.ToInt16(AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["SizeWidth"]);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Drops every output column whose setting has Use false; these columns are then
                // gone for sorting, replacing, filtering and SetDataType.
                for (int intCounter = AppSetting.dsCS.Tables["ColumnSetting"].Rows.Count - 1; intCounter >= 0; intCounter--)
                {
                    if (Convert.ToBoolean(AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["Use"]) == false)
                    {
                        for (int intCounter2 = 0; intCounter2 < AppSetting.dtOutput.Columns.Count; intCounter2++)
                        {
                            if (AppSetting.dsCS.Tables["ColumnSetting"].Rows[intCounter]["ColumnName"].ToString()
                                == AppSetting.dtOutput.Columns[intCounter2].ColumnName)
                            {
                                //remove column if "use" is false
                                AppSetting.dtOutput.Columns.RemoveAt(intCounter2);
                            }
                        }
                    }
                }
            }
        }
        //Sort
        public void Sort()
        {
            // Builds a DataView sort expression from the SortSetting rows in table order; rows
            // (City, Ascending) and (Age, Descending) give "City asc, Age desc", and rows with any
            // other SortType are skipped.
            if (Convert.ToBoolean(AppSetting.dsCS.Tables["ConversionSetting"].Rows[0]["SortEnable"]) == true)
            {
                string strSort = "";
                for (int intCounter = 0; intCounter < AppSetting.dsCS.Tables["SortSetting"].Rows.Count; intCounter++)
                {
                    if (AppSetting.dsCS.Tables["SortSetting"].Rows[intCounter]["SortType"].ToString() == "Ascending")
                    {
                        string strColumn = AppSetting.dsCS.Tables["SortSetting"].Rows[intCounter]["ColumnName"].ToString();
                        if (strSort == "")
                        {
                            // A column name missing from the output gives a null column here, so
                            // the access throws and RunCP reports it as a sort error.
                            strSort = AppSetting.dtOutput.Columns[strColumn].ColumnName + " asc";
                        }
                        else
                        {
                            strSort = strSort + ", " + AppSetting.dtOutput.Columns[strColumn].ColumnName + " asc";
                        }
                    }
                    if (AppSetting.dsCS.Tables["SortSetting"].Rows[intCounter]["SortType"].ToString() == "Descending")
                    {
                        string strColumn = AppSetting.dsCS.Tables["SortSetting"].Rows[intCounter]["ColumnName"].ToString();
                        if (strSort == "")
                        {
                            strSort = AppSetting.dtOutput.Columns[strColumn].ColumnName + " desc";
                        }
                        else
                        {
                            strSort = strSort + ", " + AppSetting.dtOutput.Columns[strColumn].ColumnName + " desc";
                        }
                    }
                }
                // If no row matched, the sort string stays empty and the rows keep their file
                // order.
                DataView sortedView = AppSetting.dtOutput.DefaultView;
                sortedView.Sort = strSort;
                // ToTable copies the view's rows, in sorted order, into a new table that replaces
                // dtOutput.
                AppSetting.dtOutput = sortedView.ToTable();
                AppSetting.dtOutput.AcceptChanges();
            }
        }
        //Filter
        public void RunFilterOnConvertedData()
        {
            if (Convert.ToBoolean(AppSetting.dsCS.Tables["ConversionSetting"].Rows[0]["FilterEnable"]) == true)
            {
                DataView dv = AppSetting.dtOutput.DefaultView;
                // FilterString is a DataView RowFilter expression such as City = 'Paris'. Only
                // matching rows are copied into the new dtOutput, and a malformed expression
                // throws, reported as a filter error.
                dv.RowFilter = AppSetting.dsCS.Tables["ConversionSetting"].Rows[0]["FilterString"].ToString();
                AppSetting.dtOutput = dv.ToTable();
                AppSetting.dtOutput.AcceptChanges();
            }
        }
        //Replace
        public void RunReplace()
        {
            if (Convert.ToBoolean(AppSetting.dsCS.Tables["ConversionSetting"].Rows[0]["ReplaceEnable"]) == true)
            {
                for (int intCounter = 0; intCounter < AppSetting.dsCS.Tables["Replace"].Rows.Count; intCounter++)
                {
                    // A replace row is used only when Column, ReplaceType and Search are all set;
                    // rows run in table order, so a later rule sees text already changed by
                    // earlier ones.
                    if (AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Column"] != DBNull.Value
                        & AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["ReplaceType"] != DBNull.Value
                        & AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Search"] != DBNull.Value)
                    {
                        if (AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Replace"] == DBNull.Value)
                        {
                            // A missing replacement becomes an empty string, written back into the
                            // settings row, which makes the rule delete the matched text.
                            AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Replace"] = "";
                        }
                        // REGEX treats Search as a .NET regular expression and Replace as its
                        // substitution pattern, so $1 refers to a group; NORMAL replaces literal
                        // text, and any other type is ignored.
                        if (AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["ReplaceType"].ToString() == "REGEX")
                        {
                            ColumnRegExReplace(AppSetting.dtOutput,
                                AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Column"].ToString(),
                                AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Search"].ToString(),
                                AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Replace"].ToString());
                        }
                        else if (AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["ReplaceType"].ToString() == "NORMAL")
                        {
                            ColumnReplace(AppSetting.dtOutput,
                                AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Column"].ToString(),
                                AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Search"].ToString(),
                                AppSetting.dsCS.Tables["Replace"].Rows[intCounter]["Replace"].ToString(),
                                "RplAll");
                        }
                    }
                }
            }
        }
        //Regular Expression Replace
        private void ColumnRegExReplace(DataTable dt, string strColumn, string strSearch, string strReplace)
        {
            for (int intCounter = 0; intCounter < dt.Rows.Count; intCounter++)
            {
                string strString = dt.Rows[intCounter][strColumn].ToString();
                // Every row of the column is rewritten; search \d+ with replacement # turns
                // "a12b3" into "a#b#", and a DBNull cell is written back as an empty string.
                strString = Regex.Replace(strString, strSearch, strReplace);
                dt.Rows[intCounter][strColumn] = strString;
            }
        }
        //Normal Replace
        private void ColumnReplace(DataTable dt, string strColumn, string strSearch, string strReplace, string strReplaceFunction)
        {
            string strSearchValue = strSearch;
            string strSearchColumn = strColumn;
            // The name is bracketed so that names with spaces or operator characters work inside
            // the Select expression.
            strColumn = "[" + strColumn + "]";
            strSearch = EscapeLikeValue(strSearch);
            // The LIKE query only narrows which rows are visited; the change itself is
            // String.Replace of every occurrence, so search "ab" with replacement "x" turns
            // "abcab" into "xcx".
            DataRow[] rows = dt.Select(strColumn + " LIKE '%" + strSearch + "%'");
            for (int intCounter = 0; intCounter < rows.Length; intCounter++)
            {
                rows[intCounter][strSearchColumn] = rows[intCounter][strSearchColumn].ToString().Replace(strSearchValue, strReplace);
            }
        }
        /// <summary>
        /// Makes search text literal inside a DataTable LIKE pattern: %, *, [ and ] are each
        /// wrapped in brackets and a single quote is doubled, so 50%'s becomes 50[%]''s.
        /// </summary>
        private string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                switch (c)
                {
                    case ']':
                    case '[':
                    case '%':
                    case '*':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
        //Change the Data types
        public void SetDataType()
        {
            // Works on a copy so rows can be removed without changing the stored settings.
            DataTable dt = AppSetting.dsCS.Tables["ColumnSetting"].Copy();
            bool boolDcolumn = false;
            for (int intCounter = 0; intCounter < dt.Rows.Count; intCounter++)
            {
                if (Convert.ToBoolean(dt.Rows[intCounter]["Use"]) == true
                    && dt.Rows[intCounter]["Type"].ToString() != "String")
                {
                    boolDcolumn = true;
                }
                if (Convert.ToBoolean(dt.Rows[intCounter]["Use"]) == false)
                {
                    // Settings with Use false are removed, matching the columns ColumnSetting
                    // dropped, so the row at index i is used for output column i below; stepping
                    // the counter back rechecks the index the next row moves into.
                    dt.Rows[intCounter].Delete();
                    intCounter--;
                }
            }
            // If every used column is String, the table is left as it is.
            if (boolDcolumn == true)
            {
                DataTable dtClone = AppSetting.dtOutput.Clone();
                for (int intCounter = 0; intCounter < dt.Rows.Count; intCounter++)
                {
                    if (Convert.ToBoolean(dt.Rows[intCounter]["Use"]) == true
                    && dt.Rows[intCounter]["Type"].ToString() != "String")
                    {
                        // Numeric becomes double, Date becomes DateTime and Logical becomes
                        // Boolean; other type names keep the column as String.
                        if (dt.Rows[intCounter]["Type"].ToString() == "Numeric")
                        {
                            dtClone.Columns[intCounter].DataType = typeof(double);
                        }
                        if (dt.Rows[intCounter]["Type"].ToString() == "Date")
                        {
                            dtClone.Columns[intCounter].DataType = typeof(DateTime);
                        }
                        if (dt.Rows[intCounter]["Type"].ToString() == "Logical")
                        {
                            dtClone.Columns[intCounter].DataType = typeof(Boolean);
                        }
                    }
                }
                foreach (DataRow dr in AppSetting.dtOutput.Rows)
                {
                    // ImportRow converts each string value to the new column type; a value that
                    // cannot be converted throws and is reported as a column type error.
                    dtClone.ImportRow(dr);
                }
                AppSetting.dtOutput.Reset();
                // The shared table becomes a copy of the retyped clone, which keeps the column
                // names and order of the previous output.
                AppSetting.dtOutput = dtClone.Copy();
                dtClone.Reset();
            }
        }
    }
}
