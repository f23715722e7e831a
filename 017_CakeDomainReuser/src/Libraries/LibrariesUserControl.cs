/*
 * Hosts the WPF LibrariesDataGrid inside a Windows Forms control through an ElementHost. It
 * re-raises the grid's two events with this control as the sender. Init passes the data store to
 * the grid and then fills the grid from the engine's libraries, sorted ascending by the identifier
 * column, with the first row selected and a view filter that accepts every item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using KnowledgeManager.PL.Extensions;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;

namespace Cake.DomainReuser.Libraries
{
    public class LibrariesUserControl : UserControl
    {
        #region private fields
        private DataStore _dataStore;
        private ICollectionView myView;
        #endregion private fields

        private IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private LibrariesDataGrid librariesDataGrid1;

        /// <summary>
        /// Re-raised from the inner grid's events, which are wired in the constructor.
        /// </summary>
        public event LibrariesDataGrid.CopyToVerboseResult WriteVerboseToFile;
        public event EventHandler RefreshThesaurusControlsAfterImport;

        public LibrariesUserControl()
        {
            this.InitializeComponent();
            // The handlers are attached after InitializeComponent, because librariesDataGrid1 is
            // created there.
            this.librariesDataGrid1.WriteVerboseToFile += LibrariesDataGrid1_WriteVerboseToFile;
            this.librariesDataGrid1.RefreshThesaurusControlsAfterImport += LibrariesDataGrid1_RefreshThesaurusControlsAfterImport;
        }

        /// <summary>
        /// The grid is loaded even when the inner Init fails. With a null store, LoadDatagrid's
        /// engine access throws and is logged, so the grid stays empty and false is returned.
        /// </summary>
        public bool Init(DataStore dataStore, bool readonlyMode)
        {
            _dataStore = dataStore;
            bool initOk = librariesDataGrid1.Init(dataStore, readonlyMode);

            LoadDatagrid();

            return initOk;
        }

        private void LibrariesDataGrid1_WriteVerboseToFile(string verboseAsString)
        {
            if (WriteVerboseToFile != null)
            {
                WriteVerboseToFile.Invoke(verboseAsString);
            }
        }

        private void LibrariesDataGrid1_RefreshThesaurusControlsAfterImport(object sender, EventArgs e)
        {
            if (RefreshThesaurusControlsAfterImport != null)
            {
                // The sender passed on is this wrapper, not the inner grid.
                RefreshThesaurusControlsAfterImport.Invoke(this, null);
            }
        }

        private void LoadDatagrid()
        {
            // The finally block restores the default cursor even when loading throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // This runs before ObservableCollection is read, and that collection is bound to
                // the grid by the next call.
                _dataStore.Engine.Libraries.CheckCollectionIsObservable();
                // The returned view is kept in myView so ApplyFiltersInView can set its filter.
                myView = librariesDataGrid1.LibrariesWPFDataGrid.LoadDatasInDatagrid(_dataStore.Engine.Libraries.ObservableCollection,
                    librariesDataGrid1.IdentifierColumn.SortMemberPath, ListSortDirection.Ascending);
                librariesDataGrid1.LibrariesWPFDataGrid.SetFirstRowAsSelected();

                ApplyFiltersInView();
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private int ApplyFiltersInView()
        {
            int count = 0;
            if (myView != null)
            {
                // Invoke is synchronous, so the filter is in place before the method returns. The
                // predicate accepts every item, and the returned count stays 0.
                librariesDataGrid1.LibrariesWPFDataGrid.Dispatcher.Invoke(DispatcherPriority.Background,
                    new Action(
                        () =>
                        {
                            myView.Filter =
                                obj =>
                                {
                                    return true;
                                };
                        }));
            }
            return count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The host is docked to fill, so the WPF grid resizes with this 626x372 control.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.librariesDataGrid1 = new LibrariesDataGrid();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(626, 372);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.librariesDataGrid1;
            // 
            // LibrariesUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "LibrariesUserControl";
            this.Size = new System.Drawing.Size(626, 372);
            this.ResumeLayout(false);
        }
    }
}
