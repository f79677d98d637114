/*
 * Reports this program's assembly version in several string lengths, and the product version of
 * the suite builder executable. The builder version is read from the executable's file version
 * data on first use and then cached. A major version of 0 means it has not been read yet, so a
 * failed read is tried again on the next call.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using TELRAVIK.Wia.CommonCode;

namespace TELRAVIK.Bib.Common
{
    public static class VersionUtils
    {
        // The version of MetaSuiteBuilder.exe is queried from the executable itself.
        private static System.Version metaSuiteBuilderVersion = new System.Version();

        public static string ShortVersionString
        {
            get
            {
                System.Version version = Version;
                return version.ToString(version.Build == 0 ? 2 : 3);
            }
        }

        public static string LongVersionString
        {
            get { return Version.ToString(3); }
        }

        public static string FullVersionString
        {
            get { return Version.ToString(4); }
        }

        public static System.Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public static System.Version MetaSuiteBuilderVersion
        {
            get
            {
                // The default Version is 0.0, so Major == 0 marks the cache as empty. A version
                // whose real major number is 0 is read again on each call.
                if (metaSuiteBuilderVersion.Major == 0)
                {
                    try
                    {
                        metaSuiteBuilderVersion = new System.Version(FileVersionInfo.GetVersionInfo(Engine.MetaSuiteBuilderFullPath).ProductVersion);
                    }
                    catch
                    {
                        // On failure the cached value stays 0.0, so no minimum builder requirement
                        // above that can be met.
                        Assert.AssertMessage("For some reason we cannot detect the version of MetaSuiteBuilder.exe. Assuming it is 0.0.0.0.");
                    }
                }

                return metaSuiteBuilderVersion;
            }
        }
    }
}
