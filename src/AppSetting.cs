/*
 * Holds the converter's shared configuration as static DataSets and fields, and builds their
 * schemas and starting rows. SetupDataSetdsCS creates the six conversion tables in dsCS.
 * SetupDataDefaultValuedsCS then adds one default row each to ConversionSetting and
 * OutFormatsSetting, and ResetSettings later empties the rule tables and turns off their flags on
 * that row. SetupAppSetting separately fills dsAS with three column-type catalogs. Order matters:
 * the default and reset methods look tables up by name and read row 0, so the schema and default
 * row must exist first, and a second call to either setup method would add tables that are already
 * there.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SpeedyCSVConverter
{
	/// <summary>
	/// The instance methods act only on static members, so the object used to call them holds no
	/// state of its own, and every caller shares the same tables and fields.
	/// </summary>
	class AppSetting
	{
		/// <summary>
		/// Per-conversion settings: a single-row ConversionSetting table, four rule tables and the
		/// output options, all created by SetupDataSetdsCS.
		/// </summary>
		public static DataSet dsCS = new DataSet("ConversionProcessSetting");
		/// <summary>
		/// Column-type catalogs, one table per target (General, MSSQL, MySQL), created and filled
		/// by SetupAppSetting.
		/// </summary>
		public static DataSet dsAS = new DataSet("AppSetting");
		/// <summary>
		/// Static table named Data that nothing in this class fills; SetupDataSetdsCS declares a
		/// local variable with this same name for a different table.
		/// </summary>
		public static DataTable dtOutput = new DataTable("Data");
		public static DataTable dtConversionProcessList = new DataTable();

		public static string strInputFilePath;
		/// <summary>
		/// Base folder for the default input and output folders. It must be set before
		/// SetupDataDefaultValuedsCS runs, because it is concatenated into those paths at that
		/// moment, and changing it later does not update the stored row.
		/// </summary>
		public static string strDefaultPath;

		public static bool boolRefresh;
		public static bool boolConversionProcessSaved;
		public static bool boolEditMode;
		public static bool boolBatchRunning;
		public static string strUniqueString;
		public static string strSubKeyAdress;
		public static string strEvulationDaysLeft;
		public static bool boolDemoMode;
		/// <summary>
		/// Defines the columns of every dsCS table and adds each table to the set. Column order is
		/// positional: SetupDataDefaultValuedsCS passes its defaults as arrays in exactly this
		/// order, so inserting, removing or moving a column here shifts every later default onto
		/// the wrong column. Call it only once, since DataTableCollection.Add throws a
		/// DuplicateNameException when a table with the same name is already in dsCS.
		/// </summary>
		public void SetupDataSetdsCS()
		{
			//CreateConversionDataTable
			DataTable dtConversionSetting = new DataTable("ConversionSetting");
			dtConversionSetting.Columns.Add("Delimiter", typeof(string));
			dtConversionSetting.Columns.Add("Wrapper", typeof(string));
			dtConversionSetting.Columns.Add("FilterString", typeof(string));
			dtConversionSetting.Columns.Add("FilterManual", typeof(bool));
			dtConversionSetting.Columns.Add("FilterEnable", typeof(bool));
			dtConversionSetting.Columns.Add("ReplaceEnable", typeof(bool));
			dtConversionSetting.Columns.Add("ColumnsEnable", typeof(bool));
			dtConversionSetting.Columns.Add("SortEnable", typeof(bool));
			dtConversionSetting.Columns.Add("ConversionName", typeof(string));
			// HeaderInLine is the only integer column in this table; its default is 1.
			dtConversionSetting.Columns.Add("HeaderInLine", typeof(int));
			dsCS.Tables.Add(dtConversionSetting);
			//CreateFilterDataTable
			DataTable dtFilter = new DataTable("Filter");
			dtFilter.Columns.Add("Column", typeof(string));
			dtFilter.Columns.Add("Condition", typeof(string));
			dtFilter.Columns.Add("Value", typeof(string));
			dtFilter.Columns.Add("Operator", typeof(string));
			dsCS.Tables.Add(dtFilter);
			//CreateReplaceDataTable
			DataTable dtReplace = new DataTable("Replace");
			dtReplace.Columns.Add("Column", typeof(string));
			dtReplace.Columns.Add("ReplaceType", typeof(string));
			dtReplace.Columns.Add("Search", typeof(string));
			dtReplace.Columns.Add("Replace", typeof(string));
			dsCS.Tables.Add(dtReplace);
			//CreateColumnDataTable
			DataTable dtColumn = new DataTable("ColumnSetting");
			dtColumn.Columns.Add("Use", typeof(bool));
			dtColumn.Columns.Add("ColumnName", typeof(string));
			dtColumn.Columns.Add("Type", typeof(string));
			dtColumn.Columns.Add("SizeWidth", typeof(string));
			dtColumn.Columns.Add("Decimals", typeof(string));
			dtColumn.Columns.Add("DefaultValue", typeof(string));
			dtColumn.Columns.Add("ExtraColumn", typeof(bool));
			dtColumn.Columns.Add("OrgColumnName", typeof(string));
			dtColumn.Columns.Add("TXTFixedWidth", typeof(string));
			dtColumn.Columns.Add("TXTAlignment", typeof(string));
			dtColumn.Columns.Add("SQLType", typeof(string));
			dtColumn.Columns.Add("SQLSizeWidth", typeof(string));
			dtColumn.Columns.Add("SQLDecimals", typeof(string));
			dtColumn.Columns.Add("HTMLFixedWidth", typeof(string));
			dtColumn.Columns.Add("HTMLAlignment", typeof(string));
			dsCS.Tables.Add(dtColumn);
			//CreateSortDataTable
			DataTable dtSort = new DataTable("SortSetting");
			dtSort.Columns.Add("ColumnName", typeof(string));
			dtSort.Columns.Add("SortType", typeof(string));
			dsCS.Tables.Add(dtSort);
			//CreateOutputSettingTable
			DataTable dtOutput = new DataTable("OutFormatsSetting");
			dtOutput.Columns.Add("Name", typeof(string));
			dtOutput.Columns.Add("FormatType", typeof(string));
			dtOutput.Columns.Add("MergeFiles", typeof(bool));
			dtOutput.Columns.Add("UseFolders", typeof(bool));
			dtOutput.Columns.Add("InputFolder", typeof(string));
			dtOutput.Columns.Add("BackupInputFolder", typeof(string));
			dtOutput.Columns.Add("OutputFileName", typeof(string));
			dtOutput.Columns.Add("OutputFolder", typeof(string));
			dtOutput.Columns.Add("BackupOutputFolder", typeof(string));			
			dtOutput.Columns.Add("ShowColumnName", typeof(bool));
			dtOutput.Columns.Add("OpenFileAssociatedApplication", typeof(bool));
			dtOutput.Columns.Add("BackgroundWork", typeof(bool));
			//MS EXCEL 
			dtOutput.Columns.Add("ExcelFormat", typeof(string));
			dtOutput.Columns.Add("ExcelSheetName", typeof(string));
			//TEXT Settings
			dtOutput.Columns.Add("TextType", typeof(string));
			dtOutput.Columns.Add("TextDelimiter", typeof(string));
			dtOutput.Columns.Add("TextWrapper", typeof(string));
			dtOutput.Columns.Add("TextExtension", typeof(string));
			dtOutput.Columns.Add("TextEncoding", typeof(string));
			dtOutput.Columns.Add("TextLineTerminator", typeof(string));
			//HTML Settings
			dtOutput.Columns.Add("HTMLPageBackgroundColor", typeof(string));
			dtOutput.Columns.Add("HTMLShowPrintButton", typeof(bool));
			dtOutput.Columns.Add("HTMLPicturesUrl", typeof(string));
			//HTMLH
			dtOutput.Columns.Add("HTMLHeaderText", typeof(string));
			dtOutput.Columns.Add("HTMLHeaderFont", typeof(string));
			dtOutput.Columns.Add("HTMLHeaderFontSize", typeof(string));
			dtOutput.Columns.Add("HTMLHeaderFontStyle", typeof(string));
			dtOutput.Columns.Add("HTMLHeaderFontColor", typeof(string));
			//HTMLCH
			dtOutput.Columns.Add("HTMLColumnHeaderBackgroundColor", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderFont", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderFontSize", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderFontStyle", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderFontColor", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderBorderStyle", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderBorderSize", typeof(string));
			dtOutput.Columns.Add("HTMLColumnHeaderBorderColor", typeof(string));
			//HTMLD
			dtOutput.Columns.Add("HTMLCellBackgroundColor", typeof(string));
			dtOutput.Columns.Add("HTMLCellFont", typeof(string));
			dtOutput.Columns.Add("HTMLCellFontSize", typeof(string));
			dtOutput.Columns.Add("HTMLCellFontStyle", typeof(string));
			dtOutput.Columns.Add("HTMLCellFontColor", typeof(string));
			dtOutput.Columns.Add("HTMLCellBorderStyle", typeof(string));
			dtOutput.Columns.Add("HTMLCellBorderSize", typeof(string));
			dtOutput.Columns.Add("HTMLCellBorderColor", typeof(string));
			//XML OUTPUT Setting
			dtOutput.Columns.Add("XMLDatasetName", typeof(string));
			dtOutput.Columns.Add("XMLTableName", typeof(string));
			dtOutput.Columns.Add("XMLWriteSchema", typeof(bool));
			dtOutput.Columns.Add("XMLSaveSchemaSeparately", typeof(bool));
			//TEXT FIXED Settings
			dtOutput.Columns.Add("TextFixedEncoding", typeof(string));
			dtOutput.Columns.Add("TextFixedLineTerminator", typeof(string));
			dtOutput.Columns.Add("TextFixedExtension", typeof(string));

			//MS ACCESS
			dtOutput.Columns.Add("AccessTableName", typeof(string));
			//SQLServer Setting
			dtOutput.Columns.Add("SQLTableName", typeof(string));
			// SQLServerType defaults to General, the same string as the name of the first catalog
			// table in dsAS.
			dtOutput.Columns.Add("SQLServerType", typeof(string));
			dtOutput.Columns.Add("SQLDatabaseName", typeof(string));
			dtOutput.Columns.Add("SQLScriptBefore", typeof(string));
			dtOutput.Columns.Add("SQLScriptAfter", typeof(string));
			dtOutput.Columns.Add("SQLLineTerminator", typeof(string));
			dsCS.Tables.Add(dtOutput);
		}
		/// <summary>
		/// Adds the starting row to ConversionSetting and OutFormatsSetting, so SetupDataSetdsCS
		/// must have run first. DataRowCollection.Add maps array items to columns by position. The
		/// ConversionSetting array has 10 values for its 10 columns, and the OutFormatsSetting
		/// array has 58 values for its 58 columns; an array longer than the column list throws.
		/// Calling this method again appends a second row to each table, while ResetSettings edits
		/// only row 0.
		/// </summary>
		public void SetupDataDefaultValuedsCS()
		{
			// In order: empty Delimiter, Wrapper and FilterString, all five flags false, empty
			// ConversionName, and HeaderInLine 1.
			dsCS.Tables["ConversionSetting"].Rows.Add(new object[] { "", "", "", false, false, false, false, false, "", 1 });
			// With strDefaultPath set to C:\Data, InputFolder becomes C:\Data\Input Files and
			// OutputFolder becomes C:\Data\Output Files. If strDefaultPath is null, C#
			// concatenation treats it as empty, giving \Input Files. Counting positions as a
			// check: value 16 is a tab for TextDelimiter, value 47 is false for XMLWriteSchema,
			// and value 54 is General for SQLServerType.
			dsCS.Tables["OutFormatsSetting"].Rows.Add(new object[] { "Excel 2007 (.xlsx)", "Excel", false, false, strDefaultPath + @"\Input Files", "", "", strDefaultPath + @"\Output Files", "", true, true, false, "2007", "Sheet1", "CSV", "\t", "", "txt", "", "CRLF", "", true, "", "", "calibri", "x-large", "TFF", "Black", "#6CA6E6", "calibri", "large", "TFF", "Black", "groove", "2px", "Black", "#F4F4F4", "calibri light", "medium", "FFF", "#400040", "groove", "2px", "Black", "Root", "Table", false, false, "", "CRLF","txt", "Table1","Table1","General","","","","CRLF" }); 
		}
		/// <summary>
		/// Returns the current conversion to having no rules: it empties the four rule tables and
		/// switches off the five enable flags on row 0 of ConversionSetting. Delimiter, Wrapper,
		/// FilterString, ConversionName, HeaderInLine and every OutFormatsSetting value are kept.
		/// Row 0 must exist, so SetupDataDefaultValuedsCS has to have run; on an empty
		/// ConversionSetting table the Rows[0] access throws.
		/// </summary>
		public void ResetSettings()
		{
			// Clear removes every row but keeps each table's columns, so rules can be added again
			// straight away.
			dsCS.Tables["Filter"].Clear();
			dsCS.Tables["Replace"].Clear();
			dsCS.Tables["ColumnSetting"].Clear();
			dsCS.Tables["SortSetting"].Clear();

			dsCS.Tables["ConversionSetting"].Rows[0]["FilterManual"] = false;
			dsCS.Tables["ConversionSetting"].Rows[0]["FilterEnable"] = false;
			dsCS.Tables["ConversionSetting"].Rows[0]["ReplaceEnable"] = false;
			dsCS.Tables["ConversionSetting"].Rows[0]["ColumnsEnable"] = false;
			dsCS.Tables["ConversionSetting"].Rows[0]["SortEnable"] = false;
		}
		/// <summary>
		/// Builds three type catalogs in dsAS that share one nine-column schema: General with 4
		/// rows, MSSQL with 31 and MySQL with 22, kept in the order added. Sizes are stored as
		/// strings, with an empty string where a row gives no size. As with SetupDataSetdsCS, a
		/// second call throws because the table names already exist in dsAS.
		/// </summary>
		public void SetupAppSetting()
		{
			//General
			DataTable dtGeneral = new DataTable("General");
			// DisplayName is the label shown with its size placeholder, such as (n) or (p,s), and
			// Name is the bare type.
			dtGeneral.Columns.Add("DisplayName", typeof(string));
			dtGeneral.Columns.Add("Name", typeof(string));
			dtGeneral.Columns.Add("IsAdjustable", typeof(bool));
			dtGeneral.Columns.Add("IsNumeric", typeof(bool));
			dtGeneral.Columns.Add("DefaultWidthLength", typeof(string));
			dtGeneral.Columns.Add("DefaultDecimal", typeof(string));
			dtGeneral.Columns.Add("MaxWidthLength", typeof(string));
			dtGeneral.Columns.Add("MaxDecimal", typeof(string));
			dtGeneral.Columns.Add("ConvertValue", typeof(bool));
			dsAS.Tables.Add(dtGeneral);
			
			// CHAR(n) has 255 as both its default and its maximum width, and empty decimal fields.
			dsAS.Tables["General"].Rows.Add(new object[] { "CHAR(n)", "CHAR", true, false, "255", "", "255", "", false });
			// NUMERIC(p,s) has a default of 18 with 0 decimals and limits of 38 and 30.
			dsAS.Tables["General"].Rows.Add(new object[] { "NUMERIC(p,s)", "NUMERIC", true, true, "18","0", "38", "30", false });
			dsAS.Tables["General"].Rows.Add(new object[] { "BIT", "BIT", false, false, "", "", "", "", false });
			dsAS.Tables["General"].Rows.Add(new object[] { "DATE", "DATE", false, false, "", "", "", "", false });
			//MSSQL
			DataTable dtMSSQL = new DataTable("MSSQL");
			dtMSSQL.Columns.Add("DisplayName", typeof(string));
			dtMSSQL.Columns.Add("Name", typeof(string));
			dtMSSQL.Columns.Add("IsAdjustable", typeof(bool));
			dtMSSQL.Columns.Add("IsNumeric", typeof(bool));
			dtMSSQL.Columns.Add("DefaultWidthLength", typeof(string));
			dtMSSQL.Columns.Add("DefaultDecimal", typeof(string));
			dtMSSQL.Columns.Add("MaxWidthLength", typeof(string));
			dtMSSQL.Columns.Add("MaxDecimal", typeof(string));
			dtMSSQL.Columns.Add("ConvertValue", typeof(bool));
			dsAS.Tables.Add(dtMSSQL);

			// ConvertValue is true only for BINARY, VARBINARY and VARBINARY(MAX). Every other
			// MSSQL row, and every General and MySQL row, has false.
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "CHAR(n)", "CHAR", true, false, "255", "", "255", "", false });
			// VARCHAR starts at 255 but allows up to 8000, unlike CHAR, whose default and limit
			// are both 255.
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "VARCHAR(n)", "VARCHAR", true, false, "255", "", "8000", "", false });
			// The (MAX) variants put the size into Name itself and have IsAdjustable false, so
			// they carry no width values.
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "VARCHAR(MAX)", "VARCHAR(MAX)", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "TEXT", "TEXT", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "NCHAR", "NCHAR", true, false, "255", "", "255", "", false});
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "NVARCHAR(n)", "NVARCHAR", true, false, "255", "", "255", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "NVARCHAR(MAX)", "NVARCHAR(MAX)", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "NTEXT", "NTEXT", true, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "BIT", "BIT", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "BINARY(n)", "BINARY", true, false, "255", "", "8000", "", true });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "VARBINARY", "VARBINARY", true, false, "255", "", "8000", "", true });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "VARBINARY(MAX)", "VARBINARY(MAX)", false, false, "", "", "", "", true });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "IMAGE", "IMAGE", false, false, "", "", "", "", false });
			// The integer types have IsNumeric true but IsAdjustable false and no sizes, unlike
			// DECIMAL and NUMERIC below.
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "TINYINT", "TINYINT", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "SMALLINT", "SMALLINT", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "INT", "INT", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "BIGINT", "BIGINT", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "DECIMAL(p,s)", "DECIMAL", true, true, "18", "0", "38", "30", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "NUMERIC(p,s)", "NUMERIC", true, true, "18", "0", "38", "30", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "SMALLMONEY", "SMALLMONEY", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "MONEY", "MONEY", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "REAL", "REAL", false, true, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "DATETIME", "DATETIME", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "DATETIME2", "DATETIME2", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "SMALLDATETIME", "SMALLDATETIME", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "DATE", "DATE", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "DATETIMEOFFSET", "DATETIMEOFFSET", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "TIMESTAMP", "TIMESTAMP", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "SQL_VARIANT", "SQL_VARIANT", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "UNIQUEIDENTIFIER", "UNIQUEIDENTIFIER", false, false, "", "", "", "", false });
			dsAS.Tables["MSSQL"].Rows.Add(new object[] { "XML", "XML", false, false, "", "", "", "", false });
			//MYSQL
			DataTable dtMYSQL = new DataTable("MySQL");
			dtMYSQL.Columns.Add("DisplayName", typeof(string));
			dtMYSQL.Columns.Add("Name", typeof(string));
			dtMYSQL.Columns.Add("IsAdjustable", typeof(bool));
			dtMYSQL.Columns.Add("IsNumeric", typeof(bool));
			dtMYSQL.Columns.Add("DefaultWidthLength", typeof(string));
			dtMYSQL.Columns.Add("DefaultDecimal", typeof(string));
			dtMYSQL.Columns.Add("MaxWidthLength", typeof(string));
			dtMYSQL.Columns.Add("MaxDecimal", typeof(string));
			dtMYSQL.Columns.Add("ConvertValue", typeof(bool));
			dsAS.Tables.Add(dtMYSQL);
			
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "CHAR(size)", "CHAR", true, false, "255", "", "255", "", false });
			// Here Name keeps the (size) suffix, unlike the CHAR row above, whose Name is the bare
			// type.
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "VARCHAR(size)", "VARCHAR(size)", true, false, "255", "", "255", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "TINYTEXT", "TINYTEXT", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "TEXT", "TEXT", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "BLOB", "BLOB", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "MEDIUMTEXT", "MEDIUMTEXT", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "MEDIUMBLOB", "MEDIUMBLOB", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "LONGTEXT", "LONGTEXT", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "LONGBLOB", "LONGBLOB", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "TINYINT", "TINYINT", false, true, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "SMALLINT", "SMALLINT", false, true, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "MEDIUMINT", "MEDIUMINT", false, true, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "INT", "INT", false, true, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "BIGINT", "BIGINT", false, true, "", "", "", "", false });
			// FLOAT, DOUBLE and DECIMAL have default sizes of 18 and 0, and limits of 23, 53 and
			// 65 for both width and decimals, although their IsAdjustable is false.
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "FLOAT(Size,d)", "FLOAT", false, true, "18", "0", "23","23", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "DOUBLE(Size,d)", "DOUBLE", false, true, "18","0", "53", "53", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "DECIMAL(Size,d)", "DECIMAL", false, true, "18","0", "65", "65", false });
			// The date and time rows include empty parentheses in both DisplayName and Name.
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "DATE()", "DATE()", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "DATETIME()", "DATETIME()", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "TIMESTAMP()", "TIMESTAMP()", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "TIME()", "TIME()", false, false, "", "", "", "", false });
			dsAS.Tables["MySQL"].Rows.Add(new object[] { "YEAR()", "YEAR()", false, false, "", "", "", "", false });
			
		}
	}
}
