// Cake.Utilities: the WinForms banner at the top of the program's dialogs: a background picture, the product
// logo, a beta mark and the program's title.
using System.Drawing;
using System.Windows.Forms;

namespace Cake.Utilities
{
    public class CorporativeBanner : UserControl
    {
        private readonly PictureBox logoPictureBox = new PictureBox { Dock = DockStyle.Left, Width = 60, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Transparent };
        private readonly Label titleLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight, BackColor = Color.Transparent, Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold) };
        protected Panel pnlTittle = new Panel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
        private Image bannerBackGroundImage;
        private string bannerBetaText;

        public CorporativeBanner()
        {
            pnlTittle.Controls.Add(titleLabel);
            pnlTittle.Controls.Add(logoPictureBox);
            Controls.Add(pnlTittle);
        }

        public Image BannerBackGroundImage
        {
            get { return bannerBackGroundImage; }
            set
            {
                bannerBackGroundImage = value;
                BackgroundImage = value;
            }
        }

        public Image BannerImage
        {
            get { return logoPictureBox.Image; }
            set { logoPictureBox.Image = value; }
        }

        public string BannerBetaText
        {
            get { return bannerBetaText; }
            set { bannerBetaText = value; }
        }

        public void SetAppTitle(string title)
        {
            titleLabel.Text = string.IsNullOrEmpty(bannerBetaText) ? title : title + " " + bannerBetaText;
        }
    }
}
