using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Cake.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using Garravik.RmsConnectionManager.My.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garravik.RmsConnectionManager;

[DesignerGenerated]
public class QuarinorCorporativeBanner : Cake.Utilities.CorporativeBanner
{
    // Fields
    private IContainer components;

    public QuarinorCorporativeBanner()
    {
        this.InitializeComponent();
    }

    // Methods

    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Garravik.RmsConnectionManager.QuarinorCorporativeBanner));
        this.SuspendLayout();
        // 
        // pnlTittle
        // 
        this.pnlTittle.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.pnlTittle, "pnlTittle");
        // 
        // QuarinorCorporativeBanner
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.BackgroundImage = Garravik.RmsConnectionManager.My.Resources.Resources.background;
        this.BannerBackGroundImage = Garravik.RmsConnectionManager.My.Resources.Resources.background;
        this.BannerImage = Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
        this.Name = "QuarinorCorporativeBanner";
        this.ResumeLayout(false);

    }
}
