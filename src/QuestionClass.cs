/*
 * Shows one question from a QuestionXML as a self-drawn panel. The question text is word-wrapped
 * to the left of an input control, with optional comment and info buttons underneath. The
 * constructor splits the text into words, builds the input control for InputControlType and
 * subscribes to the question's property changes. The input control's events write the answer back
 * into QuestionXML.UserResponse. CalculateHeightAndRedraw does both the layout and the painting,
 * and works out the panel height. Questions in the same TableLayoutPanel are linked through
 * VisibilityOrChangeOccured, so a question shows or hides according to the answers of the
 * questions it depends on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DataGatherer.CustomControls;

namespace DataGatherer
{
    public class QuestionClass : Panel
    {
        /// <summary>
        /// The question definition this panel renders and writes answers into; every handler below
        /// reads or updates it.
        /// </summary>
        private QuestionXML m_qXML;
        private bool m_QuestionTextCentredVertically;
        private Control m_QuestionControl;
        /// <summary>
        /// Words of the question text, each paired with the separator text that follows it, rebuilt
        /// by ParseQuestionText.
        /// </summary>
        private WordAndParserStruct[] WordAndParser;
        /// <summary>
        /// Starting height for the text rectangle before any words are measured; with the 4-pixel
        /// border on each side, an empty question text leaves a 12-pixel text area.
        /// </summary>
        private int DefaultMinHeight = 20;
        /// <summary>
        /// Brush for the question text; UpdateMe disposes it and replaces it when the fore colour
        /// may have changed.
        /// </summary>
        private SolidBrush sb = new SolidBrush(Color.Black);
        /// <summary>
        /// Set by ClickMe and cleared by UnclickMe; while true the paint pass draws an
        /// inverted-colour border.
        /// </summary>
        private bool I_Am_Clicked;
        /// <summary>
        /// Set to true by qXML_PropertyChanged for any property change other than the answer or its
        /// validity; only cleared from outside.
        /// </summary>
        private bool m_HasChanges;
        private bool m_IAmVisible = true;
        private Button InfoButton;
        private Button CommentButton;

        /// <summary>
        /// Raised when the drop-down answer changes or when this question's visibility is set, so
        /// that questions depending on this one can work out their own visibility.
        /// </summary>
        public event VisibilityOrChangeOccuredDelegate VisibilityOrChangeOccured;

        /// <summary>
        /// The container holding all questions; IdentifyDependancies searches its controls for the
        /// questions named in this question's dependencies.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Carries the sender, its current answer, its question GUID and whether it is visible,
        /// which is all HandleOtherQuestionControlsChanging needs.
        /// </summary>
        public delegate void VisibilityOrChangeOccuredDelegate(QuestionClass sender, string NewValue, Guid QuestionGuid, bool Visible);

        private bool m_AllowVisibilityChanges;
        /// <summary>
        /// Re-entrancy guard for OnResize, because setting Height inside it raises another resize.
        /// </summary>
        private bool resizing;

        /// <summary>
        /// Order matters: the text must be parsed before any layout runs, and the control is built
        /// without invalidating. The dependency search runs last, because it needs tableLayoutPanel
        /// and may at once hide this question.
        /// </summary>
        public QuestionClass(ref QuestionXML qXML, bool CentreQuestionTextVertically, bool AllowVisibilityChanges, ref TableLayoutPanel tableLayoutPanel)
        {
            this.m_qXML = qXML;
            this.m_AllowVisibilityChanges = AllowVisibilityChanges;
            this.tableLayoutPanel = tableLayoutPanel;

            this.sb.Color = this.m_qXML.QuestionTextForeColour;
            ParseQuestionText();

            qXML.PropertyChanged += new QuestionXML.PropertyChangedDelegate(qXML_PropertyChanged);
            QuestionTextCentredVertically = CentreQuestionTextVertically;

            // false: no repaint is requested while the panel is still being constructed.
            UpdateControlType(false);
            IdentifyDependancies();
        }

        public bool QuestionTextCentredVertically
        {
            get { return m_QuestionTextCentredVertically; }
            set { m_QuestionTextCentredVertically = value; }
        }

        public Control QuestionControl
        {
            get { return m_QuestionControl; }
            // Re-parents the new control into this panel and repaints so the layout picks it up; a
            // null value would throw on the Parent assignment.
            set
            {
                m_QuestionControl = value;
                m_QuestionControl.Parent = this;
                this.Invalidate();
            }
        }

        public QuestionXML qXML
        {
            get { return m_qXML; }
        }

        public Boolean HasChanges
        {
            get { return m_HasChanges; }
            set { m_HasChanges = value; }
        }

        public Boolean IAmVisible
        {
            get { return m_IAmVisible; }
        }

        struct WordAndParserStruct
        {
            public string Word;
            public string Parser;
        }

        /// <summary>
        /// Splits the text on spaces and commas and records, for each word, the exact separator run
        /// that follows it in the original text. Example: "Name, age" gives Word "Name" with Parser
        /// ", " and Word "age" with no Parser. Separators before the first word and after the last
        /// are not kept. A null Parser concatenates as nothing.
        /// </summary>
        private void ParseQuestionText()
        {
            string v = this.m_qXML.QuestionText;
            string[] Words = v.Split( new string[] { " ", ","}, StringSplitOptions.RemoveEmptyEntries );
            WordAndParser = new WordAndParserStruct[Words.Length];

            int nextWordStart=0;
            int CurrentWordStart=0;
            for (int ii = 0; ii < Words.Length; ii++)
            {
                // Searching from the end of the previous word keeps repeated words mapped to their
                // own positions instead of the first occurrence.
                CurrentWordStart = this.m_qXML.QuestionText.IndexOf(Words[ii], nextWordStart);
                WordAndParser[ii].Word = Words[ii];
                if (ii != 0)
                {
                    // The gap between the previous word's end and this word's start is the
                    // previous word's separator text.
                    WordAndParser[ii-1].Parser = this.m_qXML.QuestionText.Substring(nextWordStart, CurrentWordStart - nextWordStart);
                }
                nextWordStart = CurrentWordStart + Words[ii].Length;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The returned height is ignored here; height is set only from UpdateMe and OnResize,
            // with Draw false.
            CalculateHeightAndRedraw(true);
        }

        /// <summary>
        /// Lays out the text, the buttons and the input control, and returns the panel height the
        /// layout needs. When Draw is false it only measures, so callers can size the panel without
        /// painting. It draws straight onto the window handle instead of using the PaintEventArgs
        /// graphics.
        /// </summary>
        private int CalculateHeightAndRedraw(bool Draw)
        {
            int i_border = 4;
            Graphics g = Graphics.FromHwnd(Handle);
            if (Draw)
            {
                g.Clear(m_qXML.QuestionTextBackColour);
            }

            if (I_Am_Clicked)
            {
                if (Draw)
                {
                    // The border colour is the bitwise inverse of the back colour, e.g. back (255,
                    // 255, 0) gives (0, 0, 255). The pen is 8 pixels wide, centred on the panel
                    // edge, so about 4 pixels show inside.
                    Pen HighlightPen = new Pen(Color.FromArgb( (byte)(~m_qXML.QuestionTextBackColour.R), (byte)(~m_qXML.QuestionTextBackColour.G), (byte)(~m_qXML.QuestionTextBackColour.B))
                        , 2 * i_border);
                    g.DrawRectangle(HighlightPen, 0, 0, Width, Height);
                    HighlightPen.Dispose();
                }
            }

            Rectangle rectQText = new Rectangle();
            rectQText.X= i_border;
            rectQText.Y= i_border;
            rectQText.Height = DefaultMinHeight - 2 * i_border;
            // The text area gets whatever share the control does not, minus the border. Example:
            // Width 400 and control 40% gives 400 * 60 / 100 - 4 = 236 pixels.
            rectQText.Width = this.Width * (100 - this.m_qXML.PercentageWidthOfControl) / 100 - i_border;
            // If the control would leave the text under 20%, the control is switched to full
            // width. The check at the next step then gives the text the whole panel width, 400 - 4
            // = 396 in the example above.
            if ((100-this.m_qXML.PercentageWidthOfControl) < 20)
            {
                rectQText.Width = 100;
                this.m_qXML.PercentageWidthOfControl = 100;
                
            }
            if (m_qXML.PercentageWidthOfControl == 100)
            {
                rectQText.Width = this.Width - rectQText.X;
            }

            // The height of a short sample string serves as the line height for every wrapped
            // line.
            SizeF OneChar = g.MeasureString("blank", this.qXML.QuestionTextFont);
            int LineHeight = (int)OneChar.Height;

            Point[] Points = new Point[WordAndParser.Length];

            int LineCounter = 0;
            int widthBeforeWord = 0;
            int widthAfterWord = 0;
            for (int ii = 0; ii < WordAndParser.Length; ii++)
            {
                widthBeforeWord = widthAfterWord;
                widthAfterWord = widthBeforeWord + (int)g.MeasureString(
                    WordAndParser[ii].Word + WordAndParser[ii].Parser
                    , this.qXML.QuestionTextFont).Width;

                if (widthAfterWord > rectQText.Width)
                {
                    widthAfterWord -= widthBeforeWord;
                    widthBeforeWord = 0;
                    LineCounter++;
                }

                Points[ii] = new Point(widthBeforeWord, LineCounter * LineHeight);

                if (ii == WordAndParser.Length - 1) //Last loop
                {
                    // Text height is the top of the last line plus one line; with no words this is
                    // skipped and the default height stays.
                    rectQText.Height = Points[ii].Y + LineHeight;
                }
            }
            //Now find out how low the buttons go IF we are showing them
            int ButtonHeight = 20;
            if (m_qXML.ShowCommentButton)
            {
                if (CommentButton == null)
                {
                    CommentButton = new Button();
                    CommentButton.FlatStyle = FlatStyle.Flat;
                    CommentButton.Text = "C";
                    CommentButton.Width = 20;
                    CommentButton.Parent = this;
                    CommentButton.Visible = false;
                    CommentButton.Click += CommentButton_Click;
                    ButtonHeight = CommentButton.Height;
                }
            }
            if (m_qXML.ShowInfoButton)
            {
                if (InfoButton == null)
                {
                    InfoButton = new Button();
                    InfoButton.FlatStyle = FlatStyle.Flat;
                    InfoButton.Text = "i";
                    InfoButton.Width = 20;
                    InfoButton.Parent = this;
                    InfoButton.Visible = false;
                    InfoButton.Click += InfoButton_Click;
                    ButtonHeight = InfoButton.Height;
                }
            }
            if (m_qXML.ShowInfoButton || m_qXML.ShowCommentButton)
            {
                // Room under the text for the button row plus a 5-pixel gap.
                rectQText.Height += ButtonHeight + 5;
            }

            int ControlHeight=0;
            if(m_QuestionControl != null)
            {
                ControlHeight = m_QuestionControl.Height;
            }
            // The row is as tall as the taller of the text block and the input control, plus the
            // border top and bottom.
            int RequiredHeight = Math.Max(rectQText.Height,ControlHeight);

            int ControlAndBorderHeight = RequiredHeight + (2 * i_border);

            // Centres the text block vertically. Example: text 40 high and control 60 gives a
            // height of 68 and a text top of (68 - 40) / 2 = 14.
            rectQText.Y = (ControlAndBorderHeight - rectQText.Height) / 2;

            if (g != null)
            {
                if (Draw)
                {
                    for (int ii = 0; ii < WordAndParser.Length; ii++)
                    {
                        g.DrawString(
                            WordAndParser[ii].Word + WordAndParser[ii].Parser
                            , this.qXML.QuestionTextFont, this.sb, Points[ii].X + rectQText.X, Points[ii].Y + rectQText.Y);
                    }
                }
            }

            int ExtraX=rectQText.X;
            if (Draw)
            {
                if (m_qXML.ShowCommentButton)
                {
                    // Buttons sit bottom-aligned with the text block, the comment button first and
                    // the info button 5 pixels to its right.
                    this.CommentButton.Location = new Point(ExtraX, rectQText.Bottom - this.CommentButton.Height);
                    CommentButton.Visible = true;
                    ExtraX = this.CommentButton.Right + 5;
                }
                else if (CommentButton != null)
                {
                    CommentButton.Visible = false;
                }

                if (m_qXML.ShowInfoButton)
                {
                    this.InfoButton.Location = new Point(ExtraX, rectQText.Bottom - this.InfoButton.Height);
                    InfoButton.Visible = true;
                }
                else if (InfoButton != null)
                {
                    InfoButton.Visible = false;
                }
            }

            if (m_QuestionControl != null)
            {
                if(Draw)
                {
                    // A full-width control starts at the left edge. Otherwise it starts where the
                    // text area ends and is centred vertically in the row.
                    if(m_qXML.PercentageWidthOfControl == 100)
                    {
                        m_QuestionControl.Location = new Point(0, (ControlAndBorderHeight - m_QuestionControl.Height) / 2);
                    }
                    else
                    {
                        this.m_QuestionControl.Location = new Point((rectQText.Right), (ControlAndBorderHeight - m_QuestionControl.Height) / 2);
                    }
                    // Example: Width 400 and 40% gives 400 * 40 / 100 - 4 = 156 pixels.
                    this.m_QuestionControl.Width = m_qXML.PercentageWidthOfControl *this.Width / 100 - i_border;
                }
            }

            g.Dispose();
            return ControlAndBorderHeight;
        }

        /// <summary>
        /// Reacts to edits of the question definition. Changes to the answer or its validity are
        /// ignored, since rebuilding for them would replace the control the user is typing into.
        /// Any other change marks the panel as changed, rebuilds the control and re-measures.
        /// </summary>
        private void qXML_PropertyChanged(QuestionXML.PropertyNameEnum PropertyName, Object value)
        {
            // A new control type makes the old answer meaningless, so it is cleared and marked not
            // valid before the control is rebuilt.
            if (PropertyName == QuestionXML.PropertyNameEnum.InputControlType)
            {
                m_qXML.UserResponse = "";
                m_qXML.ValidatorIsValid = false;
            }
            switch (PropertyName)
            {
                case QuestionXML.PropertyNameEnum.UserResponse: //deliberate fall-through
                case QuestionXML.PropertyNameEnum.ValidatorIsValid:
                    break;
                default:
                    m_HasChanges = true;
                    // The control is rebuilt first, so UpdateMe sizes the panel to the new one.
                    UpdateControlType(true);
                    UpdateMe();
                    break;
            }
        }

        /// <summary>
        /// Replaces the input control with a new one for InputControlType, filled from the stored
        /// answer and wired so that edits flow back into UserResponse. A type string that matches
        /// no case leaves the previous control reference, which is parented back below.
        /// </summary>
        private void UpdateControlType(Boolean WithInvalidate)
        {
            if (m_QuestionControl != null)
            {
                this.Controls.Remove(m_QuestionControl);
            }

            switch (this.qXML.InputControlType)
            {
                case "N/A":
                    m_QuestionControl = null;
                    break;
                case "Free Text":
                    TextBox tb = new TextBox();
                    tb.Text = m_qXML.UserResponse;
                    tb.MaxLength = m_qXML.MaximumAllowableInputCharacters;
                    // For multi-line input the single-line height is multiplied, e.g. 3 lines of a
                    // 20-pixel box gives 60.
                    if (this.m_qXML.NumberOfLinesAvailableToTypeInto > 1)
                    {
                        tb.Multiline = true;
                        tb.ScrollBars = ScrollBars.Vertical;
                        tb.Height = tb.Height * this.m_qXML.NumberOfLinesAvailableToTypeInto;
                    }
                    tb.KeyUp += tb_KeyUp;
                    tb.KeyPress += tb_KeyPress;
                    m_QuestionControl = tb;
                    break;
                case "Drop Down List":
                    ComboBox cmb = new ComboBox();
                    String DefaultValueToBeShown = m_qXML.UserResponse;
                    // The stored answer wins over the configured default when choosing the initial
                    // selection.
                    if (DefaultValueToBeShown.Length == 0)
                        DefaultValueToBeShown = m_qXML.DefaultComboEntry;
                    

                    if(m_qXML.ComboEntries!=null)
                        foreach (string s in m_qXML.ComboEntries)
                        {
                            cmb.Items.Add(s);
                        }
                    // The handler is attached before the selection is made, so the default
                    // selection below also runs cmb_SelectedIndexChanged. The loop does not stop
                    // at the first match, so with duplicate entries the last one is selected.
                    cmb.SelectedIndexChanged += cmb_SelectedIndexChanged;
                    for (int ii = 0; ii < cmb.Items.Count; ii++)
                    {
                        if (cmb.Items[ii].ToString() == DefaultValueToBeShown)
                        {
                            cmb.SelectedIndex = ii;
                            if (qXML.UserResponse.Length == 0) //If no value had been set, but we are auto defaulting this value set the value to what the user can see
                            {
                                qXML.UserResponse = DefaultValueToBeShown;
                            }
                        }

                    }

                    m_QuestionControl = cmb;
                    break;
                case "Validator":
                    ValidatorUC vc = new ValidatorUC(
                        this.m_qXML.AllowNumber, this.m_qXML.AllowDecimalPoint, this.m_qXML.AllowLetter, this.m_qXML.AllowSymbol, this.m_qXML.ForceMaxLength);
                    vc.MaxLength = m_qXML.MaximumAllowableInputCharacters;
                    m_QuestionControl = vc;
                    vc.SetInitialValue(m_qXML.UserResponse, m_qXML.ValidatorIsValid);
                    vc.ValidatedEvent += vc_ValidatedEvent;
                    break;
                case "Checkbox":
                    CheckBox cb = new CheckBox();
                    // The stored answer overrides the initial state whenever it parses as "True"
                    // or "False"; any other text leaves InitialCheckState.
                    cb.Checked = m_qXML.InitialCheckState;
                    cb.BackColor = m_qXML.QuestionTextBackColour;
                    cb.CheckedChanged += cb_CheckedChanged;
                    if (qXML.UserResponse.Length == 0) //If no value had been set, but we are auto defaulting this value set the value to what the user can see
                    {
                        qXML.UserResponse = cb.Checked.ToString();
                    }
                    if (m_qXML.UserResponse.Length > 0)
                    {
                        Boolean IsChecked = false;
                        if (Boolean.TryParse(m_qXML.UserResponse, out IsChecked))
                        {
                            cb.Checked = IsChecked;
                        }
                    }
                    m_QuestionControl = cb;
                    break;    
                case "Date":
                    DateTimePicker dtp = new DateTimePicker();
                    m_QuestionControl = dtp;
                    // The handler is attached before Value is set, so the parsed answer is stored
                    // again as a long date string. An answer that does not parse keeps the picker
                    // at its current date.
                    dtp.ValueChanged += dtp_ValueChanged;
                    if (qXML.UserResponse.Length == 0) //If no value had been set, but we are auto defaulting this value set the value to what the user can see
                    {
                        qXML.UserResponse = DateTime.Now.ToLongDateString();
                    }
                    if (m_qXML.UserResponse.Length > 0)
                    {
                        DateTime dt = DateTime.Now;
                        if (DateTime.TryParse(m_qXML.UserResponse, out dt))
                        {
                            dtp.Value = dt;
                        }
                    }

                break;
                case "Get GPS Button":
                    TextBox gpstb = new TextBox();
                    gpstb.Text = this.m_qXML.UserResponse;
                    // Unlike the free-text box, this box has no KeyPress filter.
                    gpstb.MaxLength = 255;
                    gpstb.KeyUp += tb_KeyUp;
                    m_QuestionControl = gpstb;
                    break;
                case "Get Picture Button":
                    Button pictbtn = new Button();
                    pictbtn.Text = "Get Picture";
                    pictbtn.FlatStyle = FlatStyle.Flat;
                    m_QuestionControl = pictbtn;
                    // The Tag tells the shared btn_Click which dialog to open.
                    pictbtn.Tag = ButtonTypeEnum.Picture;
                    pictbtn.Click += btn_Click;
                    break;
                case "Get Signature Button":
                    Button sigbtn = new Button();
                    sigbtn.Text = "Get Signature";
                    sigbtn.FlatStyle = FlatStyle.Flat;
                    m_QuestionControl = sigbtn;
                    sigbtn.Tag = ButtonTypeEnum.Signature;
                    sigbtn.Click += btn_Click;
                    break;
            }
            if (m_QuestionControl != null)
            {
                m_QuestionControl.Parent = this;
            }
            if (WithInvalidate)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Opens the dialog matching the button's Tag. The dialogs are modeless, and the answer is
        /// only written back from their closed callbacks.
        /// </summary>
        private void btn_Click(Object sender, EventArgs e)
        {
            ButtonTypeEnum btnType = (ButtonTypeEnum)((Button)sender).Tag;
            switch (btnType)
            {
                case ButtonTypeEnum.GPS:
                    MessageBox.Show("GPS collection not supported in the desktop environment", "No GPS");
                    break;
                case ButtonTypeEnum.Picture:
                    ImagesFrm imf = new ImagesFrm(m_qXML.UserResponse);
                    imf.ImagesClosed += new ImagesFrm.ImagesClosedDelegate(imf_ImagesClosed);
                    imf.Show();
                    break;
                case ButtonTypeEnum.Signature:
                    SignatureForm sf = new SignatureForm();
                    sf.SignatureClosed += new SignatureForm.SignatureClosedDelegate(sf_SignatureClosed);
                    // An existing answer is decoded as a base64 image and pre-loaded. Any decode
                    // or image failure is swallowed, so the form opens empty instead.
                    if (m_qXML.UserResponse.Length > 0)
                    {
                        try
                        {
                            sf.SetInitialBitmap(
                                (Bitmap)Image.FromStream(
                                    new System.IO.MemoryStream( Convert.FromBase64String(m_qXML.UserResponse))));
                        }
                        catch { 
                        }
                    }
                    sf.Show();
                    break;
            }
        }

        /// <summary>
        /// Only an accepted signature changes the answer; it is stored as a base64 GIF, the same
        /// format btn_Click decodes.
        /// </summary>
        void sf_SignatureClosed(SignatureForm.SignatureCompleteEnum sce, Bitmap signature)
        {
            if (sce == SignatureForm.SignatureCompleteEnum.Accepted)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                signature.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                m_qXML.UserResponse = Convert.ToBase64String(ms.ToArray());
            }
        }

        void imf_ImagesClosed(String b64Images)
        {
            m_qXML.UserResponse = b64Images;
        }

        enum ButtonTypeEnum { GPS, Picture, Signature }

        /// <summary>
        /// Called only on successful validation, so the answer and its valid flag are set together.
        /// </summary>
        void vc_ValidatedEvent(string value)
        {
            m_qXML.UserResponse = value;
            m_qXML.ValidatorIsValid = true;
        }

        void tb_KeyUp(object sender, KeyEventArgs e)
        {
            m_qXML.UserResponse = m_QuestionControl.Text;
        }

        /// <summary>
        /// Rejects typed characters that the question's Allow flags forbid by marking the key
        /// handled. Control keys such as backspace are neither digits, letters, punctuation nor
        /// symbols, so they always pass.
        /// </summary>
        void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((m_qXML.AllowNumber == false) && Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
            if ((m_qXML.AllowLetter == false) && Char.IsLetter(e.KeyChar))
            {
                e.Handled = true;
            }
            if (m_qXML.AllowSymbol == false)
            {
                if (Char.IsPunctuation(e.KeyChar) || Char.IsSymbol(e.KeyChar))
                {
                    // The decimal point is exempt from the symbol rule so that AllowDecimalPoint
                    // alone governs it.
                    if (e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                }
            }
            if (m_qXML.AllowDecimalPoint == false)
            {
                if (e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
            // In numbers-with-decimal mode only one point is allowed, e.g. after "3.1" a further
            // '.' is rejected.
            if (m_qXML.AllowNumber && m_qXML.AllowDecimalPoint == true &&
                m_qXML.AllowLetter == false && m_qXML.AllowSymbol == false)
            {
                if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Stores the chosen entry, or an empty answer when nothing is selected. Only a real
        /// selection notifies dependent questions, and only when visibility changes are allowed.
        /// </summary>
        void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            if (cmb.SelectedIndex > -1)
            {
                m_qXML.UserResponse = cmb.SelectedItem.ToString();
                if (m_AllowVisibilityChanges)
                {
                    if (VisibilityOrChangeOccured != null)
                    {
                        VisibilityOrChangeOccured(this, this.qXML.UserResponse, this.qXML.QuestionGUID, this.Visible);
                    }
                }
            }
            else
            {
                m_qXML.UserResponse = "";
            }
        }

        void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            m_qXML.UserResponse = cb.Checked.ToString();
        }

        void dtp_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            m_qXML.UserResponse = dtp.Value.ToLongDateString();
        }

        private void CommentButton_Click(Object sender, EventArgs e)
        {
            // The comment form is modeless; the comment is saved only when it reports closing.
            UserCommentFrm ucf = new UserCommentFrm(m_qXML.UserComment);
            ucf.UserCommentClosed += new UserCommentFrm.UserCommentClosedDelegate(ucf_UserCommentClosed);
            ucf.Show();
        }

        void ucf_UserCommentClosed(String Comment)
        {
            m_qXML.UserComment = Comment;
        }

        private void InfoButton_Click(Object sender, EventArgs e)
        {
            String Message = "No Information Available";
            if (m_qXML.InfoText.Length > 0)
            {
                Message = m_qXML.InfoText;
            }
            MessageBox.Show(Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }


        /// <summary>
        /// For each dependency, finds the depended-on question in the panel by GUID, applies its
        /// current answer and visibility at once, then subscribes for later changes. Only questions
        /// already in the panel can be found. Every control in the panel must be a QuestionClass,
        /// or the foreach cast throws.
        /// </summary>
        private void IdentifyDependancies()
        {
            if (qXML.DependancyEntries != null && qXML.DependancyEntries.Length > 0)
            {
                foreach (DependancyEntry de in qXML.DependancyEntries)
                {
                    foreach (QuestionClass c in tableLayoutPanel.Controls)
                    {
                        if (c.qXML.QuestionGUID == de.QuestionGUID)
                        {
                            HandleOtherQuestionControlsChanging(c,c.qXML.UserResponse, c.qXML.QuestionGUID, c.IAmVisible);
                            c.VisibilityOrChangeOccured += HandleOtherQuestionControlsChanging;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works out this question's visibility from a question it depends on. A hidden parent
        /// hides it. A visible parent shows it only if the parent's answer equals one of the
        /// PossibleAnswers listed for that parent. Example: a dependency on Q1 with answers "Yes"
        /// and "Maybe" shows it when Q1 is "Yes" and hides it when Q1 is "No".
        /// </summary>
        private void HandleOtherQuestionControlsChanging(QuestionClass sender, string newValue, Guid QuestionGuid, bool IsVisible)
        {
            if (m_AllowVisibilityChanges)
            {
                Boolean NewVisibility = IsVisible;
                if (IsVisible)
                {//Only check the answers if the parent is visible, if the parent is invisible, then so am I
                    NewVisibility = false;
                    foreach (DependancyEntry de in qXML.DependancyEntries)
                    {
                        if (de.QuestionGUID == QuestionGuid)
                        {
                            foreach (Answer a in de.PossibleAnswers)
                            {
                                if (a.AnswerStr == newValue)
                                {
                                    NewVisibility = true;
                                    break;
                                }
                            }
                            if (NewVisibility)
                            {
                                break;
                            }
                        }
                    }
                }
                
                // Setting visibility raises this question's own event, so the change cascades to
                // questions that depend on it.
                SetMyVisibility(NewVisibility);
            }
        }

        private void SetMyVisibility(Boolean Visible)
        {
            this.Visible = Visible;
            m_IAmVisible = Visible;
            if (VisibilityOrChangeOccured != null)
            {
                VisibilityOrChangeOccured(this,this.qXML.UserResponse, this.qXML.QuestionGUID,Visible);
            }
        }

        /// <summary>
        /// Re-applies the question definition: re-splits the text, recreates the text brush, and
        /// resizes to the measured height before repainting.
        /// </summary>
        public void UpdateMe()
        {
            ParseQuestionText();
            this.sb.Dispose();
            this.sb = new SolidBrush(this.m_qXML.QuestionTextForeColour);
            this.Height = CalculateHeightAndRedraw(false);
            this.Invalidate();
        }

        /// <summary>
        /// Left empty because the paint pass clears the background itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            if (!resizing)
            {
                resizing = true;
                // Changing the width changes the wrapping and so the height; setting Height raises
                // OnResize again, which the flag ignores.
                this.Height = CalculateHeightAndRedraw(false);
                this.Invalidate();
                resizing = false;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            ClickMe();
            base.OnClick(e);
        }

        /// <summary>
        /// Moves focus into the input control, if any, and repaints with the highlight border.
        /// </summary>
        public void ClickMe()
        {
            if (this.m_QuestionControl != null)
                this.m_QuestionControl.Focus();
            I_Am_Clicked = true;
            this.Invalidate();
        }

        public void UnclickMe()
        {
            I_Am_Clicked = false;
            this.Invalidate();
        }
    }
}
