using System;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's languages as the pickers list them.
    /// </summary>
    public partial class LanguagesRepository
    {
        private readonly CAKEEngine engine;

        public LanguagesRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The engine's languages by name.
        /// </summary>
        public LanguagesDataSet.LanguagesDataTable GetLanguagesForComboBox()
        {
            LanguagesDataSet.LanguagesDataTable table = new LanguagesDataSet.LanguagesDataTable();
            foreach (Language language in engine.Languages.Values.OrderBy(l => l.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                table.AddLanguagesRow(language);
            }
            return table;
        }
    }
}
