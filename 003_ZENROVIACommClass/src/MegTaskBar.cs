/*
 * Builds one process-wide TaskbarNotifier in the static constructor and lets callers show messages
 * through it with ShowMessage. The constructor loads a skin and a close-button bitmap from the
 * images folder under the base directory, sets the title and content rectangles, and makes only
 * the close area clickable; it runs once, on first use of MegTaskBar.
 */
using System;
using System.Drawing;
namespace ZENROVIA.CommClass
{
    public class MegTaskBar
    {
        public static  TaskbarNotifier TaskBar ;
        static MegTaskBar()
        {
            TaskBar= new TaskbarNotifier();
            // A missing or unreadable bitmap makes this constructor throw, and the type then fails
            // on every later use.
            Bitmap bitmap = new Bitmap(AppDomain.CurrentDomain.BaseDirectory + "images\\skin.bmp");
            Bitmap bitmap2 = new Bitmap(AppDomain.CurrentDomain.BaseDirectory + "images\\close.bmp");
            TaskBar.SetBackgroundBitmap(bitmap, Color.FromArgb(255, 0, 255));
            TaskBar.SetCloseBitmap(bitmap2, Color.FromArgb(255, 255, 255), new Point(270, 3));
            TaskBar.TitleRectangle = new Rectangle(1, 1, 260, 25);
            TaskBar.ContentRectangle = new Rectangle(5, 35, 280, 180);
            TaskBar.CloseClickable = true;
            TaskBar.TitleClickable = false;
            TaskBar.ContentClickable = false;
            TaskBar.EnableSelectionRectangle = false;
            TaskBar.KeepVisibleOnMousOver = true;
            TaskBar.ReShowOnMouseOver = true;
        }
       
        public static void ShowMessage(string pTitle,string pMessage)
        {
            // The message is padded with seven leading spaces before it is passed to Show.
            TaskBar.Show(pTitle, "       " + pMessage, 500, 30000, 3000);
        }
        public static void ShowMessage(string pMessage)
        {
           
            ShowMessage("消息", pMessage);
        }
    }
}
