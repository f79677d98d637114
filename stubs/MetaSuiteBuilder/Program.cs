// Part of a stand-in: the external suite builder MetaSuiteBuilder.exe that BatchInstallerSpecification runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MetaSuiteBuilder
{
    /// <summary>
    /// Builds a suite from a suite definition file (SDF): copies each distribution's volumes into
    /// <c>outputFolder/&lt;suite name&gt;/&lt;inputRoot&gt;</c>, writes nisuite.xml from the SDF's
    /// <c>nisuiteXml</c> section and writes a log. Exits 0 on success, 1 when an input is missing.
    /// </summary>
    internal static class Program
    {
        private static readonly List<string> log = new List<string>();

        private static int Main(string[] args)
        {
            string sdfPath = GetArgument(args, "/file");
            string logPath = GetArgument(args, "/log");
            int exitCode;

            try
            {
                Program.Build(sdfPath);
                Program.log.Add("Build succeeded.");
                exitCode = 0;
            }
            catch (Exception e)
            {
                Program.log.Add("Build failed: " + e.Message);
                exitCode = 1;
            }

            if (string.IsNullOrEmpty(logPath))
            {
                Console.Error.WriteLine(string.Join(Environment.NewLine, Program.log));
            }
            else
            {
                logPath = Program.LocalPath(logPath);
                string logDirectory = Path.GetDirectoryName(Path.GetFullPath(logPath));
                Directory.CreateDirectory(logDirectory);
                File.WriteAllLines(logPath, Program.log);
            }

            return exitCode;
        }

        /// <summary>
        /// Returns the value after the named switch (ignoring case), or null.
        /// </summary>
        private static string GetArgument(string[] args, string name)
        {
            int index = Array.FindIndex(args, a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
            return (index >= 0 && index + 1 < args.Length) ? args[index + 1] : null;
        }

        /// <summary>
        /// Turns a path written with Windows separators into one for this machine.
        /// </summary>
        private static string LocalPath(string path)
        {
            return path.Trim().Replace('\\', Path.DirectorySeparatorChar);
        }

        private static void Build(string sdfPath)
        {
            if (string.IsNullOrEmpty(sdfPath) || !File.Exists(Program.LocalPath(sdfPath)))
            {
                throw new FileNotFoundException("Suite definition file not found: " + sdfPath);
            }

            Program.log.Add("Reading suite definition " + sdfPath);
            XElement sdf = XDocument.Load(Program.LocalPath(sdfPath)).Root;
            XElement nisuiteXml = sdf.Element("nisuiteXml");
            string outputFolder = (string)sdf.Element("outputFolder");
            string suiteName = nisuiteXml == null ? null : (string)nisuiteXml.Elements("volumeInfo").Elements("volume").Elements("volumeLabel").FirstOrDefault();

            if (nisuiteXml == null || string.IsNullOrEmpty(outputFolder) || string.IsNullOrEmpty(suiteName))
            {
                throw new InvalidDataException("The suite definition lacks outputFolder, nisuiteXml or the suite's volumeLabel.");
            }

            string suiteDirectory = Path.Combine(Program.LocalPath(outputFolder), suiteName);
            Directory.CreateDirectory(suiteDirectory);
            Program.log.Add("Suite folder " + suiteDirectory);

            foreach (XElement distribution in sdf.Elements("distribution"))
            {
                Program.CopyDistribution(distribution, nisuiteXml, suiteDirectory);
            }

            // Input files such as resource.dll and niMetaUtils.msm: copied when present, else only noted.
            foreach (XElement inputFile in sdf.Elements("inputFiles").Elements())
            {
                string source = Program.LocalPath((string)inputFile.Element("sourcePath") ?? string.Empty);

                if (!File.Exists(source))
                {
                    Program.log.Add("Note: input file not found, skipped: " + source);
                    continue;
                }

                string destination = Path.Combine(suiteDirectory, Program.LocalPath((string)inputFile.Element("destination") ?? string.Empty));
                Directory.CreateDirectory(destination);
                File.Copy(source, Path.Combine(destination, Path.GetFileName(source)), true);
                Program.log.Add("Copied input file " + source);
            }

            string nisuitePath = Path.Combine(suiteDirectory, "nisuite.xml");
            new XDocument(new XElement("nisuite", nisuiteXml.Elements())).Save(nisuitePath);
            Program.log.Add("Wrote " + nisuitePath);
        }

        /// <summary>
        /// Copies the volumes named by one distribution's locator into the suite under the
        /// distribution's inputRoot(s) from the nisuiteXml section; the n-th locator volume goes to
        /// the n-th inputRoot. Files already copied (from the primary volume) are kept.
        /// </summary>
        private static void CopyDistribution(XElement distribution, XElement nisuiteXml, string suiteDirectory)
        {
            string distId = (string)distribution.Attribute("distId");
            string locatorPath = Program.LocalPath((string)distribution.Attribute("path") ?? string.Empty);

            if (!File.Exists(locatorPath))
            {
                throw new FileNotFoundException("Distribution locator not found for " + distId + ": " + locatorPath);
            }

            XElement entry = nisuiteXml.Elements("distribution").FirstOrDefault(d => string.Equals((string)d.Attribute("id"), distId, StringComparison.OrdinalIgnoreCase));
            List<string> inputRoots = entry == null ? new List<string>() : entry.Elements("inputRoot").Select(r => Program.LocalPath(r.Value)).ToList();

            if (inputRoots.Count == 0)
            {
                throw new InvalidDataException("No inputRoot in nisuiteXml for distribution " + distId);
            }

            List<string> volumes = XDocument.Load(locatorPath).Root.Elements("Distribution").Elements("Volume").Elements("InputRoot").Select(v => Program.LocalPath(v.Value)).ToList();

            for (int i = 0; i < volumes.Count; i++)
            {
                if (!Directory.Exists(volumes[i]))
                {
                    throw new DirectoryNotFoundException("Distribution volume folder not found for " + distId + ": " + volumes[i]);
                }

                string target = Path.Combine(suiteDirectory, inputRoots[Math.Min(i, inputRoots.Count - 1)]);
                Program.CopyDirectory(volumes[i], target);
                Program.log.Add("Copied " + volumes[i] + " to " + target);
            }
        }

        private static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);

            foreach (string file in Directory.GetFiles(source))
            {
                string targetFile = Path.Combine(target, Path.GetFileName(file));

                if (!File.Exists(targetFile))
                {
                    File.Copy(file, targetFile);
                }
            }

            foreach (string directory in Directory.GetDirectories(source))
            {
                Program.CopyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)));
            }
        }
    }
}
