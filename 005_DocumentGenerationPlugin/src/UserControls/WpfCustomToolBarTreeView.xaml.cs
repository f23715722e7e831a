using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Document.Generation.Plugin.UserControls
{
    /// <summary>
    /// Logica di interazione per WpfCustomToolBarTreeView.xaml
    /// </summary>

    using Document.Generation.Plugin.Dialogs;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Word = Microsoft.Office.Interop.Word;

    public partial class WpfCustomToolBarTreeView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Static, so one overlay is shared by every instance of this control for the life of the
        /// process.
        /// </summary>
        private static Document.Generation.Plugin.Dialogs.OverlayForm form;

        public WpfCustomToolBarTreeView()
        {
            InitializeComponent();
        }

        private void treeView_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed && treeView.SelectedItem != null)
                {
                    // The payload is the Name of the selected item, so renaming an x:Name in the
                    // XAML changes the string the drop target receives.
                    DragDropEffects finalDropEffect = System.Windows.DragDrop.DoDragDrop(treeView, ((TreeViewItem)treeView.SelectedItem).Name, System.Windows.DragDropEffects.Copy);
                }
            }

            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so a failed drag does not propagate out of
                // the WPF event handler.
                Core.Logging.CoreLog.GetInstance().WriteException(ex);
            }
        }

        private void drop(object sender, DragEventArgs e)
        {}

        /// <summary>
        /// Intercetto il dragover per permettere il drag and drop all'esterno della treview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_DragOver(object sender, System.Windows.DragEventArgs e)
        {
            try
            {
                // Only data carrying a Task is accepted, as Move; everything else is refused, so
                // the tree's own string payload is never accepted here.
                if (e.Data.GetDataPresent(typeof(Task)))
                {
                    e.Effects = DragDropEffects.Move;
                }
                else
                {
                    e.Effects = System.Windows.DragDropEffects.None;
                }
                return;
            }
            catch (Exception ex)
            { }
        }

        private void treeView_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
        }

        /// <summary>
        /// Metodo che genera la form trasparente da sovrapporre all'editor
        /// </summary>
        private void OverlayForm()
        {
            // Created once; later calls only reshow the existing form if it was hidden.
            if (form == null)
            {
                form = new Plugin.Dialogs.OverlayForm();
                form.AllowDrop = true;
                IntPtr windowHandle = GetCurrentWindowHandle();
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
                // If the window chain was not found, the handle is IntPtr.Zero and rect reflects
                // whatever GetWindowRect reports for it.
                WinAPI.GetWindowRect(windowHandle, ref rect);


                uint nFlags = 20u;

                WinAPI.SetWindowPos((uint)form.Handle.ToInt32(), (int)windowHandle.ToInt32(), 0, 0, rect.Right, rect.Bottom, nFlags);
                // Parenting the overlay to the editor window makes it move with that window.
                WinAPI.SetParent(form.Handle, windowHandle);
                form.AllowTransparency = true;
                // Stored on the add-in so code outside this control can reach the same overlay.
                Globals.ThisAddIn.OverlayForm = form;

                form.Show();
            }
            else if (!form.Visible)
            {
                form.Show();
            }
        }

        /// <summary>
        /// Metodo per trovare l'handle della finestra dell'editor. Praticamente eseguo una serie di 
        /// Find per trovare l'handle più specifico possibile per metterci sopra la finestra trasparente
        /// </summary>
        /// <returns></returns>
        private IntPtr GetCurrentWindowHandle()
        {
            // Each lookup takes the first child of the given class under the previous handle; if
            // any step finds nothing, the rest get IntPtr.Zero as parent and the result is
            // IntPtr.Zero.
            IntPtr windowHandle_parent = WinAPI.FindWindow("OpusApp", null);


            IntPtr windowsHandle_child = WinAPI.FindWindowEx(windowHandle_parent, IntPtr.Zero, "_WwF", null);
            IntPtr windowsHandle_child1 = WinAPI.FindWindowEx(windowsHandle_child, IntPtr.Zero, "_WwB", null);
            return WinAPI.FindWindowEx(windowsHandle_child1, IntPtr.Zero, "_WwG", null);
        }

        private void treeView_Drop(object sender, System.Windows.DragEventArgs e)
        { }

        /// <summary>
        /// Nasconde il canvas trasparente che si genera sopra la finestra durante l'operazione di drag & drop
        /// </summary>
        public static void HideOverlayForm()
        {
            // Hides without disposing, so the next OverlayForm call reuses the same window.
            if ((form != null) && form.Visible) form.Hide();
        }

        private TreeViewItem GetNearestContainer(UIElement element)
        {
            //// Walk up the element tree to the nearest tree view item.  
            TreeViewItem container = element as TreeViewItem;
            // Stops at the first TreeViewItem ancestor, or returns null when the root is reached
            // without one or when element is not a UIElement.
            while ((container == null) && (element != null))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                container = element as TreeViewItem;
            }
            return container;
        }
    }
}
