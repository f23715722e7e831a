using System;
using System.Collections.Generic;
using Cake.ConnectionFactory.Enums;

namespace Cake.Utilities
{
    /// <summary>
    /// The database types a connection can be opened with, as a combo box lists them: ID the type, NAME its name.
    /// </summary>
    public static class CakeDbConnectionTypeRepository
    {
        public class CakeDbConnectionTypeItem
        {
            public CAKEDBConnectionType ID { get; set; }

            public string NAME { get; set; }
        }

        public static List<CakeDbConnectionTypeItem> GetCakeDbConnectionsForComboBox()
        {
            List<CakeDbConnectionTypeItem> items = new List<CakeDbConnectionTypeItem>();
            foreach (CAKEDBConnectionType connectionType in Enum.GetValues(typeof(CAKEDBConnectionType)))
            {
                items.Add(new CakeDbConnectionTypeItem { ID = connectionType, NAME = connectionType.ToString() });
            }
            return items;
        }
    }
}
