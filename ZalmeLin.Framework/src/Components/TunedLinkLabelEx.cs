/*
 * Presets a LinkLabelEx with fixed link colors, Tahoma font, a 16-pixel left image and layout.
 */
#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ZalmeLin.Framework.Components
{
    public class TunedLinkLabelEx : LinkLabelEx
    {
        public TunedLinkLabelEx()
        {
            // Defaults are set in the constructor, so any property set afterwards overrides them.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ActiveLinkColor = Color.Red;
            AutoSize = true;
            BackColor = Color.Transparent;
            DisabledLinkColor = Color.FromArgb(13,28,43);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            ForeColor = Color.White;
            ImageAlign = ImageAlignment.Left;
            ImageSize = new Size(16,16);
            ImageTextSpacing = 3;
            LinkArea = new LinkArea(0,11);
            LinkBehavior = LinkBehavior.SystemDefault;
            LinkColor = Color.FromArgb(44,97,154);
            Location = new Point(8,8);
            Size = new Size(89,17);
            TabIndex = 0;
            TextAlign = TextAlignment.Left;
            VisitedLinkColor = Color.FromArgb(128,0,128);
        }
    }
}
