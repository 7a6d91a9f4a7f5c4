// Stand-in for the TaskbarNotifier pop-up control that MegTaskBar calls: a plain borderless form
// drawn from a skin bitmap, shown at the bottom right of the screen with a title and a message,
// closed by its close bitmap or after the stay time (kept open while the mouse is over it).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENROVIA.CommClass
{
    public class TaskbarNotifier : Form
    {
        private Bitmap closeBitmap;
        private Point closeLocation;
        private string titleText = "", contentText = "";
        private readonly Timer timer = new Timer();

        public Rectangle TitleRectangle { get; set; }
        public Rectangle ContentRectangle { get; set; }
        public bool CloseClickable { get; set; }
        public bool TitleClickable { get; set; }
        public bool ContentClickable { get; set; }
        public bool EnableSelectionRectangle { get; set; }
        public bool KeepVisibleOnMousOver { get; set; }
        public bool ReShowOnMouseOver { get; set; }

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            timer.Tick += (s, e) =>
            {
                if (KeepVisibleOnMousOver && Bounds.Contains(Cursor.Position)) return;
                timer.Stop();
                Hide();
            };
        }

        public void SetBackgroundBitmap(Image image, Color transparencyColor)
        {
            BackgroundImage = image;
            TransparencyKey = transparencyColor;
            Size = image.Size;
        }

        public void SetCloseBitmap(Image image, Color transparencyColor, Point position)
        {
            closeBitmap = new Bitmap(image);
            closeBitmap.MakeTransparent(transparencyColor);
            closeLocation = position;
        }

        /// <summary>Shows the pop-up; it stays timeToStay ms (show and hide times are the animation lengths, not animated here).</summary>
        public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide)
        {
            titleText = title;
            contentText = content;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            Show();
            Invalidate();
            timer.Interval = Math.Max(1, timeToStay);
            timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (closeBitmap != null) e.Graphics.DrawImage(closeBitmap, closeLocation);
            e.Graphics.DrawString(titleText, new Font(Font, FontStyle.Bold), Brushes.Black, TitleRectangle);
            e.Graphics.DrawString(contentText, Font, Brushes.Black, ContentRectangle);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (CloseClickable && closeBitmap != null && new Rectangle(closeLocation, closeBitmap.Size).Contains(e.Location))
            {
                timer.Stop();
                Hide();
            }
        }
    }
}
