/*
 * Opens two dialogs by calling ShowDialog: Init on a new TDD instance, and Tester2 on a new
 * AnimatedSplitter.Tester2 instance.
 */
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Quarinor.Authoring.Controls.TDD
{
    public class Program
    {
        
        public void Init()
        {
            TDD theTDD = new TDD();

            theTDD.ShowDialog();
            
        }

        public void Tester2()
        {
            AnimatedSplitter.Tester2 theTDD = new AnimatedSplitter.Tester2();

            theTDD.ShowDialog();



        }

    }
}
