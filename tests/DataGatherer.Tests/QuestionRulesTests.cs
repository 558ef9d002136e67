/*
 * Tests question rules without the data form: when dependent questions show, which keys a Free
 * Text box blocks, and when the validator control takes a value. Each question is built from XML
 * on a shared document. Each is given the panel that also holds the questions it depends on.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DataGatherer.CustomControls;
using Xunit;

namespace DataGatherer.Tests
{
    public class QuestionRulesTests
    {
        private readonly XmlDocument m_Document = new XmlDocument();
        /// <summary>
        /// Not readonly, because QuestionClass takes it by ref.
        /// </summary>
        private TableLayoutPanel m_Panel = new TableLayoutPanel();

        public QuestionRulesTests()
        {
            // An empty root element for the questions' XML.
            m_Document.LoadXml("<DataGathererQuestions />");
        }

        /// <summary>
        /// A question of the data form, added to the panel as DataCollectionFrm adds it.
        /// </summary>
        private QuestionClass Add(string type, Action<QuestionXML> setUp)
        {
            // Sets the type first, then the test's settings, then builds the QuestionClass over
            // the finished XML. Adding it to the panel lets later questions depend on it.
            QuestionXML q = new QuestionXML(m_Document);
            q.InputControlType = type;
            setUp(q);
            QuestionClass qc = new QuestionClass(ref q, true, true, ref m_Panel);
            m_Panel.Controls.Add(qc);
            return qc;
        }

        /// <summary>
        /// One dependency on the parent's GUID with a single selected answer, so the dependant
        /// shows only for that answer.
        /// </summary>
        private static DependancyEntry[] DependsOn(QuestionClass parent, string answer)
        {
            Answer a = new Answer(answer);
            a.IsSelected = true;
            return new DependancyEntry[] { new DependancyEntry("", new Answer[] { a }, parent.qXML.QuestionGUID) };
        }

        [Fact]
        public void ADependantShowsOnlyWhileItsParentShowsWithOneOfTheSelectedAnswers()
        {
            QuestionClass parent = Add("Drop Down List", q => q.ComboEntries = new string[] { "Yes", "No" });
            QuestionClass child = Add("Drop Down List", q => { q.ComboEntries = new string[] { "A", "B" }; q.DependancyEntries = DependsOn(parent, "Yes"); });
            QuestionClass grandchild = Add("Free Text", q => q.DependancyEntries = DependsOn(child, "A"));
            ComboBox parentAnswer = (ComboBox)parent.QuestionControl, childAnswer = (ComboBox)child.QuestionControl;
            // Before the parent is answered, nothing below it shows.
            Assert.False(child.IAmVisible);
            Assert.False(grandchild.IAmVisible);

            // Yes on the parent, then A on the child, shows both of them.
            parentAnswer.SelectedIndex = 0;
            childAnswer.SelectedIndex = 0;
            Assert.True(child.IAmVisible);
            Assert.True(grandchild.IAmVisible);
            // B hides the grandchild.
            childAnswer.SelectedIndex = 1;
            Assert.False(grandchild.IAmVisible);
            childAnswer.SelectedIndex = 0;
            // Hiding the parent hides the whole chain below it.
            parentAnswer.SelectedIndex = 1;
            Assert.False(child.IAmVisible);
            Assert.False(grandchild.IAmVisible);

            // A question that depends on the parent with no answer ticked is stored with none, and
            // read back from the template it never shows.
            QuestionClass noAnswer = Add("Free Text", q => q.DependancyEntries = new DependancyEntry[] { new DependancyEntry("", new Answer[0], parent.qXML.QuestionGUID) });
            XmlNode stored = noAnswer.qXML.xmlElem;
            QuestionXML read = new QuestionXML(ref stored);
            QuestionClass readBack = new QuestionClass(ref read, true, true, ref m_Panel);
            // The parent is back on Yes, yet the question that was read back stays hidden.
            parentAnswer.SelectedIndex = 0;
            Assert.False(readBack.IAmVisible);
        }

        /// <summary>
        /// If the box's key handler sets Handled, the key was refused.
        /// </summary>
        private static bool Blocked(Control box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            DataFormTests.Raise(box, "OnKeyPress", e);
            return e.Handled;
        }

        [Fact]
        public void FreeTextKeysFollowTheAllowRules()
        {
            // With numbers and symbols off, digits and # are refused, while letters and the
            // decimal point pass.
            TextBox letters = (TextBox)Add("Free Text", q => { q.AllowNumber = false; q.AllowSymbol = false; }).QuestionControl;
            Assert.True(Blocked(letters, '5'));
            Assert.True(Blocked(letters, '#'));
            Assert.False(Blocked(letters, 'a'));
            Assert.False(Blocked(letters, '.'));

            // With letters and the decimal point off, symbols still pass.
            TextBox noPoint = (TextBox)Add("Free Text", q => { q.AllowLetter = false; q.AllowDecimalPoint = false; }).QuestionControl;
            Assert.True(Blocked(noPoint, 'a'));
            Assert.True(Blocked(noPoint, '.'));
            Assert.False(Blocked(noPoint, '#'));

            // Numbers with one decimal point.
            TextBox number = (TextBox)Add("Free Text", q => { q.AllowLetter = false; q.AllowSymbol = false; }).QuestionControl;
            // A point is taken while the text has none and refused once the text already has one.
            number.Text = "12";
            Assert.False(Blocked(number, '.'));
            number.Text = "12.5";
            Assert.True(Blocked(number, '.'));
        }

        [Fact]
        public void TheValidatorTakesAValueOnlyWhenBothEntriesMatchAtFullLength()
        {
            Form f = new Form();
            // The two controls differ only in the last constructor argument: forced needs all 4
            // characters, while free takes fewer.
            ValidatorUC forced = new ValidatorUC(true, true, true, true, true);
            forced.MaxLength = 4;
            ValidatorUC free = new ValidatorUC(true, true, true, true, false);
            free.MaxLength = 4;
            free.Top = 60;
            f.Controls.AddRange(new Control[] { forced, free });
            f.Show();
            string validated = null;
            // Both handlers write to one variable, which holds the last value accepted.
            forced.ValidatedEvent += v => validated = v;
            free.ValidatedEvent += v => validated = v;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Three of the four characters is refused with the too-few message.
                forced.DataTB.Text = "AB1";
                forced.AcceptBtn.PerformClick();
                // Full length asks for the value again.
                forced.DataTB.Text = "AB12";
                forced.AcceptBtn.PerformClick();
                // A differing second entry gives the mismatch message and no value.
                forced.ValidatorTB.Text = "AB13";
                forced.AcceptBtn.PerformClick();
                Assert.Null(validated);
                Assert.False(forced.IsValid);
                // Matching entries raise ValidatedEvent and make the control valid.
                forced.ValidatorTB.Text = "AB12";
                forced.AcceptBtn.PerformClick();
                Assert.Equal("AB12", validated);
                Assert.True(forced.IsValid);

                // The free control takes one character once it has been entered twice.
                free.DataTB.Text = "A";
                free.AcceptBtn.PerformClick();
                free.ValidatorTB.Text = "A";
                free.AcceptBtn.PerformClick();
                Assert.Equal("A", validated);
                Assert.Equal(new[] { "Insufficent charachters in field, 4 required", "Please re-enter the value to validate",
                    "Entries do not match, please correct the discrepancies and try again", "Please re-enter the value to validate" }, boxes.Shown);
            }
            f.Dispose();
        }
    }
}
