/*
 * Holds one answer's text and whether it is selected; the text is set when the object is built,
 * can be changed through AnswerStr, and is what ToString returns.
 */
namespace DataGatherer
{
    public class Answer
    {
        private string  m_Answer        = string.Empty;
        private bool    m_IsSelected    = false;
        public Answer(string Answer)
        {
            m_Answer = Answer;
        }
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; }
        }
        public string AnswerStr
        {
            get { return m_Answer; }
            set { m_Answer = value; }
        }
        public override string ToString()
        {
            return m_Answer;
        }
    }
}
