/*
 * Runs the data form end to end on the fresh database and folders that ProgramTest sets up. The
 * first test answers one question of each input type through its control and dialogs, saves, and
 * checks the JobData and ImageData rows. It then reopens the job and checks every answer comes
 * back. The second test plants stored answers that the template lacks and checks how the form
 * rebuilds them. Private members are reached by reflection, and MessageBoxes answers the message
 * boxes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataGatherer.CustomControls;
using Xunit;

namespace DataGatherer.Tests
{
    public class DataFormTests : ProgramTest
    {
        /// <summary>
        /// Calls a protected On... method of Control by reflection to fire an event without a real
        /// keystroke; e must be of the type that method takes, or Invoke throws.
        /// </summary>
        internal static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Draws a 4 by 4 bitmap in one colour and returns it as base64 PNG text, the form pictures
        /// are stored in. Different colours give different strings, so pictures and their order can
        /// be told apart.
        /// </summary>
        internal static string Picture(Color colour)
        {
            Bitmap bmp = new Bitmap(4, 4);
            Graphics.FromImage(bmp).Clear(colour);
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Png);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Pumps messages so that a form just opened by a click is listed, then takes the newest
        /// open form of type T; if none is open, Last throws.
        /// </summary>
        private static T OpenForm<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().OfType<T>().Last();
        }

        /// <summary>
        /// Single throws on no match or on duplicate texts, so the question texts in a template
        /// must differ.
        /// </summary>
        private static QuestionClass Question(DataCollectionFrm f, string text)
        {
            return Get<TableLayoutPanel>(f, "tableLayoutPanel1").Controls.Cast<QuestionClass>().Single(q => q.qXML.QuestionText == text);
        }

        /// <summary>
        /// Setting Text raises no key event, so a KeyUp follows as if the text had been typed; the
        /// key itself is arbitrary.
        /// </summary>
        private static void Type(QuestionClass q, string text)
        {
            q.QuestionControl.Text = text;
            Raise(q.QuestionControl, "OnKeyUp", new KeyEventArgs(Keys.A));
        }

        [Fact]
        public void AnswersOfEachTypeAreSavedAndComeBackWhenTheJobIsReopened()
        {
            new dbAccess(true);
            // Set on Colour so that the dependency on Why can name Colour as its parent.
            Guid colour = Guid.NewGuid();
            // Marked selected, so Why shows only while Colour reads Green.
            Answer green = new Answer("Green");
            green.IsSelected = true;
            MakeTemplate("Survey", Guid.Empty,
                q => { q.QuestionText = "Name"; q.InputControlType = "Free Text"; q.ShowCommentButton = true; },
                q => { q.QuestionText = "Colour"; q.InputControlType = "Drop Down List"; q.ComboEntries = new[] { "Red", "Green" }; q.QuestionGUID = colour; },
                q => { q.QuestionText = "Why"; q.InputControlType = "Free Text"; q.DependancyEntries = new[] { new DependancyEntry("", new[] { green }, colour) }; },
                q => { q.QuestionText = "Owner"; q.InputControlType = "Checkbox"; q.InitialCheckState = true; },
                q => { q.QuestionText = "When"; q.InputControlType = "Date"; },
                q => { q.QuestionText = "Serial"; q.InputControlType = "Validator"; q.MaximumAllowableInputCharacters = 4; },
                q => { q.QuestionText = "GPS"; q.InputControlType = "Get GPS Button"; },
                q => { q.QuestionText = "Photos"; q.InputControlType = "Get Picture Button"; },
                q => { q.QuestionText = "Sign"; q.InputControlType = "Get Signature Button"; });
            MainFrm main = new MainFrm();
            main.Show();
            ManageDataFrm list = new ManageDataFrm();
            list.MdiParent = main;
            list.Show();
            // No answers are queued, so every box shown in this block must be an OK box.
            using (MessageBoxes boxes = new MessageBoxes())
            {
            // Saves a job made from the only template, which becomes row 0; every saved answer
            // must carry its JobGUID.
            list.AddDataTSB.PerformClick();
            list.SaveTSB.PerformClick();
            list.JobListDG.Rows[0].Selected = true;
            Guid job = (Guid)list.JobListDG.Rows[0].Cells["JobGUID"].Value;
            list.ShowDataTSB.PerformClick();
            DataCollectionFrm f = main.MdiChildren.OfType<DataCollectionFrm>().Single();
            // Lets the form paint once: the comment button is placed and shown by painting.
            Application.DoEvents();

            Type(Question(f, "Name"), "Alice");
            Question(f, "Name").Controls.OfType<Button>().Single(b => b.Text == "C").PerformClick();
            UserCommentFrm comment = OpenForm<UserCommentFrm>();
            Get<TextBox>(comment, "CommentTB").Text = "Met at the door";
            comment.AcceptTSB.PerformClick();
            // Why stays hidden until Colour takes index 1, which is Green.
            Assert.False(Question(f, "Why").IAmVisible);
            ((ComboBox)Question(f, "Colour").QuestionControl).SelectedIndex = 1;
            Assert.True(Question(f, "Why").IAmVisible);
            Type(Question(f, "Why"), "Bright");
            ((DateTimePicker)Question(f, "When").QuestionControl).Value = new DateTime(2026, 3, 4);
            // The first Accept at full length asks for the value again; the second, with a
            // matching entry, takes it.
            ValidatorUC serial = (ValidatorUC)Question(f, "Serial").QuestionControl;
            serial.DataTB.Text = "AB12";
            serial.AcceptBtn.PerformClick();
            serial.ValidatorTB.Text = "AB12";
            serial.AcceptBtn.PerformClick();
            Type(Question(f, "GPS"), "51.5,-0.1");
            ((Button)Question(f, "Photos").QuestionControl).PerformClick();
            ImagesFrm images = OpenForm<ImagesFrm>();
            ImagesUC uc = Get<ImagesUC>(images, "iuc");
            // Red then blue, so the stored order can be checked.
            string red = Picture(Color.Red), blue = Picture(Color.Blue);
            // As "Find a Picture" adds the chosen files.
            Get<ArrayList>(uc, "b64Images").AddRange(new[] { red, blue });
            uc.CreateThumbnails();
            images.AcceptTSB.PerformClick();
            ((Button)Question(f, "Sign").QuestionControl).PerformClick();
            OpenForm<SignatureForm>().AcceptTSB.PerformClick();
            f.saveTSB.PerformClick();
            f.Close();
            Assert.Equal(DataRowState.Modified, ((DataRowView)list.JobListDG.Rows[0].DataBoundItem).Row.RowState);

            // The row lookup uses Single, so exactly one answer row must exist per question text.
            dbAccess db = new dbAccess(false);
            DataTable data = db.CreateDBObjects("SELECT * FROM JobData", "ID", "JobData").Table;
            Func<string, DataRow> row = text => data.Select("QuestionText = '" + text + "'").Single();
            Assert.Equal("Alice", row("Name")["Response"]);
            Assert.Equal("Met at the door", row("Name")["Comment"]);
            Assert.Equal("Green", row("Colour")["Response"]);
            Assert.Equal("Bright", row("Why")["Response"]);
            // Owner was never touched, so its initial check state alone is saved as True.
            Assert.Equal("True", row("Owner")["Response"]);
            // The date is stored as long date text in the current culture.
            Assert.Equal(new DateTime(2026, 3, 4).ToLongDateString(), row("When")["Response"]);
            Assert.Equal("AB12", row("Serial")["Response"]);
            Assert.Equal("51.5,-0.1", row("GPS")["Response"]);
            Assert.All(data.Rows.Cast<DataRow>(), r => Assert.Equal(job, r["JobGUID"]));
            DataTable pictures = db.CreateDBObjects("SELECT * FROM ImageData", "ID", "ImageData").Table;
            // Both pictures share one row, with their base64 texts joined by ¦ in the order they
            // were added.
            Assert.Equal(red + "¦" + blue, pictures.Select("PictureType = 'Picture'").Single()["Picture"]);
            Assert.NotEqual("", pictures.Select("PictureType = 'Signature'").Single()["Picture"]);

            // A new form is built from the job's GUID and template name, so the answers can only
            // come from the database.
            DataCollectionFrm reopened = new DataCollectionFrm(job, "Survey");
            reopened.Show();
            Assert.Equal("Alice", Question(reopened, "Name").QuestionControl.Text);
            Assert.Equal("Met at the door", Question(reopened, "Name").qXML.UserComment);
            Assert.Equal("Green", Question(reopened, "Colour").QuestionControl.Text);
            // Why shows because the stored Colour answer is Green.
            Assert.True(Question(reopened, "Why").IAmVisible);
            Assert.True(((CheckBox)Question(reopened, "Owner").QuestionControl).Checked);
            Assert.Equal(new DateTime(2026, 3, 4), ((DateTimePicker)Question(reopened, "When").QuestionControl).Value.Date);
            Assert.Equal("AB12", ((ValidatorUC)Question(reopened, "Serial").QuestionControl).DataTB.Text);
            Assert.Equal(red + "¦" + blue, Question(reopened, "Photos").qXML.UserResponse);
            reopened.Close();
            main.Dispose();
            // The boxes come in this order: the job list save, the validator's re-entry request,
            // then the data form save.
            Assert.Equal(new[] { "Changes Saved", "Please re-enter the value to validate", "Changes Saved" }, boxes.Shown);
            }
        }

        [Fact]
        public void AStoredAnswerWhoseQuestionIsGoneShowsAsFreeTextAndAPictureAsAPicture()
        {
            new dbAccess(true);
            // The template has no questions, so every question on the form comes from the planted
            // rows.
            MakeTemplate("Survey", Guid.Empty);
            Guid job = Guid.NewGuid();
            dbAccess.dbObjects data = new dbAccess(false).CreateDBObjects("SELECT * FROM JobData", "ID", "JobData");
            // Adds an answer row under a question GUID that the template does not have.
            data.Table.Rows.Add(0, job, Guid.NewGuid(), "Old question", "Old answer", "");
            data.Adapter.Update(data.Table);
            dbAccess.dbObjects pictures = new dbAccess(false).CreateDBObjects("SELECT * FROM ImageData", "ID", "ImageData");
            string red = Picture(Color.Red);
            pictures.Table.Rows.Add(0, job, Guid.NewGuid(), "Old photo", red, "Picture", "");
            pictures.Adapter.Update(pictures.Table);

            DataCollectionFrm f = new DataCollectionFrm(job, "Survey");
            QuestionClass old = Question(f, "Old question");
            // The missing question is rebuilt as Free Text holding its stored answer.
            Assert.Equal("Free Text", old.qXML.InputControlType);
            Assert.Equal("Old answer", old.QuestionControl.Text);
            QuestionClass photo = Question(f, "Old photo");
            // The stored picture comes back as a picture question holding its base64 text.
            Assert.Equal("Get Picture Button", photo.qXML.InputControlType);
            Assert.Equal(red, photo.qXML.UserResponse);
            // Saving leaves the picture in ImageData alone and adds no answer for it.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                f.saveTSB.PerformClick();
                // Nothing was edited, so saving finds nothing to save.
                Assert.Equal(new[] { "No changes found." }, boxes.Shown);
            }
            Assert.Single(new dbAccess(false).CreateDBObjects("SELECT * FROM JobData", "ID", "JobData").Table.Rows);
            f.Dispose();
        }
    }
}
