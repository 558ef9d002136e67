/*
 * Main MDI window that hosts the template editor, settings, data-management and PDA forms. The
 * constructor replaces each folder setting still holding "." with a subfolder of the executable's
 * directory. It then expands any [MyDocuments] token and creates the template, data and PDA sync
 * folders if they are absent. New writes an empty question document to a chosen .dgz file, Open
 * picks an existing one, and both show it in a TemplateForm child. The settings, data and PDA
 * handlers reuse an open child of the same type instead of opening a second copy, and matching
 * menu items and toolbar buttons share one handler.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Data.SqlClient;

namespace DataGatherer
{
    public partial class MainFrm : Form
    {
        Control[] ctrl = new Control[10];
        public MainFrm()
        {
            InitializeComponent();

            // A value of "." marks the setting as unset; it is replaced in memory by Templates
            // beside the executable, so C:\App\DataGatherer.exe gives C:\App\Templates.
            if (Properties.Settings.Default.xmlTemplateFolder == ".")
            {
                //Get the current runnning to use as the default folder for templates and data files

                Properties.Settings.Default.xmlTemplateFolder = new System.IO.FileInfo(Application.ExecutablePath).DirectoryName
                + @"\Templates";
            }

            if (Properties.Settings.Default.xmlDataFolder == ".")
            {
                //Get the current runnning to use as the default folder for templates and data files

                Properties.Settings.Default.xmlDataFolder = new System.IO.FileInfo(Application.ExecutablePath).DirectoryName
                + @"\DataFiles";
            }

            if (Properties.Settings.Default.PDASyncFolder == ".")
            {
                //Get the current runnning to use as the default folder for templates and data files

                Properties.Settings.Default.PDASyncFolder = new System.IO.FileInfo(Application.ExecutablePath).DirectoryName
                + @"\PDASync";
            }

            //Create folders if they do not exist
            DirectoryInfo dir = new DirectoryInfo(Properties.Settings.Default.xmlTemplateFolder.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            // The [MyDocuments] token in a configured path is swapped for the user's Personal
            // folder before the check, and Create also makes any missing parent directories.
            if (!dir.Exists) dir.Create();

            dir = new DirectoryInfo(Properties.Settings.Default.xmlDataFolder.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            if (!dir.Exists) dir.Create();

            dir = new DirectoryInfo(Properties.Settings.Default.PDASyncFolder.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            if (!dir.Exists) dir.Create();

            dbAccess db = new dbAccess(true);
        }

        private void ExitTSB_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void NewTemplateTSB_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            // Checked again here because the folder may have been removed since the constructor
            // created it.
            DirectoryInfo dir = new DirectoryInfo(Properties.Settings.Default.xmlTemplateFolder.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            if (!dir.Exists) dir.Create();

            dialog.InitialDirectory = dir.FullName;
            dialog.Filter = @"Data Form File (*.dgz)|*.dgz";

            // Any result other than Cancel goes on to write the file at the chosen path.
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                FileInfo file = new FileInfo(dialog.FileName);

                // The skeleton is an XML declaration plus one empty DataGathererQuestions root
                // element, written as UTF-16 with two-space indenting.
                XmlTextWriter writer = new XmlTextWriter(file.FullName, System.Text.Encoding.Unicode);

                writer.Formatting = Formatting.Indented;
                writer.Indentation = 2;

                writer.WriteStartDocument();
                writer.WriteStartElement("DataGathererQuestions");
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();

                // The writer is closed first so the whole document is flushed to disk and the file
                // is no longer held open when it is passed on.
                Compression.CompressFile(file.FullName);

                // The template form receives the FileInfo of the new file and is shown as an MDI
                // child of this window.
                TemplateForm f = new TemplateForm(file);
                f.MdiParent = this;
                f.Show();
            }
        }

        private void OpenTemplateTSB_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            DirectoryInfo dir = new DirectoryInfo(Properties.Settings.Default.xmlTemplateFolder.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            if (!dir.Exists) dir.Create();

            dialog.InitialDirectory = dir.FullName;
            dialog.Filter = @"Data Form File (*.dgz)|*.dgz";

            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                FileInfo file = new FileInfo(dialog.FileName);

                TemplateForm f = new TemplateForm(file);
                f.MdiParent = this;
                f.Show();
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void createNewTemplateMI_Click(object sender, EventArgs e)
        {
            // Routes to the toolbar handler; passing a null sender is harmless because that
            // handler never reads its arguments.
            NewTemplateTSB_Click(null, System.EventArgs.Empty);
        }

        private void editExistingTemplateMI_Click(object sender, EventArgs e)
        {
            // Routes to the toolbar handler, which does not use its arguments.
            OpenTemplateTSB_Click(null, System.EventArgs.Empty);
        }

        private void aboutMI_Click(object sender, EventArgs e)
        {
            AboutFrm f = new AboutFrm();
            // Shown modeless with this form as owner, so each click opens another About window.
            f.Show(this);
        }

        private void OptionsMI_Click(object sender, EventArgs e)
        {
            SettingsFrm f = null;

            // The exact type comparison ignores subclasses of SettingsFrm; if several match, the
            // last one in MdiChildren is kept.
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.GetType() == typeof(SettingsFrm))
                    f = (SettingsFrm)frm;
            }

            // A new form is created only when no open child matched, so at most one settings
            // window is opened from here, and BringToFront raises a reused one above other
            // children.
            if (f == null)
                f = new SettingsFrm();

            f.MdiParent = this;

            f.Show();
            f.BringToFront();
        }

        private void ManageDataMI_Click(object sender, EventArgs e)
        {
            ManageDataFrm f = null;

            // Same single-instance lookup as the options handler, keyed on the exact ManageDataFrm
            // type.
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.GetType() == typeof(ManageDataFrm))
                    f = (ManageDataFrm)frm;
            }
            if (f == null)
                f = new ManageDataFrm();

            f.MdiParent = this;

            f.Show();
            f.BringToFront();
        }

        private void ManageDataTSB_Click(object sender, EventArgs e)
        {
            // Shares the menu handler so both entry points reuse the same open window.
            ManageDataMI_Click(null, System.EventArgs.Empty);
        }

        private void ManagePDAsTSB_Click(object sender, EventArgs e)
        {
            // Shares the menu handler so both entry points reuse the same open window.
            ManagePDAsMI_Click(null, System.EventArgs.Empty);
        }

        private void ManagePDAsMI_Click(object sender, EventArgs e)
        {
            ManagePDAsFrm f = null;

            // Same single-instance lookup, keyed on the exact ManagePDAsFrm type.
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.GetType() == typeof(ManagePDAsFrm))
                    f = (ManagePDAsFrm)frm;
            }

            if (f == null)
                f = new ManagePDAsFrm();

            f.MdiParent = this;

            f.Show();
            f.BringToFront();
        }
    }

    
}
