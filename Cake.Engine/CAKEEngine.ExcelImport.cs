using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private Term_Tag measurementUnitType;

        /// <summary>
        /// The word type of measurement units (a noun), made the first time it is asked for when the engine has none.
        /// </summary>
        public Term_Tag MeasurementUnitType
        {
            get
            {
                return measurementUnitType ?? (measurementUnitType = Term_Tags.Values.FirstOrDefault(tag => tag.Description == "Measurement unit")
                    ?? AddTerm_Tag("Measurement unit", NounType, 0));
            }
        }

        /// <summary>
        /// The language of that internal code; null when there is none.
        /// </summary>
        public Language LanguageFromCode(int InternalCode)
        {
            Language language;
            return Languages.TryGetValue(InternalCode, out language) ? language : null;
        }
    }
}
