/*
 * Keeps a question's text and Guid together with its array of Answer objects and a dependency
 * flag; AddAnswer grows that array by one, and ToString shows only the question text.
 */
using System;
using System.Collections.Generic;

namespace DataGatherer
{
    public class DependancyEntry
    {
        private string                  m_QuestionText      = string.Empty;
        private Answer[]                m_PossibleAnswers   = null;
        private bool                    m_IsDependancy      = false;
        private Guid                    m_QuestionGUID      = Guid.Empty;
        public DependancyEntry(string QuestionText, Answer[] PossibleAnswers, Guid QuestionGUID)
        {
            m_QuestionText      = QuestionText;
            m_PossibleAnswers   = PossibleAnswers;
            m_QuestionGUID      = QuestionGUID;
        }
        public string QuestionText
        {
            get { return m_QuestionText; }
            set { m_QuestionText = value; }
        }
        public Answer[] PossibleAnswers
        {
            get { return m_PossibleAnswers; }
            set { m_PossibleAnswers = value; }
        }
        public bool IsDependancy
        {
            get { return m_IsDependancy; }
            set { m_IsDependancy = value; }
        }
        public Guid QuestionGUID
        {
            get { return m_QuestionGUID; }
            set { m_QuestionGUID = value; }
        }
        public void AddAnswer(Answer a)
        {
            // Arrays have a fixed size, so a copy one slot longer is made; for example, 3 answers
            // become 4, with the new one at index 3. PossibleAnswers must not be null here,
            // because its Length is read.
            Answer[] answers = new Answer[m_PossibleAnswers.Length + 1];

            m_PossibleAnswers.CopyTo(answers, 0);

            answers[answers.Length - 1] = a;

            // Swapping in the new array means arrays taken earlier from PossibleAnswers do not
            // include the added answer.
            m_PossibleAnswers = answers;
        }
        public override string ToString()
        {
            return m_QuestionText;
        }
    }
}
