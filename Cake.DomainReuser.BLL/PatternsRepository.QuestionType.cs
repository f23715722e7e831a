using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class PatternsRepository
    {
        /// <summary>
        /// The text of a quality-issue question type: its name.
        /// </summary>
        public static string GetQuestionTypeById(QuestionType questionType)
        {
            return questionType.ToString();
        }
    }
}
