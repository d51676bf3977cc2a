/*
 * Holds process-wide settings in static fields and fills some of them from an XML file under the
 * user's application-data folder. LoadConfig reads that file and turns stored values back into
 * text with DecodeText, the inverse of EncodeText's digit encoding. ProductCode is then cut from
 * the decoded ProductKey, so it depends on the serial row having been read first.
 */
using Aladdin.HASP;
using System;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Timers;
using System.Xml;
using SigninService;
namespace App.Configuration
{
    internal class AppConfig
    {
        /// <summary>
        /// Not assigned anywhere in this class.
        /// </summary>
        public static SQLiteConnection Connection;

        public static string ConnectionString;

        public static int RetryCount;

        public static string UserName;

        public static string ProductKey;

        public static DateTime StartTime;

        public static string ActivationCode;

        public static int ProductCode;

        public static string ProjectFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AppConfig()
        {
            // Start every string field empty rather than null, so callers and LoadConfig can call
            // string methods on them before any config is loaded.
            AppConfig.ConnectionString = "";
            AppConfig.RetryCount = 0;
            AppConfig.UserName = "";
            AppConfig.ProductKey = "";
            AppConfig.StartTime = DateTime.Now;
            AppConfig.ActivationCode = "";
            AppConfig.ProductCode = 0;
            AppConfig.ProjectFile = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicenseType GetLicenseType()
        {
            LicenseType licenseType = default(LicenseType);
            licenseType = LicenseType.Trial;
            return licenseType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncodeText(string e)
        {
            string output = "";
            // Each character becomes its code times three, padded to at least three digits. For
            // example, 'A' (65) becomes "195". A group stays exactly three digits only while the
            // character code is at most 333.
            for (int i = 0; i < e.Length; i++)
            {
                char temp = char.Parse(e.Substring(i, 1));
                int ascii = temp;
                ascii = ascii * 3;
                string val = ascii.ToString("000");
                output += val;
            }
            return output;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecodeText(string e)
        {
            string output = "";
            string ascii = "";
            // Reads fixed three-digit groups and divides each by three, so "195" gives 65, which
            // is 'A'. One or two leftover trailing digits are skipped.
            for (int i = 0; i < e.Length; i += 3)
            {
                if (i + 3 <= e.Length)
                {
                    ascii = e.Substring(i, 3);
                    int charCode = int.Parse(ascii) / 3;
                    output += Convert.ToChar(charCode).ToString();
                }
            }
            return output;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadConfig()
        {
            string dbpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Adds a backslash only when the folder path does not already end in one, so the
            // separator is never doubled.
            if (dbpath.Substring(dbpath.Length - 1) != "\\")
            {
                dbpath += "\\";
            }
            dbpath += "DaldaZo\\config.xml";
            if (!File.Exists(dbpath))
            {
                // With no file, the fields keep their constructor defaults.
                return;
            }
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(dbpath);
                XmlNodeList node = xml.SelectNodes("descendant::row");
                foreach (XmlNode item in node)
                {
                    // Each row element must have column and value child elements.
                    string column = item["column"].InnerText;
                    string value = item["value"].InnerText;
                    if (column == "serial")
                    {
                        AppConfig.ProductKey = AppConfig.DecodeText(value);
                    }
                    if (column == "guid")
                    {
                        AppConfig.ActivationCode = AppConfig.DecodeText(value);
                    }
                    // Runs after every row and needs ProductKey to have at least 33 characters. If
                    // a row comes before the serial row, ProductKey is still empty, and the
                    // exception from Substring drops into the empty catch, which stops the rest of
                    // the rows from loading.
                    AppConfig.ProductCode = int.Parse(AppConfig.ProductKey.Substring(30, 3));
                }
            }
            catch
            {
            }
        }
    }
}
