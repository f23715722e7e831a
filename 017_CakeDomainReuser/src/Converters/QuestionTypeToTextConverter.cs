/*
 * Turns a question type into its display text through PatternsRepository.GetQuestionTypeById. The
 * type can arrive as a byte or as text that parses to a byte. Text that does not parse becomes 0
 * before the cast to QuestionType. A null value throws inside the try, and then, as for any other
 * exception, the converter returns an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to convert Question types for Quality Issue Handling
    /// </summary>
    class QuestionTypeToTextConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;
            byte id = 0;
            try
            {
                if (value is byte)
                {
                    id = (byte)value;
                }
                else
                {
                    byte.TryParse(value.ToString(), out id);
                }
                result = BLL.PatternsRepository.GetQuestionTypeById((Cake.Engine.Enums.QuestionType)id);
            }
            catch (Exception ex)
            {
            }

            return result;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
