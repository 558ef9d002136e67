/*
 * Exercises the template editor as a user would: toolbar clicks on TemplateForm and edits in its
 * QuestionConfiguratorUC, then a reopen of the saved .dgz file to check what was stored.
 * NewTemplateFile writes an empty DataGathererQuestions document in Unicode and compresses it.
 * Questions reads the QuestionClass controls from the form's layout panel. After each AddQuestion
 * click the configurator edits the new question, so the fields set next apply to it. One test
 * checks SetInitialValues and type changes on a question built in memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DataGatherer.Tests
{
    public class TemplateEditorTests : ProgramTest
    {
        /// <summary>
        /// A new, empty template file, written as MainFrm.NewTemplateTSB_Click writes it.
        /// </summary>
        private FileInfo NewTemplateFile()
        {
            FileInfo file = new FileInfo(Folder + "/Survey.dgz");
            XmlTextWriter writer = new XmlTextWriter(file.FullName, Encoding.Unicode);
            writer.WriteStartDocument();
            writer.WriteStartElement("DataGathererQuestions");
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
            // The file is compressed in place, and the same FileInfo is then opened by
            // TemplateForm and later read back through Compression.DecompressFile.
            Compression.CompressFile(file.FullName);
            return file;
        }

        private static QuestionClass[] Questions(TemplateForm f)
        {
            // CopyTo into a QuestionClass array needs every control in the panel to be a
            // QuestionClass, and it fills the array in the collection's order, which the tests
            // compare with the expected question order.
            Control.ControlCollection controls = Get<TableLayoutPanel>(f, "tableLayoutPanel1").Controls;
            QuestionClass[] questions = new QuestionClass[controls.Count];
            controls.CopyTo(questions, 0);
            return questions;
        }

        [Fact]
        public void QuestionsAreAddedConfiguredMovedRemovedAndSaved()
        {
            FileInfo file = NewTemplateFile();
            TemplateForm f = new TemplateForm(file);
            f.Show();
            QuestionConfiguratorUC qc = Get<QuestionConfiguratorUC>(f, "questionConfiguratorUC1");

            f.AddQuestionTSB.PerformClick();
            qc.QuestionTextTB.Text = "Colour";
            qc.InputControlTypeCmB.SelectedItem = "Drop Down List";
            // A trailing newline is no entry, stored or offered as the default.
            qc.ComboEntriesTB.Text = "Red\r\nGreen\r\nBlue\r\n";
            Assert.Equal(3, qc.DefaultComboEntryCmB.Items.Count);
            qc.DefaultComboEntryCmB.Text = "Red";

            f.AddQuestionTSB.PerformClick();
            qc.QuestionTextTB.Text = "Why green";
            qc.InputControlTypeCmB.SelectedItem = "Free Text";
            qc.MaxCharactersNUD.Value = 20;
            // The first question, Colour, is offered as a dependency of the second. Its child
            // nodes follow the entries Red, Green, Blue, so Nodes[1] is Green, the answer that the
            // reload later finds stored.
            Assert.Equal("Colour", qc.DependanciesTV.Nodes[0].Text);
            // Ticking the answer ticks its question too.
            qc.DependanciesTV.Nodes[0].Nodes[1].Checked = true;

            f.AddQuestionTSB.PerformClick();
            qc.QuestionTextTB.Text = "Notes";
            f.MoveUpTSB.PerformClick();
            // Answering Yes to the confirmation removes Notes, and the configurator is then left
            // with no question to edit.
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
            {
                f.RemoveQuestionTSB.PerformClick();
            }
            Assert.False(qc.Enabled);
            f.AddQuestionTSB.PerformClick();
            qc.QuestionTextTB.Text = "Notes";
            qc.ShowCommentButtonCB.Checked = true;
            // Before these clicks the order is Colour, Why green, Notes, with Notes selected. Up
            // gives Colour, Notes, Why green. Down restores the previous order. Up again gives
            // Colour, Notes, Why green, which is the order checked after reopening.
            f.MoveUpTSB.PerformClick();
            f.MoveDownTSB.PerformClick();
            f.MoveUpTSB.PerformClick();
            ((ComboBox)Questions(f)[0].QuestionControl).SelectedIndex = 1;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                f.saveTSB.PerformClick();
                Assert.Equal(new[] { "Template Saved" }, boxes.Shown);
            }
            f.Close();

            TemplateForm reopened = new TemplateForm(file);
            QuestionClass[] questions = Questions(reopened);
            Assert.Equal(new[] { "Colour", "Notes", "Why green" }, Array.ConvertAll(questions, q => q.qXML.QuestionText));
            QuestionXML colour = questions[0].qXML, notes = questions[1].qXML, why = questions[2].qXML;
            Assert.Equal("Drop Down List", colour.InputControlType);
            Assert.Equal(new[] { "Red", "Green", "Blue" }, colour.ComboEntries);
            Assert.Equal("Red", colour.DefaultComboEntry);
            Assert.True(notes.ShowCommentButton);
            Assert.Equal(20, why.MaximumAllowableInputCharacters);
            // The dependency comes back tied to Colour by its GUID, with Green as its answer.
            DependancyEntry dependancy = Assert.Single(why.DependancyEntries);
            Assert.Equal(colour.QuestionGUID, dependancy.QuestionGUID);
            Assert.Equal("Green", Assert.Single(dependancy.PossibleAnswers).AnswerStr);
            XmlDocument saved = new XmlDocument();
            saved.Load(Compression.DecompressFile(file.FullName));
            // Index 1 was chosen in Colour's drop-down before saving, yet every UserResponse in
            // the saved XML is empty, so answers given while editing are not kept in the template.
            Assert.All(saved.SelectNodes("//UserResponse").Cast<XmlNode>(), n => Assert.Equal("", n.InnerText));
            reopened.Dispose();
        }

        [Fact]
        public void LoadingAQuestionIsNoEditButChangingItsTypeRebuildsItsControlAndClearsTheAnswer()
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<DataGathererQuestions />");
            // Parent is never appended to the document; only its GUID is used, to link the
            // dependency.
            QuestionXML parent = new QuestionXML(xd);
            parent.ComboEntries = new string[] { "Yes", "No" };
            QuestionXML q = new QuestionXML(xd);
            q.InputControlType = "Free Text";
            Answer stored = new Answer("No");
            stored.IsSelected = true;
            // As after an edit in the configurator, the stored entry holds the unticked answers too.
            q.DependancyEntries = new DependancyEntry[] { new DependancyEntry("", new Answer[] { new Answer("Yes"), stored }, parent.QuestionGUID) };
            q.UserResponse = "typed";
            TableLayoutPanel panel = new TableLayoutPanel();
            QuestionClass question = new QuestionClass(ref q, true, false, ref panel);
            QuestionConfiguratorUC qc = new QuestionConfiguratorUC();
            // Disabled first, so the later assertion shows that SetInitialValues enables the
            // configurator.
            qc.Enabled = false;

            // The stored dependency is matched to the entry passed in by GUID and ticked answer text.
            qc.SetInitialValues(ref q, new DependancyEntry[] { new DependancyEntry("Parent", new Answer[] { new Answer("Yes"), new Answer("No") }, parent.QuestionGUID) });
            // Filling the configurator from a loaded question must not mark that question changed.
            Assert.False(question.HasChanges);
            Assert.True(qc.Enabled);
            Assert.True(qc.DependanciesTV.Nodes[0].Checked);
            // Yes stays unticked and No is ticked, following IsSelected on the stored answers.
            Assert.False(qc.DependanciesTV.Nodes[0].Nodes[0].Checked);
            Assert.True(qc.DependanciesTV.Nodes[0].Nodes[1].Checked);
            Assert.IsType<TextBox>(question.QuestionControl);

            // Switching the type rebuilds the control as a ComboBox, marks the question changed
            // and clears the previous response, "typed", to an empty string.
            qc.InputControlTypeCmB.SelectedItem = "Drop Down List";
            Assert.True(question.HasChanges);
            Assert.IsType<ComboBox>(question.QuestionControl);
            Assert.Equal("", q.UserResponse);
            // The panel is sized to the new control, here a text box three lines high.
            qc.NumberOfLinesNUD.Value = 3;
            qc.InputControlTypeCmB.SelectedItem = "Free Text";
            Assert.True(question.Height > question.QuestionControl.Height);
        }

        [Fact]
        public void MovingAQuestionKeepsTheSavedOrderWhenHeaderElementsStandBetweenTheQuestions()
        {
            // An older template: one question and no header elements, which opening appends after it.
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<DataGathererQuestions />");
            QuestionXML first = new QuestionXML(xd);
            first.QuestionText = "First";
            xd.DocumentElement.AppendChild(first.xmlElem);
            FileInfo file = new FileInfo(Folder + "/Old.dgz");
            xd.Save(file.FullName);
            Compression.CompressFile(file.FullName);

            TemplateForm f = new TemplateForm(file);
            f.Show();
            QuestionConfiguratorUC qc = Get<QuestionConfiguratorUC>(f, "questionConfiguratorUC1");
            f.AddQuestionTSB.PerformClick();
            qc.QuestionTextTB.Text = "Second";
            f.MoveUpTSB.PerformClick();
            // After the move up the order is Second, First. The new question Third goes last,
            // giving Second, First, Third.
            f.AddQuestionTSB.PerformClick();
            qc.QuestionTextTB.Text = "Third";
            // Selects First, at index 1, as a click would, so MoveDown swaps it with Third, giving
            // Second, Third, First.
            DataFormTests.Raise(Questions(f)[1], "OnClick", EventArgs.Empty);
            f.MoveDownTSB.PerformClick();
            Assert.Equal(new[] { "Second", "Third", "First" }, Array.ConvertAll(Questions(f), q => q.qXML.QuestionText));
            using (MessageBoxes boxes = new MessageBoxes())
            {
                f.saveTSB.PerformClick();
            }
            f.Close();

            TemplateForm reopened = new TemplateForm(file);
            // The same order after reopening shows that the header elements added on opening did
            // not disturb the saved question order.
            Assert.Equal(new[] { "Second", "Third", "First" }, Array.ConvertAll(Questions(reopened), q => q.qXML.QuestionText));
            reopened.Dispose();
        }
    }
}
