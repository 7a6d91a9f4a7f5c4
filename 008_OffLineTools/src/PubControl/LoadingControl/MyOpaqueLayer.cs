using System.Drawing;
using System.Windows.Forms;
using Off_Line_Tools.Properties;

namespace Off_Line_Tools.PubControl.LoadingControl
{
    /// <summary>
    /// A layer laid over a control while work runs: its background at Alpha (0-255, smaller is more
    /// transparent; opaque when TransparentBG is false), the loading picture in the middle and the
    /// message below it.
    /// </summary>
    public class MyOpaqueLayer : Control
    {
        private readonly PictureBox picture;
        private readonly string msg;
        private readonly bool showText;

        public MyOpaqueLayer() : this(125, string.Empty, true, false) { }

        public MyOpaqueLayer(int alpha, string msg, bool showImage, bool showText)
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            base.BackColor = Color.Transparent;
            Alpha = alpha;
            this.msg = msg;
            this.showText = showText;
            if (showImage)
            {
                picture = new PictureBox { Image = Resources.icon___loading, SizeMode = PictureBoxSizeMode.AutoSize, BackColor = Color.Transparent };
                Controls.Add(picture);
            }
        }

        public int Alpha { get; set; }

        public bool TransparentBG { get; set; } = true;

        public string Type { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (picture != null)
                picture.Location = new Point((Width - picture.Width) / 2, (Height - picture.Height) / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(TransparentBG ? Alpha : 255, Color.White)))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            if (showText)
            {
                Rectangle below = new Rectangle(0, Height / 2 + (picture == null ? 0 : picture.Height / 2), Width, Font.Height * 2);
                TextRenderer.DrawText(e.Graphics, msg, Font, below, ForeColor, TextFormatFlags.HorizontalCenter);
            }
        }
    }
}
