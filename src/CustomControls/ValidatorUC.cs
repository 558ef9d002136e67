using System;
using System.Windows.Forms;

namespace DataGatherer.CustomControls
{
    /// <summary>
    /// Validator user component provides a means of validating that a serial number or other ID has been properly
    /// entered by the user. Two fields are provided, one for entry and one for re-entry validation. Properties
    /// are provided for controlling the types of charachters the fields will allow as well as a maximum length.
    /// </summary>
    public partial class ValidatorUC : UserControl
    {
        /// <summary>
        /// Receives DataTB's text once both entries match.
        /// </summary>
        public delegate void ValidationDelegate(string value);
        /// <summary>
        /// Call this event to be notified that the values passed validated
        /// </summary>
        public event ValidationDelegate ValidatedEvent;

        private int m_MaxLength = 10;
        private bool m_EnforceMaxLength;
        private bool m_AllowNumber = true;
        private bool m_AllowDecimalPoint = true;
        private bool m_AllowLetter = true;
        private bool m_AllowSymbol = true;
        private bool m_IsValid;

        /// <summary>
        /// Initializes all properties to the passed values
        /// </summary>
        /// <param name="AllowNumber">Should the control allow numeric input</param>
        /// <param name="AllowDecimalPoint">Should the control allow decimal points in value</param>
        /// <param name="AllowLetter">Should the control allow letters in value</param>
        /// <param name="AllowSymbol">Should the control allow symbols in value</param>
        /// <param name="EnforceMaxLength">Should the control enforce the max length</param>
        public ValidatorUC(bool AllowNumber, bool AllowDecimalPoint, bool AllowLetter, bool AllowSymbol, bool EnforceMaxLength)
        {
            // DataTB and ValidatorTB are created here and must exist before their KeyPress events
            // are subscribed.
            InitializeComponent();

            //Copy them to local containers
            m_EnforceMaxLength = EnforceMaxLength;
            m_AllowNumber = AllowNumber;
            m_AllowDecimalPoint = AllowDecimalPoint;
            m_AllowLetter = AllowLetter;
            m_AllowSymbol = AllowSymbol;

            //Subscribe to the keystroke events
            DataTB.KeyPress += new KeyPressEventHandler(NumberTextBoxes_KeyPress);
            // Both boxes share one handler, which reads the sender's own text when checking for a
            // decimal point.
            ValidatorTB.KeyPress += new KeyPressEventHandler(NumberTextBoxes_KeyPress);
        }

        #region Properties
        /// <summary>
        /// The length check in AcceptBtn_Click compares against the text boxes' MaxLength, which
        /// only this setter updates. For example, with MaxLength = 8 and enforcement on, "1234567"
        /// is rejected and "12345678" passes.
        /// </summary>
        public int MaxLength
        {
            get { return m_MaxLength; }
            set
            {
                m_MaxLength = value;
                DataTB.MaxLength = value;
                ValidatorTB.MaxLength = value;
            }
        }

        public bool IsValid
        {
            get { return m_IsValid; }
        }
        #endregion


        /// <summary>
        /// Sets a default value to be shown in the field
        /// </summary>
        /// <param name="value">Value to show</param>
        /// <param name="IsValidEntry">Weather this entry is valid</param>
        public void SetInitialValue(string value, bool IsValidEntry)
        {
            DataTB.Text = value;
            // A valid initial value fills and shows both boxes, so the next Accept goes straight
            // to the comparison. An invalid one leaves visibility and ValidatorTB's text
            // unchanged.
            if (IsValidEntry)
            {
                ValidatorTB.Text = value;
            }

            m_IsValid = IsValidEntry;
            if (IsValidEntry)
            {
                DataTB.Visible = true;
                ValidatorTB.Visible = true;
            }
        }

        /// <summary>
        /// Called when the Accept button is clicked
        /// </summary>
        private void AcceptBtn_Click(object sender, EventArgs e)
        {
            //Verify the length of the characters entered by the user
            if (m_EnforceMaxLength)
            {
                // Only visible boxes are length-checked. The first click checks DataTB and the
                // second checks ValidatorTB. After a mismatch both are visible, so both are
                // checked.
                if (DataTB.Visible)
                {
                    //Check its length
                    if (DataTB.Text.Length != DataTB.MaxLength)
                    {
                        MessageBox.Show("Insufficent charachters in field, " + DataTB.MaxLength.ToString() + " required",
                                        "Re-Enter",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                if (ValidatorTB.Visible)
                {
                    //Check its length
                    if (ValidatorTB.Text.Length != ValidatorTB.MaxLength)
                    {
                        MessageBox.Show("Insufficent charachters in field, " + ValidatorTB.MaxLength.ToString() + " required",
                                        "Re-Enter",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }

            //Only the first entry has been made, ask for re-entry to validate
            if (DataTB.Visible && !ValidatorTB.Visible)
            {
                //Show the re-enter validation field
                DataTB.Visible = false;
                // On the next click this branch is skipped because ValidatorTB is now visible, so
                // the two entries are compared.
                ValidatorTB.Visible = true;
                ValidatorTB.Focus();
                m_IsValid = false;
                MessageBox.Show("Please re-enter the value to validate",
                                "Re-Enter",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            //Validate values are equal
            if (DataTB.Text != ValidatorTB.Text)
            {
                // ValidatorTB stays visible with its text kept, so both fields can be corrected
                // before the next click.
                DataTB.Visible = true;
                DataTB.Focus();
                m_IsValid = false;
                MessageBox.Show("Entries do not match, please correct the discrepancies and try again",
                                "Invalid",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            //Fire the event to notifiy subscribers that there has been a validation supplied
            if (ValidatedEvent != null)
                ValidatedEvent(DataTB.Text);

            // This is set after the event fires, so handlers that read IsValid during the event
            // still see the earlier value.
            m_IsValid = true;
        }

        /// <summary>
        /// Setting Handled drops the keystroke. Control keys such as Backspace are not numbers,
        /// letters, punctuation or symbols, so they always get through. Each rule can only block,
        /// so a key blocked by any one of them stays blocked.
        /// </summary>
        private void NumberTextBoxes_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check if they can enter numbers
            if (! m_AllowNumber)
            {
                if (char.IsNumber(e.KeyChar))
                    e.Handled = true;
            }

            //Check if they can enter letters
            if (! m_AllowLetter)
            {
                if (char.IsLetter(e.KeyChar))
                    e.Handled = true;
            }

            //Check if they can enter symbols
            if (! m_AllowSymbol)
            {
                if (char.IsPunctuation(e.KeyChar))
                {
                    // '.' counts as punctuation, so it is exempted here and only the decimal point
                    // setting decides whether it is allowed.
                    if (e.KeyChar != '.')
                        e.Handled = true;
                }
                if (char.IsSymbol(e.KeyChar))
                {
                    if (e.KeyChar != '.')
                        e.Handled = true;
                }
            }

            //Check if they can enter a decimal point
            if (!m_AllowDecimalPoint)
            {
                if (e.KeyChar == '.')
                    e.Handled = true;
            }

            //If they are only allowed to have numeric values with, ensure we dont allow two decimal places
            if (m_AllowNumber == true && m_AllowDecimalPoint == true && m_AllowLetter == false && m_AllowSymbol == false)
            {
                //Now check decimal point entry
                if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                {
                    // Numeric-only mode allows one '.' per box: "125" accepts a '.', "12.5" does
                    // not.
                    e.Handled = true;
                }
            }
        }
    }
}
