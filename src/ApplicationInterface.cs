/*
 * Reports version and descriptive metadata for display. PublishVersion gives the ClickOnce
 * deployment version only when the application was started as a network deployment.
 * ApplicationInfo reads the assembly version and the standard assembly attributes through
 * reflection. Each attribute-based property reads the assembly that invoked the getter rather than
 * this one. When the attribute is absent it falls back to an empty string, or, for the title, to
 * the file name. Nothing is cached, so every access repeats the reflection lookup.
 */
using System;
using System.Deployment.Application;
using System.Reflection;
using System.IO;

namespace SpeedyCSVConverter
{
    public static class PublishVersion
    {
        public static string GetVersion
        {
            get
            {
                // IsNetworkDeployed is false when the program is run straight from a build folder,
                // so callers then get the fixed text below instead of a version.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    var v = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                    // Joins all four parts with dots; for example major 1, minor 2, build 0 and
                    // revision 15 give 1.2.0.15.
                    return String.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);
                }
                else
                {
                    return "Not Published";
                }
            }
        }
    }
    public static class ApplicationInfo
    {
        public static Version Version
        {
            // Unlike the attribute properties below, this reads the assembly that contains this
            // class, not the caller's.
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        public static string Title
        {
            get
            {
                // GetCallingAssembly returns the assembly whose code called this getter, so the
                // title comes from that caller's AssemblyTitle attribute.
                object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attrs.Length > 0)
                {
                    AssemblyTitleAttribute titleAttr = (AssemblyTitleAttribute)attrs[0];
                    // An attribute that is present but set to an empty string is treated like a
                    // missing one.
                    if (titleAttr.Title.Length > 0)
                    {
                        return titleAttr.Title;
                    }
                }
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string ProductName
        {
            get
            {
                object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // Only the first matching attribute is used; with none the product name is an
                // empty string, and the same pattern holds for the properties below.
                if (attrs.Length != 0)
                {
                    return ((AssemblyProductAttribute)attrs[0]).Product;
                }
                else
                {
                    return "";
                }
            }
        }

        public static string Description
        {
            get
            {
                object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attrs.Length != 0)
                {
                    return ((AssemblyDescriptionAttribute)attrs[0]).Description;
                }
                else
                {
                    return "";
                }
            }
        }

        public static string CopyrightHolder
        {
            get
            {
                object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attrs.Length != 0)
                {
                    return ((AssemblyCopyrightAttribute)attrs[0]).Copyright;
                }
                else
                {
                    return "";
                }
            }
        }

        public static string CompanyName
        {
            get
            {
                object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attrs.Length != 0)
                {
                    return ((AssemblyCompanyAttribute)attrs[0]).Company;
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
