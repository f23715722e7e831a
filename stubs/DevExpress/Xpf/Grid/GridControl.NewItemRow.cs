// Stand-in for DevExpress.Xpf.Grid.GridControl's new-item row handle and layout save/restore (the term grid's).
// The layout kept is the columns' order, width and visibility, one line per column.
using System.IO;

namespace DevExpress.Xpf.Grid
{
    public partial class GridControl
    {
        /// <summary>
        /// The handle of the row where a new item is typed.
        /// </summary>
        public const int NewItemRowHandle = -2147483647;

        public void SaveLayoutToStream(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream);
            foreach (GridColumn column in Columns)
                writer.WriteLine("{0}\t{1}\t{2}\t{3}", column.FieldName, column.DisplayIndex, column.ActualWidth, column.Visible);
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 4)
                    continue;
                foreach (GridColumn column in Columns)
                {
                    if (column.FieldName != parts[0])
                        continue;
                    column.DisplayIndex = int.Parse(parts[1]);
                    column.Width = new System.Windows.Controls.DataGridLength(double.Parse(parts[2]));
                    column.Visible = bool.Parse(parts[3]);
                }
            }
        }
    }
}
