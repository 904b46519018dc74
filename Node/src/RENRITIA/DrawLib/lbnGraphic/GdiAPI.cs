/*
 * Declares P/Invoke bindings to Win32 GDI, user32 and kernel32 functions, plus the structs and
 * constants they take, for drawing with raw device contexts instead of System.Drawing. The
 * declarations follow the usual Win32 sequence: get a DC, select a pen or brush into it, draw,
 * select the old object back, delete what was created and release the DC.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Text;
namespace RENRITIA.DrawLib.lbnGraphic
{
    // API 描绘函数声明类，描绘使用GDI。
	public class GdiAPI
	{
		/// <summary>
		/// Field order and int widths match the Win32 POINT, RECT and SIZE layouts, which C#
		/// structs keep because their default layout is sequential.
		/// </summary>
		public struct POINTAPI 
		{
			public int x; // x值. 
			public int y; // y 值.
		}
		public struct RECT 
		{
			public int Left;// x 左边位置
			public int Top; // Y 顶部位置;
			public int Right;// x 右边位置
			public int Bottom;// y 底部位置
		}
		public struct SIZE 
		{
			public int cx;// width
			public int cy;// height
		}

		/// <summary>
		/// Standard Win32 values: raster ops for SetROP2, pen styles for CreatePen, a background
		/// mode, the BitBlt copy code, and GetDeviceCaps indices for horizontal and vertical pixels
		/// per logical inch.
		/// </summary>
		public const int R2_NOT = 6;
		public const int R2_XORPEN = 7;
		public const int PS_DOT = 2;
		public const int PS_SOLID = 0;
		public const int TRANSPARENT = 1;
		public const int SRCCOPY= 0x00CC0020; /* dest = source                   */        
		public const int LOGPIXELSX = 88;
		public const int LOGPIXELSY = 90;

		[DllImport("gdi32.dll")]
		public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();
		[DllImport("kernel32.dll")]
        public static extern int GetTickCount();
        //////////////// Window Declaration ////////////////////////
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);
        /// <summary>
        /// Releases a DC obtained from GetWindowDC; each GetWindowDC needs one matching call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ReleaseDC(IntPtr hWnd,               // handle to window
            IntPtr hDC                  // handle to device context
            );
        /// <summary>
        /// cbString is the count of characters to measure; the resulting width and height are
        /// written into lpSize.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetTextExtentPoint32(IntPtr hdc, StringBuilder lpString,
            int cbString, ref SIZE lpSize);
        /// <summary>
        /// Returns the previously selected object, which should be selected back before the created
        /// one is passed to DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SelectObject(IntPtr hdc,		// handle to DC
            IntPtr hgdiobj 	// handle to object
            );
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern bool DeleteObject(IntPtr hObject	// handle to graphic object
            );
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetKeyState(int nVirtKey);
        [DllImport("gdi32.dll")]
		public static extern int SetROP2(IntPtr hdc, int nDrawMode);
		[DllImport("gdi32.dll")]
		public static extern int MoveToEx(
			IntPtr hdc, 
			int x, 
			int y, 
			ref POINTAPI lpPoint);
		[DllImport("gdi32.dll")]
		public static extern int LineTo(IntPtr hdc, int x, int y);
		/// <summary>
		/// crColor is a COLORREF packed as 0x00BBGGRR, not a .NET ARGB value.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreatePen(int nPenStyle, int nWidth, 
			int crColor);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateSolidBrush (int crColor);
		/// <summary>
		/// SetLastError is set, so after a false return Marshal.GetLastWin32Error gives the failure
		/// code.
		/// </summary>
		[DllImport("GDI32.DLL", ExactSpelling = true, CharSet = CharSet.Auto , SetLastError = true)]
		public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, 
			int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

	}
}
