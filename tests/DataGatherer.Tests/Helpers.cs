using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

// The program keeps its settings in one static object, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataGatherer.Tests
{
    /// <summary>
    /// Answers the program's message boxes from the test, as a user would: each box's text is
    /// kept, an OK box is closed with OK and a question gets the next queued answer.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly Queue<DialogResult> m_Answers;
        private readonly Timer m_Timer = new Timer();

        public MessageBoxes(params DialogResult[] answers)
        {
            m_Answers = new Queue<DialogResult>(answers);
            m_Timer.Interval = 20;
            m_Timer.Tick += Timer_Tick;
            m_Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Form f = Application.OpenForms[i];
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    Shown.Add((string)Field(f, "msgbox_text"));
                    bool IsOkBox = (MessageBoxButtons)Field(f, "msgbox_buttons") == MessageBoxButtons.OK;
                    f.DialogResult = IsOkBox ? DialogResult.OK : m_Answers.Dequeue();
                    return;
                }
            }
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }

    /// <summary>
    /// Points the program's folder and database settings at a new temporary folder and chooses
    /// SQL Compact; the stored settings are read back afterwards.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "DataGathererTest" + Guid.NewGuid().ToString("N"));

        protected ProgramTest()
        {
            Directory.CreateDirectory(Folder);
            Properties.Settings.Default.xmlTemplateFolder = Folder + "\\Templates";
            Properties.Settings.Default.xmlDataFolder = Folder + "\\Data Files";
            Properties.Settings.Default.PDASyncFolder = Folder + "\\PDASync";
            Properties.Settings.Default.SQLCompactConnectionString = "Data Source=" + Folder + "\\Database\\DataGatherer.sdf;";
            Properties.Settings.Default.DatabaseToUse = 1;
        }

        public void Dispose()
        {
            Properties.Settings.Default.Reload();
            Directory.Delete(Folder, true);
        }

        protected static T Get<T>(object o, string name)
        {
            return (T)MessageBoxes.Field(o, name);
        }

        /// <summary>
        /// Writes a template file as the program does: XML with the header elements that
        /// TemplateForm adds, then gzipped.
        /// </summary>
        protected FileInfo MakeTemplate(string name, Guid JobGuid, params Action<QuestionXML>[] questions)
        {
            Directory.CreateDirectory(Folder + "/Templates");
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<DataGathererQuestions><JobDescription>BLANK</JobDescription><JobGUID>" + JobGuid + "</JobGUID><TemplateGUID>" + Guid.NewGuid() +
                "</TemplateGUID><TemplateName>" + name + "</TemplateName><DateCreated /><DateLastModified /></DataGathererQuestions>");
            foreach (Action<QuestionXML> setUp in questions)
            {
                QuestionXML q = new QuestionXML(xd);
                xd.DocumentElement.AppendChild(q.xmlElem);
                setUp(q);
            }
            FileInfo fi = new FileInfo(Folder + "/Templates/" + name + ".dgz");
            xd.Save(fi.FullName);
            Compression.CompressFile(fi.FullName);
            return fi;
        }
    }
}
