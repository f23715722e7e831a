using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core.Enums;

namespace Cake.Utilities
{
    /// <summary>
    /// How a column of the generic grid shows its field.
    /// </summary>
    public enum ColumnsTypeEnum
    {
        Default,
        Column,
        String,
        TextBox,
        Image,
        Converter,
        VisibleRowState
    }

    /// <summary>
    /// A column of the generic grid: the field of the table it shows, its caption, how it shows it (an image column
    /// shows the given image in every row; a converter column shows the field through Converter).
    /// </summary>
    public class ColumnConfiguration
    {
        public ColumnConfiguration(Icon image, ColumnsTypeEnum columnType, string fieldName, string caption, bool readOnly = false)
        {
            Image = image;
            ColumnType = columnType;
            FieldName = fieldName;
            Caption = caption;
            ReadOnly = readOnly;
        }

        public Icon Image { get; private set; }

        public ColumnsTypeEnum ColumnType { get; private set; }

        public string FieldName { get; private set; }

        public string Caption { get; private set; }

        public bool ReadOnly { get; private set; }

        /// <summary>
        /// Asks for the column's texts to be sorted with their numbers as numbers ("8" before "10"); the grid bound
        /// to the table sorts by the table column's type.
        /// </summary>
        public bool NaturalSorting { get; set; }

        public System.Windows.Data.IValueConverter Converter { get; set; }
    }

    /// <summary>
    /// An entry of the generic grid's context menu: the action gets the selected rows.
    /// </summary>
    public class ContextMenuConfiguration
    {
        public ContextMenuConfiguration(Icon image, string text, bool enabled, Action<List<DataRow>> action)
        {
            Image = image;
            Text = text;
            Enabled = enabled;
            Action = action;
        }

        public Icon Image { get; private set; }

        public string Text { get; private set; }

        public bool Enabled { get; private set; }

        public Action<List<DataRow>> Action { get; private set; }
    }

    /// <summary>
    /// The generic grid: its title, columns (all the table's columns when none are given), context menu, whether
    /// several rows can be selected, and what a double click on a row does.
    /// </summary>
    public class DataGridConfiguration
    {
        public DataGridConfiguration(string title = null, List<ColumnConfiguration> columnsConfigurations = null, List<ContextMenuConfiguration> contextMenuConfigurations = null,
            bool multiSelect = false, Action<DataRow> doubleClickConf = null)
        {
            Title = title;
            ColumnsConfigurations = columnsConfigurations ?? new List<ColumnConfiguration>();
            ContextMenuConfigurations = contextMenuConfigurations ?? new List<ContextMenuConfiguration>();
            MultiSelect = multiSelect;
            DoubleClickConf = doubleClickConf;
        }

        public string Title { get; private set; }

        public List<ColumnConfiguration> ColumnsConfigurations { get; private set; }

        public List<ContextMenuConfiguration> ContextMenuConfigurations { get; private set; }

        public bool MultiSelect { get; private set; }

        public Action<DataRow> DoubleClickConf { get; private set; }
    }

    /// <summary>
    /// A window showing a table in a grid as a DataGridConfiguration describes it.
    /// </summary>
    public class GenericDevExpressForm : Form
    {
        private readonly DataGridView grid = new DataGridView();

        private DataGridConfiguration configuration;

        private DataTable table;

        public GenericDevExpressForm()
        {
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellDoubleClick += Grid_CellDoubleClick;
            Controls.Add(grid);
            Size = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
        }

        public void Init(RQSApp app, Icon icon, DataGridConfiguration configuration, DataTable table)
        {
            this.configuration = configuration;
            this.table = table;
            Text = configuration.Title ?? app.ToString();
            if (icon != null)
            {
                Icon = icon;
            }
            grid.MultiSelect = configuration.MultiSelect;

            grid.Columns.Clear();
            List<ColumnConfiguration> columns = configuration.ColumnsConfigurations.Count > 0
                ? configuration.ColumnsConfigurations
                : table.Columns.Cast<DataColumn>().Select(c => new ColumnConfiguration(null, ColumnsTypeEnum.Default, c.ColumnName, c.ColumnName, true)).ToList();
            foreach (ColumnConfiguration column in columns)
            {
                DataGridViewColumn gridColumn;
                if (column.ColumnType == ColumnsTypeEnum.Image)
                {
                    gridColumn = new DataGridViewImageColumn { Image = column.Image != null ? column.Image.ToBitmap() : null };
                }
                else
                {
                    gridColumn = new DataGridViewTextBoxColumn();
                    if (table.Columns.Contains(column.FieldName))
                    {
                        gridColumn.DataPropertyName = column.FieldName;
                    }
                    else if (table.Columns.Count > grid.Columns.Count)
                    {
                        // A caption that names no field shows the table's column at the same place.
                        gridColumn.DataPropertyName = table.Columns[grid.Columns.Count].ColumnName;
                    }
                }
                gridColumn.HeaderText = column.Caption;
                gridColumn.ReadOnly = column.ReadOnly;
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);
            }
            grid.DataSource = table;

            if (configuration.ContextMenuConfigurations.Count > 0)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                foreach (ContextMenuConfiguration entry in configuration.ContextMenuConfigurations)
                {
                    ContextMenuConfiguration menuEntry = entry;
                    ToolStripMenuItem item = new ToolStripMenuItem(menuEntry.Text, menuEntry.Image != null ? menuEntry.Image.ToBitmap() : null);
                    item.Enabled = menuEntry.Enabled;
                    item.Click += (sender, e) => menuEntry.Action?.Invoke(SelectedRows());
                    menu.Items.Add(item);
                }
                grid.ContextMenuStrip = menu;
            }
        }

        private List<DataRow> SelectedRows()
        {
            return grid.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => r.DataBoundItem as DataRowView)
                .Where(v => v != null)
                .Select(v => v.Row)
                .ToList();
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            ColumnConfiguration column = grid.Columns[e.ColumnIndex].Tag as ColumnConfiguration;
            if (column != null && column.Converter != null && column.ColumnType != ColumnsTypeEnum.Image)
            {
                e.Value = column.Converter.Convert(e.Value, typeof(string), null, CultureInfo.CurrentCulture);
                e.FormattingApplied = true;
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && configuration != null && configuration.DoubleClickConf != null)
            {
                DataRowView view = grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (view != null)
                {
                    configuration.DoubleClickConf(view.Row);
                }
            }
        }
    }
}
