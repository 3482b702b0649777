/*
 * Makes sure the shared setup of AppSetting's DataSets runs only once, guarded by boolDone, and
 * turns off parallel tests for the whole assembly. It also gives each test a unique temp folder
 * under one common parent.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpeedyCSVConverter
{
    // AppSetting's DataSets are static and their setup may run only once per process.
    static class TestSetup
    {
        private static bool boolDone;

        internal static void Init()
        {
            if (boolDone == false)
            {
                AppSetting objAppSetting = new AppSetting();
                objAppSetting.SetupDataSetdsCS();
                objAppSetting.SetupAppSetting();
                objAppSetting.SetupDataDefaultValuedsCS();
                boolDone = true;
            }
        }

        internal static string NewFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each folder name is unique.
            string strFolder = Path.Combine(Path.GetTempPath(), "CsvConverterTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }
    }
}
