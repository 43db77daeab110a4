using System;
using System.IO;
using System.Reflection;
using System.Web.Util;

namespace AutoCodeGenerator.Tests
{
    /// <summary>
    /// Runs the generation as btnGenerate_Click does, less its message box, on a temporary copy of the template.
    /// </summary>
    public class Generation : IDisposable
    {
        static Generation()
        {
            // Under Mono, System.Web's first use of HttpEncoder swaps in a web configuration system, which
            // finds no settings in a test's AppDomain (it has no entry assembly): give it its encoder first.
            HttpEncoder.Current = new HttpEncoder();
        }

        public Generation()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the folder holding AutoCodeGenerator.sln.
            while (!File.Exists(Path.Combine(root, "AutoCodeGenerator.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            Workbook = Path.Combine(root, "samples", "Registration.xlsx");
            // Each instance gets a fresh temporary folder, so tests never share output. The
            // trailing separator is needed because names are appended by concatenation.
            AppPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            string template = Path.Combine(root, "src", "AutoCodeGenerator", "Template");
            Directory.CreateDirectory(AppPath + "Template");
            // Folders are created before copying so every file has a target. Substring keeps each
            // path relative to the template root.
            foreach (string folder in Directory.GetDirectories(template, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(AppPath + "Template" + folder.Substring(template.Length));
            }
            foreach (string file in Directory.GetFiles(template, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, AppPath + "Template" + file.Substring(template.Length));
            }
        }

        public string Workbook { get; private set; }

        public string AppPath { get; private set; }

        public string TemplateFolder
        {
            get { return AppPath + "Template/AngularTemplate/AngularTemplate/"; }
        }

        public string Log
        {
            get { return File.ReadAllText(AppPath + "log.txt"); }
        }

        /// <summary>
        /// Clears the previous output and generates from the workbook, logging into log.txt.
        /// </summary>
        public void Run(string filePath, string extension)
        {
            using (AngularGenerator form = new AngularGenerator())
            {
                // The log is appended, so Log holds entries from every run of this instance.
                using (StreamWriter logwrite = File.AppendText(AppPath + "log.txt"))
                {
                    // The private appPath field is set by reflection so the form reads and writes
                    // under the temporary copy.
                    typeof(AngularGenerator).GetField("appPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, AppPath);
                    // Folders are prepared before ImportExcel writes into them.
                    Invoke(form, "CreateDirectories", logwrite);
                    Invoke(form, "ImportExcel", filePath, extension, "Yes", logwrite);
                }
            }
        }

        public string Read(string relativePath)
        {
            return File.ReadAllText(TemplateFolder + relativePath);
        }

        public static void Invoke(AngularGenerator form, string method, params object[] args)
        {
            // Only non-public instance methods are found. Exceptions thrown inside them arrive
            // wrapped in TargetInvocationException.
            typeof(AngularGenerator).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public void Dispose()
        {
            // The recursive delete removes the template copy and log.txt together.
            Directory.Delete(AppPath, true);
        }
    }

    /// <summary>
    /// The sample workbook, generated once for the tests that read its output.
    /// </summary>
    public class SampleGeneration : Generation
    {
        public SampleGeneration()
        {
            Run(Workbook, ".xlsx");
        }
    }
}
