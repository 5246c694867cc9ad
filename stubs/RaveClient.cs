// Stand-in for the maker's client library (EFI.Rave.AddIn), which talks to the print server and the viewer:
// a small working replacement that keeps its state in a folder (RAVE_HOME, else one in the temp path).
// templates.txt there is the server's template list (green:Name / normal:Name lines); every print or open job
// is appended to jobs.log and written to the console.
namespace EFI.Rave.AddIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public class RaveClient
    {
        private readonly string folder;
        private string templatesText;
        private List<string> greenTemplates;
        private List<string> normalTemplates;

        public RaveClient()
        {
            folder = Environment.GetEnvironmentVariable("RAVE_HOME") ?? Path.Combine(Path.GetTempPath(), "RaveClient");
            Directory.CreateDirectory(folder);
            RefreshTemplateListFromServer();
        }

        private string TemplatesFile { get { return Path.Combine(folder, "templates.txt"); } }
        private string JobsFile { get { return Path.Combine(folder, "jobs.log"); } }

        private string ReadTemplatesFile()
        {
            return File.Exists(TemplatesFile) ? File.ReadAllText(TemplatesFile) : "";
        }

        public void RefreshTemplateListFromServer()
        {
            templatesText = ReadTemplatesFile();
            string[] lines = templatesText.Split('\n').Select(line => line.Trim()).ToArray();
            greenTemplates = lines.Where(line => line.StartsWith("green:")).Select(line => line.Substring(6).Trim()).ToList();
            normalTemplates = lines.Where(line => line.StartsWith("normal:")).Select(line => line.Substring(7).Trim()).ToList();
        }

        public int GetTemplateCount(bool green)
        {
            return (green ? greenTemplates : normalTemplates).Count;
        }

        /// <summary>index is 0-based in the green or the normal list.</summary>
        public string GetTemplateName(int index, bool green)
        {
            return (green ? greenTemplates : normalTemplates)[index];
        }

        private string LastTemplateFile(int key)
        {
            return Path.Combine(folder, "lasttemplate" + key + ".txt");
        }

        public int GetLastTemplate(int key)
        {
            return File.Exists(LastTemplateFile(key)) ? int.Parse(File.ReadAllText(LastTemplateFile(key))) : 0;
        }

        public void SetLastTemplate(int key, int templateIndex)
        {
            File.WriteAllText(LastTemplateFile(key), templateIndex.ToString(CultureInfo.InvariantCulture));
        }

        public string GetTemporaryPath()
        {
            return Path.Combine(folder, "temp");
        }

        public string CreateTemporaryFilename()
        {
            return Path.Combine(GetTemporaryPath(), Guid.NewGuid().ToString("N") + ".ps");
        }

        /// <summary>push_template_back tells the caller that the server's template list changed since it was read.</summary>
        public void PrintWithPageInfoEx(string fileName, string documentName, int templateIndex, bool green, int copies, bool option,
            float width, float height, ref bool push_template_back, bool fitToOverrideSize)
        {
            WriteJob("print", fileName, documentName, templateIndex, green, copies, width, height);
            push_template_back = ReadTemplatesFile() != templatesText;
        }

        public void OpenInRaveWithPageInfoAndTemplateEx(string fileName, string documentName, float width, float height,
            bool green, int templateIndex, bool fitToOverrideSize, int copies)
        {
            WriteJob("open", fileName, documentName, templateIndex, green, copies, width, height);
        }

        /// <summary>templateIndex is 1-based in the green or the normal list; 0 or -1 is no template.</summary>
        private void WriteJob(string kind, string fileName, string documentName, int templateIndex, bool green, int copies, float width, float height)
        {
            List<string> templates = green ? greenTemplates : normalTemplates;
            string template = templateIndex >= 1 && templateIndex <= templates.Count ? templates[templateIndex - 1] : "(none)";
            string pages = File.ReadLines(fileName).First(line => line.StartsWith("%%Pages:")).Substring(8).Trim();
            string job = string.Format(CultureInfo.InvariantCulture, "{0}\tdocument={1}\ttemplate={2}\tgreen={3}\tcopies={4}\tpages={5}\tsize={6}x{7}\tfile={8}",
                kind, documentName, template, green, copies, pages, width, height, fileName);
            File.AppendAllText(JobsFile, job + Environment.NewLine);
            Console.WriteLine(job);
        }

        /// <summary>From jobs.log: print jobs and printed pages (pages times copies) with a green template, and of all print jobs.</summary>
        public void GetGreenStatistics(out int greenJobs, out int greenPages, out int allJobs, out int allPages)
        {
            greenJobs = greenPages = allJobs = allPages = 0;
            foreach (string line in File.Exists(JobsFile) ? File.ReadAllLines(JobsFile) : new string[0])
            {
                if (!line.StartsWith("print\t"))
                    continue;
                Dictionary<string, string> job = line.Split('\t').Skip(1).ToDictionary(field => field.Split('=')[0], field => field.Substring(field.IndexOf('=') + 1));
                int pages = int.Parse(job["pages"]) * int.Parse(job["copies"]);
                allJobs++;
                allPages += pages;
                if (job["green"] == "True" && job["template"] != "(none)")
                {
                    greenJobs++;
                    greenPages += pages;
                }
            }
        }
    }

    /// <summary>An image of the library's; the conversion hands out the System.Drawing image.</summary>
    public class Bitmap
    {
        private readonly System.Drawing.Bitmap image;

        public Bitmap(string fileName, bool transparent)
        {
            image = new System.Drawing.Bitmap(fileName);
            if (transparent)
                image.MakeTransparent();
        }

        public static explicit operator System.Drawing.Bitmap(Bitmap bitmap)
        {
            return bitmap.image;
        }
    }
}
