using System;
using System.Runtime.InteropServices;

namespace TELDARA.APIPACKAGE
{
	/// <summary>
	/// User32 的摘要说明。
	/// </summary>
	public sealed class User32
	{
		/// <summary>
		/// Returns the window handle as an int; zero means no window matched.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FindWindow") ]
		public static extern int  FindWindow (string strclassName, string strWindowName) ;  
		//说明：FindWindow函数的功能是查找窗口
  

		[DllImport("user32.dll", EntryPoint = "SetParent") ]
		public static extern int SetParent (int hWndChild, int hWndNewParent) ;  
		//说明：SetParent函数的功能是设置窗口
	
  
		[DllImport("user32.dll", EntryPoint = "SetWindowPos") ]
		public static extern bool  SetWindowPos (int hWnd,              // 窗口句柄
            int hWndInsertAfter,   // 窗口Z顺序
            int X,      // 位置
            int Y,
            int cx,     // 大小
            int cy,
            uint uFlags    // 窗口定位标志
            );              //说明：SetWindowPos函数的功能是设置活动窗口的尺寸)

        /// <summary>
        /// With Repaint false the window is not redrawn, so the caller must refresh it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
		public static extern bool MoveWindow (int Wnd, int X, int Y, int Width, int Height,bool Repaint);   //功能:移动指定窗口
		
		/// <summary>
		/// Call after changing a window's menu, for example after RemoveMenu on the system menu, so
		/// the bar shows the change.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "DrawMenuBar")]
		public static extern int DrawMenuBar( int hWnd );//功能:重画窗口菜单

		[DllImport("user32.dll", EntryPoint = "GetMenuItemCount")]
		public static extern int GetMenuItemCount(int hMenu);//取菜单的菜单项数
  
		/// <summary>
		/// Pass false to get a menu handle that can be edited; true resets the menu to its default
		/// instead.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
		public static extern int GetSystemMenu( int  hWnd, bool Revert);//取系统菜单
		/*
		第一个参数：窗口句柄
		第二个参数：False-得到一个系统菜单的副本。True-顺原样返回系统菜单
		*/

		[DllImport("user32.dll", EntryPoint = "RemoveMenu")]
		public static extern int RemoveMenu(int hMenu, int nPosition, int wFlags);//删除菜单
		//hMenu：菜单句柄
		//nPosition：菜单项号
		//wFlags:描述如何剪掉菜单项

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public extern static IntPtr SendMessage(  IntPtr hWnd, //目的窗口句柄 
			uint Msg,   //消息ID
			int wParam, //参数1
			int lParam  //参数2
			);
		/// <summary>
		/// nCmdShow takes a Win32 SW_ value; the result tells whether the window was visible
		/// before.
		/// </summary>
		[DllImport("user32.dll" )]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// function use to show message box
        /// </summary>
        /// <param name="text">message content in messagebox</param>
        /// <param name="caption">caption text of message box</param>
        /// <param name="options">button types of message box</param>
        /// <returns>return value of message box</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int MessageBox(IntPtr hWnd, String text, String caption,
                                            int options);
	}
}
