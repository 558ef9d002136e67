/*
 * Keeps a "Question" XML element and a set of typed fields in step with each other, so callers can
 * read and edit the question through properties instead of XPath. One constructor builds a default
 * element in memory through CreateBlankXMLQuestion. The other wraps an existing node. Both end in
 * ParseXML, which copies each child value into its field and falls back to a default when a child
 * is missing. Each property setter stores the new value first, then writes it back into the
 * element through one of the Update*Element helpers. Those helpers raise PropertyChanged only when
 * the target path already exists in the element.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

namespace DataGatherer
{
    /// <summary>
    /// Getters return the cached fields and never re-read the XML. Edits made directly through
    /// xmlElem are therefore not seen by the properties, because ParseXML runs only from the
    /// constructors.
    /// </summary>
    public class QuestionXML
    {
        /// <summary>
        /// The value argument is whatever the update helper wrote. It is the string form for simple
        /// properties, and the Font, Color, string[] or DependancyEntry[] object for the structured
        /// ones.
        /// </summary>
        public delegate void PropertyChangedDelegate(PropertyNameEnum PropertyName, object value);

		/// <summary>
		/// Raised only by the update helpers, after the XML node has been changed, so handlers that
		/// read xmlElem see the new content. Nothing is raised while the constructors parse or
		/// build the element.
		/// </summary>
		public event PropertyChangedDelegate PropertyChanged;

        /// <summary>
        /// Handlers receive one member of this enum to tell them which property changed. Each
        /// public setter passes its own member.
        /// </summary>
        public enum PropertyNameEnum
        {
            QuestionGuid,
            QuestionText,
            UserResponse,
            QuestionTextFont,
            QuestionTextForeColour,
            QuestionTextBackColour,
            ShowInfoButton,
            InfoText,
            ShowCommentButton,
            UserComment,
            AllowNumber,
            AllowDecimalPoint,
            AllowLetter,
            AllowSymbol,
            ForceMaxLength,
            InputControlType,
            PercentageWidthOfControl,
            ComboEntries,
            DefaultComboEntry,
            MaximumAllowableInputCharacters,
            NumberOfLinesAvailableToTypeInto,
            InitialCheckState,
            DependancyEntries,
            ValidatorIsValid
        }

        /// <summary>
        /// The constructor creates a default XML and XmlElement for this
        /// </summary>
        public QuestionXML(XmlDocument xd)
        {
            // The new "Question" element comes from xd.CreateElement, so it belongs to xd but is
            // not inserted anywhere. The caller must append xmlElem to place it in the document.
            CreateBlankXMLQuestion(xd);
        }

        /// <summary>
        /// The node becomes the backing element itself, not a copy. ParseXML casts it to
        /// XmlElement, so a non-element node throws InvalidCastException.
        /// </summary>
        public QuestionXML(ref XmlNode xn)
        {
            ParseXML(xn);
        }

        #region Public Parameters
        public Guid QuestionGUID
        {
            get { return m_QuestionGUID; }
            // Every setter follows this order: store the field, then update the XML. If the target
            // path is missing from the element, the field changes but the XML does not, and no
            // event fires.
            set
            {
                m_QuestionGUID = value;
                // Guid.ToString gives the hyphenated "D" form, which the Guid constructor in
                // ParseXML reads back.
                UpdateGeneralElement("QuestionGUID", value.ToString(), PropertyNameEnum.QuestionGuid);                
            }
        }
        public string QuestionText
        {
            get { return m_QuestionText; }
            set 
            { 
                m_QuestionText = value;
                UpdateGeneralElement("QuestionText", value, PropertyNameEnum.QuestionText);
            }
        }
        public string UserResponse
        {
            get { return m_UserResponse; }
            set 
            { 
                m_UserResponse = value;
                UpdateGeneralElement("UserResponse", value, PropertyNameEnum.UserResponse);
            }
        }
        public Font QuestionTextFont
        {
            get { return m_QuestionTextFont; }
            // Replaces the whole Font subtree with freshly written Name, Size and style flags,
            // instead of editing single children.
            set
            {
                m_QuestionTextFont = value;
                UpdateFontElement("Font", value, PropertyNameEnum.QuestionTextFont);
            }
        }
        public Color QuestionTextForeColour
        {
            get { return m_QuestionTextForeColour; }
            // Only the R, G and B bytes are written. Alpha is dropped, and ParseXML rebuilds an
            // opaque colour through Color.FromArgb(R, G, B).
            set
            {
                m_QuestionTextForeColour = value;
                UpdateColourElement("QuestionColours/ForeColour", value, PropertyNameEnum.QuestionTextForeColour);
            }
        }
        public Color QuestionTextBackColour
        {
            get { return m_QuestionTextBackColour; }
            set
            {
                m_QuestionTextBackColour = value;
                UpdateColourElement("QuestionColours/BackColour", value, PropertyNameEnum.QuestionTextBackColour);
            }
        }
        public bool ShowInfoButton
        {
            get { return m_ShowInfoButton; }
            // bool.ToString writes "True" or "False". bool.TryParse in ParseXML ignores case, so
            // these round-trip with the lowercase values written for a blank question.
            set 
            { 
                m_ShowInfoButton = value;
                UpdateGeneralElement("Info/ShowInfoButton", value.ToString(), PropertyNameEnum.ShowInfoButton);
            }
        }
        public string InfoText
        {
            get { return m_InfoText; }
            set 
            { 
                m_InfoText = value;
                UpdateGeneralElement("Info/InfoText", value, PropertyNameEnum.InfoText);
            }
        }
        public bool ShowCommentButton
        {
            get { return m_ShowCommentButton; }
            set 
            { 
                m_ShowCommentButton = value;
                UpdateGeneralElement("ShowCommentButton", value.ToString(), PropertyNameEnum.ShowCommentButton);
            }            
        }
        public string UserComment
        {
            get { return m_UserComment; }
            set 
            { 
                m_UserComment = value;
                UpdateGeneralElement("UserComment", value, PropertyNameEnum.UserComment);
            }
        }
        public bool AllowNumber
        {
            get { return m_AllowNumber; }
            set
            {
                m_AllowNumber = value;
                UpdateGeneralElement("QuestionInputDetails/QuestionInputRestrictions/AllowNumber", value.ToString(), PropertyNameEnum.AllowNumber);
            }
        }
        public bool AllowDecimalPoint
        {
            get { return m_AllowDecimalPoint; }
            set
            {
                m_AllowDecimalPoint = value;
                UpdateGeneralElement("QuestionInputDetails/QuestionInputRestrictions/AllowDecimalPoint", value.ToString(), PropertyNameEnum.AllowDecimalPoint);
            }
        }
        public bool AllowLetter
        {
            get { return m_AllowLetter; }
            set
            {
                m_AllowLetter = value;
                UpdateGeneralElement("QuestionInputDetails/QuestionInputRestrictions/AllowLetter", value.ToString(), PropertyNameEnum.AllowLetter);
            }
        }
        public bool AllowSymbol
        {
            get { return m_AllowSymbol; }
            set
            {
                m_AllowSymbol = value;
                UpdateGeneralElement("QuestionInputDetails/QuestionInputRestrictions/AllowSymbol", value.ToString(), PropertyNameEnum.AllowSymbol);
            }
        }
        public bool ForceMaxLength
        {
            get { return m_ForceMaxLength; }
            set
            {
                m_ForceMaxLength = value;
                UpdateGeneralElement("QuestionInputDetails/QuestionInputRestrictions/ForceMaxLength", value.ToString(), PropertyNameEnum.ForceMaxLength);
            }
        }
        public string InputControlType
        {
            get { return m_InputControlType; }
            set 
            { 
                m_InputControlType = value;
                UpdateGeneralElement("QuestionInputDetails/Type", value, PropertyNameEnum.InputControlType);
            }
        }
        public int PercentageWidthOfControl
        {
            get { return m_PercentageWidthOfControl; }
            // No range check is made here. The number is stored as written, and ParseXML uses 50
            // only when the element is absent.
            set
            {
                m_PercentageWidthOfControl = value;
                UpdateGeneralElement("QuestionInputDetails/PercentageWidthOfControl", value.ToString(), PropertyNameEnum.PercentageWidthOfControl);
            }
        }
        public string[] ComboEntries
        {
            get { return m_ComboEntries; }
            // The array replaces every existing ComboEntry child, in array order. An empty array
            // leaves the ComboEntries element empty.
            set 
            { 
                m_ComboEntries = value;
                UpdateStringArrayElement("QuestionInputDetails/ComboEntries", value, PropertyNameEnum.ComboEntries);

            }
        }
        public string DefaultComboEntry
        {
            get { return m_DefaultComboEntry; }
            // value.ToString() is called on the incoming string, so this setter needs a non-null
            // value.
            set 
            { 
                m_DefaultComboEntry = value;
                UpdateGeneralElement("QuestionInputDetails/DefaultComboEntry", value.ToString(), PropertyNameEnum.DefaultComboEntry);
            }
        }
        public int MaximumAllowableInputCharacters
        {
            get { return m_MaximumAllowableInputCharacters; }
            set 
            { 
                m_MaximumAllowableInputCharacters = value;
                UpdateGeneralElement("QuestionInputDetails/MaxCharacters", value.ToString(), PropertyNameEnum.MaximumAllowableInputCharacters);
            }
        }
        public int NumberOfLinesAvailableToTypeInto
        {
            get { return m_NumberOfLinesAvailableToTypeInto; }
            set
            {
                m_NumberOfLinesAvailableToTypeInto = value;
                UpdateGeneralElement("QuestionInputDetails/NumberOfLinesAvailableToTypeInto", value.ToString(), PropertyNameEnum.NumberOfLinesAvailableToTypeInto);
            }
        }
        public bool InitialCheckState
        {
            get { return m_InitialCheckState; }
            set 
            { 
                m_InitialCheckState = value;
                UpdateGeneralElement("QuestionInputDetails/InitialCheckState", value.ToString(), PropertyNameEnum.InitialCheckState);
            }
        }
        public DependancyEntry[] DependancyEntries
        {
            get { return m_DependancyEntries; }
            // Only answers whose IsSelected is true are saved for each entry. Any question text
            // held in the entry is not written at all.
            set 
            {
                m_DependancyEntries = value;
                UpdateDependancyElement("Dependancies", value, PropertyNameEnum.DependancyEntries);
            }
        }
        public bool ValidatorIsValid
        {
            get { return m_ValidatorIsValid; }
            set
            {
                m_ValidatorIsValid = value;
                UpdateGeneralElement("ValidatorIsValid", value.ToString(), PropertyNameEnum.ValidatorIsValid);
            }
        }

        public XmlElement xmlElem
        {
            // Exposes the backing element itself, so the caller can insert it into a document or
            // save it.
            get { return m_xmlElem; }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// The single store that all update helpers search with paths relative to this element. It
        /// is set by ParseXML and by CreateBlankXMLQuestion.
        /// </summary>
        private XmlElement m_xmlElem;
        private Guid m_QuestionGUID;
        private string m_QuestionText;
        private string m_UserResponse;
        private Font m_QuestionTextFont;
        private Color m_QuestionTextForeColour;
        private Color m_QuestionTextBackColour;
        private bool m_ShowInfoButton;
        private string m_InfoText;
        private bool m_ShowCommentButton;
        private string m_UserComment;
        private bool m_AllowNumber;
        private bool m_AllowDecimalPoint;
        private bool m_AllowLetter;
        private bool m_AllowSymbol;
        private bool m_ForceMaxLength;
        private string m_InputControlType;
        private int m_PercentageWidthOfControl;
        private string[] m_ComboEntries;
        private string m_DefaultComboEntry;
        private int m_MaximumAllowableInputCharacters;
        private int m_NumberOfLinesAvailableToTypeInto;
        private bool m_InitialCheckState;
        private DependancyEntry[] m_DependancyEntries;
        private bool m_ValidatorIsValid;
        #endregion 
       
        #region Private Methods
        /// <summary>
        /// Takes an existing XML node and parses the XML to the XMLQuestion Structure
        /// </summary>
        private void ParseXML(XmlNode xNode)
        {
            //Store the reference to the XML element
            m_xmlElem = (XmlElement)xNode;
            // Reused for each lookup below. SelectSingleNode returns the first match or null, and
            // every block checks for null before reading.
            XmlNode Node = null;
            #region Populate the Question Structure
            Node = xNode.SelectSingleNode("QuestionGUID");
            if (Node != null)
            {
                // The Guid constructor throws FormatException on malformed text, so a bad
                // QuestionGUID stops the parse.
                m_QuestionGUID = new Guid(Node.InnerText);
            }
            Node = xNode.SelectSingleNode("QuestionText");
            if (Node != null)
            {
                m_QuestionText = Node.InnerText;
            }
            Node = xNode.SelectSingleNode("UserResponse");
            if (Node != null)
            {
                m_UserResponse = Node.InnerText;
            }
            #region Font Elements
            // Defaults for any missing Font child: Arial, size 9, regular style.
            string FontName = "Arial";
            float FontSize = 9;
            bool FontIsBold = false;
            bool FontIsItalic = false;
            bool FontIsUnderline = false;
            bool FontIsStrikeout = false;
            Node = xNode.SelectSingleNode("Font/Name");
            if (Node != null)
            {
                FontName = Node.InnerText;
            }
            Node = xNode.SelectSingleNode("Font/Size");
            if (Node != null)
            {
                float ParsedSize;
                // Parsing with InvariantCulture matches the culture-neutral number that XmlConvert
                // writes. For example, "10.5" reads as 10.5 in any locale. Zero, negative or
                // unparsable sizes keep 9, which avoids the ArgumentException that Font throws for
                // a non-positive size.
                if (float.TryParse(Node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out ParsedSize) && ParsedSize > 0)
                {
                    FontSize = ParsedSize;
                }
            }
            Node = xNode.SelectSingleNode("Font/Bold");
            if (Node != null)
            {
                // On unparsable text TryParse sets the out value to false, so a present but
                // malformed flag turns the style off.
                bool.TryParse(Node.InnerText, out FontIsBold);
            }
            Node = xNode.SelectSingleNode("Font/Italic");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out FontIsItalic);
            }
            Node = xNode.SelectSingleNode("Font/Underline");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out FontIsUnderline);
            }
            Node = xNode.SelectSingleNode("Font/Strikeout");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out FontIsStrikeout);
            }
            // Flags are OR-ed onto Regular, which is zero. For example, Bold and Italic both true
            // gives Bold | Italic.
            FontStyle FontNewStyle = FontStyle.Regular;
            if (FontIsBold)
            {
                FontNewStyle |= FontStyle.Bold;
            }
            if (FontIsItalic)
            {
                FontNewStyle |= FontStyle.Italic;
            }
            if (FontIsUnderline)
            {
                FontNewStyle |= FontStyle.Underline;
            }
            if (FontIsStrikeout)
            {
                FontNewStyle |= FontStyle.Strikeout;
            }
            //Create a new font object that matches that specified in the XML
            m_QuestionTextFont = new Font(FontName, FontSize, FontNewStyle);

            #endregion
            #region QuestionColours
            // Fore colour channels default to 255 only when their element is absent. If the text
            // cannot be parsed, int.TryParse sets the channel to 0, and Color.FromArgb throws
            // ArgumentException for values outside 0–255.
            int R = 255, G = 255, B = 255;
            //Get the elements for the Forecolour
            Node = xNode.SelectSingleNode("QuestionColours/ForeColour/R");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out R);
            }
            Node = xNode.SelectSingleNode("QuestionColours/ForeColour/G");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out G);
            }
            Node = xNode.SelectSingleNode("QuestionColours/ForeColour/B");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out B);
            }
            m_QuestionTextForeColour = Color.FromArgb(R, G, B);

            // The back colour starts again from 0 for every channel, so a missing BackColour child
            // gives black. The blank question writes these channels explicitly.
            R = 0; G = 0; B = 0;
            //Get the elements for the Backcolour
            Node = xNode.SelectSingleNode("QuestionColours/BackColour/R");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out R);
            }
            Node = xNode.SelectSingleNode("QuestionColours/BackColour/G");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out G);
            }
            Node = xNode.SelectSingleNode("QuestionColours/BackColour/B");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out B);
            }
            m_QuestionTextBackColour = Color.FromArgb(R, G, B);
            #endregion
            #region Info and Comments
            Node = xNode.SelectSingleNode("Info/InfoText");
            if (Node != null)
            {
                m_InfoText = Node.InnerText;
            }
            // The field is reset before TryParse, so a missing element gives false.
            m_ShowInfoButton = false;
            Node = xNode.SelectSingleNode("Info/ShowInfoButton");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_ShowInfoButton);
            }
            m_ShowCommentButton = false;
            Node = xNode.SelectSingleNode("ShowCommentButton");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_ShowCommentButton);
            }
            Node = xNode.SelectSingleNode("UserComment");
            if (Node != null)
            {
                m_UserComment = Node.InnerText;
            }
            #endregion
            #region QuestionInputDetails
            // Each restriction defaults to true only when its element is absent. A present but
            // unparsable value becomes false through TryParse. For example, "yes" gives false.
            m_AllowNumber = true;
            Node = xNode.SelectSingleNode("QuestionInputDetails/QuestionInputRestrictions/AllowNumber");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_AllowNumber);
            }
            m_AllowDecimalPoint = true;
            Node = xNode.SelectSingleNode("QuestionInputDetails/QuestionInputRestrictions/AllowDecimalPoint");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_AllowDecimalPoint);
            }
            m_AllowLetter = true;
            Node = xNode.SelectSingleNode("QuestionInputDetails/QuestionInputRestrictions/AllowLetter");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_AllowLetter);
            }
            m_AllowSymbol = true;
            Node = xNode.SelectSingleNode("QuestionInputDetails/QuestionInputRestrictions/AllowSymbol");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_AllowSymbol);
            }
            // No default is assigned here, so a missing element leaves the field at its existing
            // value, which is false on a fresh instance.
            Node = xNode.SelectSingleNode("QuestionInputDetails/QuestionInputRestrictions/ForceMaxLength");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_ForceMaxLength);
            }
            Node = xNode.SelectSingleNode("QuestionInputDetails/Type");
            if (Node != null)
            {
                m_InputControlType = Node.InnerText;
            }
            // 50 applies only when the element is absent. Unparsable text yields 0.
            m_PercentageWidthOfControl = 50;
            Node = xNode.SelectSingleNode("QuestionInputDetails/PercentageWidthOfControl");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out m_PercentageWidthOfControl);
            }
            // The array is built only when at least one ComboEntry exists. Otherwise
            // m_ComboEntries stays null, which is the case for a blank question whose ComboEntries
            // element is empty.
            XmlNodeList NodeList = xNode.SelectNodes("QuestionInputDetails/ComboEntries/ComboEntry");
            if (NodeList.Count > 0)
            {
                m_ComboEntries = new string[NodeList.Count];
                for (int i = 0; i < NodeList.Count; i++)
                {
                    m_ComboEntries[i] = NodeList[i].InnerText;
                }
            }
            Node = xNode.SelectSingleNode("QuestionInputDetails/DefaultComboEntry");
            if (Node != null)
            {
                this.m_DefaultComboEntry = Node.InnerText;
            }
            // 50 applies when MaxCharacters is absent. Unparsable text yields 0.
            m_MaximumAllowableInputCharacters = 50;
            Node = xNode.SelectSingleNode("QuestionInputDetails/MaxCharacters");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out m_MaximumAllowableInputCharacters);
            }
            // One line applies when the element is absent. Unparsable text yields 0.
            m_NumberOfLinesAvailableToTypeInto = 1;
            Node = xNode.SelectSingleNode("QuestionInputDetails/NumberOfLinesAvailableToTypeInto");
            if (Node != null)
            {
                int.TryParse(Node.InnerText, out m_NumberOfLinesAvailableToTypeInto);
            }
            m_InitialCheckState = false;
            Node = xNode.SelectSingleNode("QuestionInputDetails/InitialCheckState");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_InitialCheckState);
            }
            #endregion 

            #region Validation
            // Reset before TryParse, so a missing element gives false.
            m_ValidatorIsValid = false;
            Node = xNode.SelectSingleNode("ValidatorIsValid");
            if (Node != null)
            {
                bool.TryParse(Node.InnerText, out m_ValidatorIsValid);
            }
            #endregion

            #region Dependancies
            //Need to read in a number of dependant questions.
            NodeList = xNode.SelectNodes("Dependancies/Dependancy");
            // With no Dependancy elements, m_DependancyEntries stays null and is not an empty
            // array.
            if (NodeList.Count > 0)
            {
                //Initialise the dependancy list
                m_DependancyEntries = new DependancyEntry[NodeList.Count];
                for (int i = 0; i < NodeList.Count; i++)
                {
                    // A Dependancy element with no DependantAnswer children yields an empty
                    // PossibleAnswers array.
                    XmlNodeList DependancyNodeList = NodeList[i].SelectNodes("DependantAnswer");
                    Answer[] DependantAnswers = new Answer[0];
                    if (DependancyNodeList.Count > 0)
                    {
                        DependantAnswers = new Answer[DependancyNodeList.Count];
                        for (int j = 0; j < DependancyNodeList.Count; j++)
                        {
                            // Each answer read back is marked selected. UpdateDependancyElement
                            // writes only selected answers, so this lets a saved list round-trip
                            // intact.
                            DependantAnswers[j] = new Answer(DependancyNodeList[j].InnerText);
                            DependantAnswers[j].IsSelected = true;
                        }
                    }
                    // Guid.Empty is used when the entry has no QuestionGUID child. Malformed GUID
                    // text throws FormatException.
                    Guid GuidOfDependantQuestion = Guid.Empty;
                    Node = NodeList[i].SelectSingleNode("QuestionGUID");
                    if (Node != null)
                    {
                        GuidOfDependantQuestion = new Guid(Node.InnerText);
                    }
                    //We can't fill in the question text of the dependant question, because we don't know what it is yet
                    m_DependancyEntries[i] = new DependancyEntry("!***Entry not Found***!", DependantAnswers, GuidOfDependantQuestion);
                    // Entries read from XML are flagged as dependencies, because only dependency
                    // data is stored in this element.
                    m_DependancyEntries[i].IsDependancy = true;
                }
            }
            #endregion
            #endregion

        }

        /// <summary>
        /// Creates the shell of an Empty Question XML Element in an XMLDocument
        /// </summary>
        private XmlElement CreateBlankXMLQuestion(XmlDocument xDoc)
        {
            // The writer emits a sequence of sibling elements with no root. These become the
            // children of the new element once they are assigned to InnerXml below.
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xw = new XmlTextWriter(sw);
            xw.Formatting = Formatting.Indented;
            xw.Indentation = 2;
            //Create a series of 'default' xml entries for the question element
            xw.WriteElementString("QuestionGUID", Guid.NewGuid().ToString());
            xw.WriteElementString("QuestionText", "");
            xw.WriteElementString("UserResponse", "");
            // Font values come from the platform's default UI font, so a blank question's font
            // depends on the machine it was created on.
            Font DefaultFont = SystemFonts.DefaultFont;
            xw.WriteStartElement("Font");
            xw.WriteElementString("Name", DefaultFont.Name);
            WriteElementValue(xw, "Size", DefaultFont.Size);
            WriteElementValue(xw, "Bold", DefaultFont.Bold);
            WriteElementValue(xw, "Italic", DefaultFont.Italic);
            WriteElementValue(xw, "Underline", DefaultFont.Underline);
            WriteElementValue(xw, "Strikeout", DefaultFont.Strikeout);
            xw.WriteEndElement();
            xw.WriteStartElement("QuestionColours");
            xw.WriteStartElement("ForeColour");
            // A blank question is black text on white. These explicit values override the white
            // and black fallbacks used by ParseXML.
            WriteElementValue(xw, "R", 0);
            WriteElementValue(xw, "G", 0);
            WriteElementValue(xw, "B", 0);
            xw.WriteEndElement();
            xw.WriteStartElement("BackColour");
            WriteElementValue(xw, "R", 255);
            WriteElementValue(xw, "G", 255);
            WriteElementValue(xw, "B", 255);
            xw.WriteEndElement();
            xw.WriteEndElement();
            xw.WriteStartElement("Info");
            WriteElementValue(xw, "ShowInfoButton", false);
            xw.WriteElementString("InfoText", "");            
            xw.WriteEndElement();
            WriteElementValue(xw, "ShowCommentButton", false);
            xw.WriteElementString("UserComment", "");
            xw.WriteStartElement("QuestionInputDetails");
            xw.WriteStartElement("QuestionInputRestrictions");
            WriteElementValue(xw, "AllowNumber", true);
            WriteElementValue(xw, "AllowDecimalPoint", true);
            WriteElementValue(xw, "AllowLetter", true);
            WriteElementValue(xw, "AllowSymbol", true);
            // Unlike ParseXML's fallback of false, a blank question starts with ForceMaxLength
            // true.
            WriteElementValue(xw, "ForceMaxLength", true);
            xw.WriteEndElement();
            xw.WriteElementString("Type", "N/A");
            WriteElementValue(xw, "PercentageWidthOfControl", 50);
            WriteElementValue(xw, "MaxCharacters", 50);
            WriteElementValue(xw, "NumberOfLinesAvailableToTypeInto", 1);
            // The empty ComboEntries and DefaultComboEntry elements are needed so that the update
            // helpers find their paths later. Without them the setters would change only the
            // fields.
            xw.WriteElementString("ComboEntries", "");
            xw.WriteElementString("DefaultComboEntry", "");
            WriteElementValue(xw, "InitialCheckState", false);
            xw.WriteEndElement();
            WriteElementValue(xw, "ValidatorIsValid", false);
            // The empty Dependancies element gives UpdateDependancyElement a node to fill. Without
            // it, DependancyEntries would never reach the XML.
            xw.WriteStartElement("Dependancies");
            xw.WriteEndElement();
            // Close flushes the writer, so sb holds the complete fragment before it is read.
            xw.Close();
            m_xmlElem = xDoc.CreateElement("Question");
            // Assigning InnerXml parses the fragment and makes its elements children of Question.
            m_xmlElem.InnerXml = sb.ToString();
            // Parsing the freshly written XML fills every field from the same values. This keeps
            // properties and XML consistent from the start. The constructor does not use the
            // returned element.
            ParseXML(m_xmlElem);
            return m_xmlElem;
        }
        /// <summary>
        /// Used when writing an empty XML definition for this Question
        /// </summary>
        /// <param name="xw">The XML Text Writer object.</param>
        /// <param name="LocalName">The name of the element to be written.</param>
        /// <param name="value">A valid object, can be custom as long as the .ToString works decently
        /// the value will be written to the element in the XML</param>
        private void WriteElementValue(XmlTextWriter xw, string LocalName, Object value)
        {
            // WriteValue formats through XmlConvert, so booleans become "true" or "false" and
            // floats use a culture-neutral form that ParseXML's invariant parsing accepts.
            xw.WriteStartElement(LocalName);
            xw.WriteValue(value);
            xw.WriteEndElement();
        }

        #region XML Update Methods
        private void UpdateGeneralElement(string path, string newValue, PropertyNameEnum pne)
        {
            // The path is relative to the backing element, and only the first match is changed.
            // Setting InnerText replaces any child elements with a single text node and escapes
            // markup characters.
            XmlNode node = m_xmlElem.SelectSingleNode(path);
            if (node != null)
            {
                node.InnerText = newValue;
                if (PropertyChanged != null)
                {
                    PropertyChanged(pne, newValue);
                }
            }
        }
        private void UpdateFontElement(string path, Font newValue, PropertyNameEnum pne)
        {
            // Unlike UpdateGeneralElement, this rebuilds the children of the node. The event
            // receives the Font object, not a string.
            XmlNode node = m_xmlElem.SelectSingleNode(path);
            if (node != null)
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                XmlTextWriter xw = new XmlTextWriter(sw);
                xw.Formatting = Formatting.Indented;
                xw.Indentation = 2;
                xw.WriteElementString("Name", newValue.Name);
                WriteElementValue(xw, "Size", newValue.Size);
                WriteElementValue(xw, "Bold", newValue.Bold);
                WriteElementValue(xw, "Italic", newValue.Italic);
                WriteElementValue(xw, "Underline", newValue.Underline);
                WriteElementValue(xw, "Strikeout", newValue.Strikeout);
                // Assigning InnerXml discards the old children before adding the new ones, so no
                // stale style flags remain.
                node.InnerXml = sb.ToString();
                //If someone is registered with the event, tell them that we are groovy
                if (PropertyChanged != null)
                {
                    PropertyChanged(pne, newValue);
                }
            }
        }
        private void UpdateColourElement(string path, Color newValue, PropertyNameEnum pne)
        {
            XmlNode node = m_xmlElem.SelectSingleNode(path);
            if (node != null)
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                XmlTextWriter xw = new XmlTextWriter(sw);
                xw.Formatting = Formatting.Indented;
                xw.Indentation = 2;
                // Color.R, G and B are bytes, each written as 0–255. Alpha is not stored.
                WriteElementValue(xw, "R", newValue.R);
                WriteElementValue(xw, "G", newValue.G);
                WriteElementValue(xw, "B", newValue.B);
                node.InnerXml = sb.ToString();
                //If someone is registered with the event, tell them that we are groovy
                if (PropertyChanged != null)
                {
                    PropertyChanged(pne, newValue);
                }
            }
        }
        private void UpdateStringArrayElement(string path, string[] newValue, PropertyNameEnum pne)
        {
            XmlNode node = m_xmlElem.SelectSingleNode(path);
            if (node != null)
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                XmlTextWriter xw = new XmlTextWriter(sw);
                xw.Formatting = Formatting.Indented;
                xw.Indentation = 2;
                // Entries are written in array order, one ComboEntry per string, so ParseXML reads
                // them back in the same order.
                foreach (string entry in newValue)
                {
                    xw.WriteElementString("ComboEntry", entry);
                }
                node.InnerXml = sb.ToString();
                //If someone is registered with the event, tell them that we are groovy
                if (PropertyChanged != null)
                {
                    PropertyChanged(pne, newValue);
                }
            }
        }
        private void UpdateDependancyElement(string path, DependancyEntry[] newValue, PropertyNameEnum pne)
        {
            // Every existing Dependancy child is replaced by the new list. An empty array clears
            // them all.
            XmlNode node = m_xmlElem.SelectSingleNode(path);
            if (node != null)
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                XmlTextWriter xw = new XmlTextWriter(sw);
                xw.Formatting = Formatting.Indented;
                xw.Indentation = 2;
                //Loop through the questions
                foreach (DependancyEntry entry in newValue)
                {
                    xw.WriteStartElement("Dependancy");
                    // The GUID is written in the hyphenated form that ParseXML's Guid constructor
                    // accepts.
                    xw.WriteElementString("QuestionGUID", entry.QuestionGUID.ToString());
                    //Loop though the answers
                    foreach (Answer ans in entry.PossibleAnswers)
                    {
                        // Unselected answers are omitted. An entry with no selected answers is
                        // still written, with only its QuestionGUID.
                        if (ans.IsSelected)
                        {
                            xw.WriteElementString("DependantAnswer", ans.AnswerStr);
                        }
                    }
                    xw.WriteEndElement();
                }
                node.InnerXml = sb.ToString();
                //If someone is registered with the event, tell them that we are groovy
                if (PropertyChanged != null)
                {
                    PropertyChanged(pne, newValue);
                }
            }
        }
        #endregion
        #endregion
    }
}
