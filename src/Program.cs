/*
 * Runs the converter from the command line and reports the outcome through its exit code: 0 on
 * success, 1 for usage, a refused key, an ended evaluation or a failed conversion. It first sets
 * the app path and registry subkey, because the licence and evaluation checks read these statics.
 * It then handles /register or checks the stored key, falling back to the evaluation count. Next
 * it builds dsCS and fills it from the XML file or from defaults, and runs RunCP on the first row
 * of ConversionSetting. Finally it writes dtOutput to standard output as tab-separated lines.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SpeedyCSVConverter
{
    static class Program
    {
        // The 32 characters of a product key, each read as 5 bits by ProductKey.TryReadKey.
        internal const string KeyChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        static int Main(string[] args)
        {
            // These two values must be set before any ProductKey or EvulationSet call, since the
            // tests repoint them to a private folder and subkey.
            AppSetting.strDefaultPath = Application.StartupPath;
            AppSetting.strSubKeyAdress = @"Software\CsvConverter";
            if (args.Length == 0)
            {
                Console.WriteLine(ApplicationInfo.Title + " " + ApplicationInfo.Version + " (" + PublishVersion.GetVersion + ")");
                Console.WriteLine(ApplicationInfo.ProductName + ": " + ApplicationInfo.Description);
                Console.WriteLine(ApplicationInfo.CopyrightHolder + ", " + ApplicationInfo.CompanyName);
                Console.WriteLine();
                Console.WriteLine("Usage: CsvConverter INPUT [SETTINGS.xml]");
                Console.WriteLine("       CsvConverter /register KEY");
                return 1;
            }
            // "/register" is only taken with exactly one key after it; any other count falls
            // through and treats args[0] as the input path.
            if (args[0] == "/register" && args.Length == 2)
            {
                if (ProductKey.SRCTestAndRegisterKey(args[1], KeyChars))
                {
                    Console.WriteLine("Product key registered.");
                    return 0;
                }
                Console.WriteLine("Invalid product key.");
                return 1;
            }
            if (ProductKey.SRCValidateKey(KeyChars) == false)
            {
                AppSetting.strEvulationDaysLeft = new EvulationSet().SRCCheckSetEvaluation(30);
                // A negative count, such as the "-1" the tests expect from a tampered store, stops
                // the run before any settings are read.
                if (Convert.ToInt32(AppSetting.strEvulationDaysLeft) < 0)
                {
                    Console.Error.WriteLine("The evaluation period has ended.");
                    return 1;
                }
                Console.Error.WriteLine("Evaluation: " + AppSetting.strEvulationDaysLeft + " days left.");
            }
            AppSetting objAppSetting = new AppSetting();
            // The tables must exist before ReadXml, so the file's rows land in the known columns;
            // defaults are only loaded when no settings file is given.
            objAppSetting.SetupDataSetdsCS();
            objAppSetting.SetupAppSetting();
            if (args.Length > 1)
            {
                AppSetting.dsCS.ReadXml(args[1]);
            }
            else
            {
                objAppSetting.SetupDataDefaultValuedsCS();
            }
            // The run needs at least one ConversionSetting row, taken from either the file or the
            // defaults.
            DataRow drSetting = AppSetting.dsCS.Tables["ConversionSetting"].Rows[0];
            try
            {
                // Only conversion errors are caught here; their message, such as "File Error:
                // ...", goes to standard error.
                new InputFunctions().RunCP(args[0], drSetting["Delimiter"].ToString(), drSetting["Wrapper"].ToString(),
                    Convert.ToInt32(drSetting["HeaderInLine"]), true);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            string[] strNames = new string[AppSetting.dtOutput.Columns.Count];
            for (int intCounter = 0; intCounter < strNames.Length; intCounter++)
            {
                strNames[intCounter] = AppSetting.dtOutput.Columns[intCounter].ColumnName;
            }
            // The header line comes first, then one line per row; each field is written through
            // ToString, so a value of 12.5 prints as "12.5".
            Console.WriteLine(string.Join("\t", strNames));
            foreach (DataRow dr in AppSetting.dtOutput.Rows)
            {
                Console.WriteLine(string.Join("\t", dr.ItemArray));
            }
            return 0;
        }
    }
}
