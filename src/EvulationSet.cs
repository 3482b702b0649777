/*
 * Tracks the end date of a trial period and reports how many days of it remain. Both methods
 * follow the same steps against different storage. On first use they store today plus the given
 * number of days, encrypted with EncDec; on later calls they decrypt the stored date and subtract
 * today. SRCCheckSetEvaluation keeps the date in the file spc.sll under AppSetting.strDefaultPath,
 * while CheckSetEvaluation uses the value SP of a current-user registry subkey. Both return the
 * day count as a string, or "-1" when stored text cannot be decrypted.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace SpeedyCSVConverter
{
    public class EvulationSet
    {
        public string SRCCheckSetEvaluation(int intNumberOfEvaluationDays)//BPF version
        {
            EncDec objEncDec = new EncDec();
            // Computed before storage is read and used only if nothing is stored yet; with 30 days
            // the first call returns "30", a call ten days later returns "20", and after the end
            // date the result is negative.
            string strSetEvaluationDate = DateTime.Today.Date.AddDays(intNumberOfEvaluationDays).ToString("yyyy-MM-dd");
            string strDecKey = "";
            try
            {
                // A missing file makes ReadAllText throw, and the outer catch then treats the call
                // as a first run and writes a new date.
                strDecKey = System.IO.File.ReadAllText(AppSetting.strDefaultPath + @"\spc.sll");
                if (strDecKey == null || strDecKey == "")
                {
                    System.IO.File.WriteAllText(AppSetting.strDefaultPath + @"\spc.sll"
                    , objEncDec.Encrypt(strSetEvaluationDate, "EVALUATION_PASSWORD_PLACEHOLDER"));
                    strDecKey = strSetEvaluationDate;
                }
                else
                {
                    try
                    {
                        // A decryption failure returns "-1" at once and leaves the stored value
                        // untouched.
                        strDecKey = objEncDec.Decrypt(strDecKey, "EVALUATION_PASSWORD_PLACEHOLDER");
                    }
                    catch { return "-1"; }
                }
            }
            catch
            {
                System.IO.File.WriteAllText(AppSetting.strDefaultPath + @"\spc.sll"
                , objEncDec.Encrypt(strSetEvaluationDate, "EVALUATION_PASSWORD_PLACEHOLDER"));
                strDecKey = strSetEvaluationDate;
            }
            DateTime dtEvaluationDate = new DateTime();
            dtEvaluationDate = DateTime.ParseExact(strDecKey, "yyyy-MM-dd", null);
            TimeSpan ts = dtEvaluationDate - DateTime.Today;
            // Both dates are midnights, so the Days part of the difference is the whole number of
            // days left.
            return ts.Days.ToString();
        }
        public string CheckSetEvaluation(int intNumberOfEvaluationDays)//Registry version
        {
            EncDec objEncDec = new EncDec();
            string strSetEvaluationDate = DateTime.Today.Date.AddDays(intNumberOfEvaluationDays).ToString("yyyy-MM-dd");
            string strDecKey = "";
            // OpenSubKey returns null when the subkey does not exist yet, so GetValue below throws
            // and the catch writes a fresh date.
            RegistryKey rkCheck = Registry.CurrentUser.OpenSubKey(AppSetting.strSubKeyAdress);
            // CreateSubKey opens the subkey for writing and creates it when needed; every write in
            // this method goes through this handle.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(AppSetting.strSubKeyAdress);
            try
            {
                strDecKey = (string)rkCheck.GetValue("SP");
                if (strDecKey == null || strDecKey == "")
                {
                    rk.SetValue("SP", objEncDec.Encrypt(strSetEvaluationDate, "EVALUATION_PASSWORD_PLACEHOLDER"));
                    strDecKey = strSetEvaluationDate;
                    rk.Close();
                }
                else
                {
                    try
                    {
                        strDecKey = objEncDec.Decrypt(strDecKey, "EVALUATION_PASSWORD_PLACEHOLDER");
                    }
                    catch { return "-1"; }
                }
            }
            catch
            {
                rk.SetValue("SP", objEncDec.Encrypt(strSetEvaluationDate, "EVALUATION_PASSWORD_PLACEHOLDER"));
                strDecKey = strSetEvaluationDate;
                rk.Close();
            }
            DateTime dtEvaluationDate = new DateTime();
            dtEvaluationDate = DateTime.ParseExact(strDecKey, "yyyy-MM-dd", null);
            TimeSpan ts = dtEvaluationDate - DateTime.Today;
            return ts.Days.ToString();
        }
        
    }
}
