/*
 * Finds top-level windows whose title contains a configured key, and saves a screenshot of a
 * chosen one to disk. Each read of PokerWindows replaces the shared list, then runs a Win32
 * enumeration whose callback appends every matching window. GetScreenFromWindow copies the
 * window's pixels into a bitmap and saves it as a TIFF in a new folder under the configured screen
 * path, returning that folder's name.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Win32Wrapper;
using Models;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Common;

namespace WindowManagerService
{
    public class WindowsManager
    {
        /// <summary>
        /// Only the EnumWindows callback adds to this list, and it appends to whichever instance is
        /// current.
        /// </summary>
        private List<PokerWindow> _pokerWindows = null;
        public List<PokerWindow> PokerWindows
        {
            get
            {
                // always get fresh list
                _pokerWindows = new List<PokerWindow>();
                // EnumWindows calls the callback synchronously, so the list is complete when this
                // returns.
                GetListsOfWindows();

                return _pokerWindows;
            }
        }

        public string GetScreenFromWindow(PokerWindow pokerWindow)
        {
            string folderName = string.Empty;

            // The name stays empty when the window cannot be captured, e.g. it has just closed.
            using (var screen = GetWindowCaptureAsBitmap(pokerWindow.ID))
            {
                if (screen != null)
                    folderName = SaveImageToFolder(screen);
            }

            return folderName;
        }

        private string SaveImageToFolder(System.Drawing.Bitmap bitmap)
        {
            string screenCaptureFolderName;
            string fileName;
            string fullPath;

            // The GUID keeps the folder name unique when two captures fall in the same second.
            screenCaptureFolderName = DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToLongTimeString() + " " + Guid.NewGuid().ToString();
            // Colons are not allowed in Windows folder names, so a time such as 14:05:09 becomes
            // 14_05_09.
            screenCaptureFolderName = screenCaptureFolderName.Replace(".", "_").Replace(":", "_");
            var directoryInfo = Directory.CreateDirectory(System.IO.Path.Combine(Configuration.WindowScreenPath, screenCaptureFolderName));
            fileName = "TableWindow" + ".tif";
            fullPath = System.IO.Path.Combine(directoryInfo.FullName, fileName);
            bitmap.Save(fullPath, ImageFormat.Tiff);
            // Only the folder name is returned, relative to Configuration.WindowScreenPath.
            return screenCaptureFolderName;
        }

        //http://stackoverflow.com/questions/891345/get-a-screenshot-of-a-specific-application
        private static System.Drawing.Bitmap GetWindowCaptureAsBitmap(int handle)
        {
            // The callback stored the handle as an int, so the pointer is rebuilt here.
            IntPtr hWnd = new IntPtr(handle);

            Win32.Rect windowRect = new Win32.Rect();
            if (Win32.GetWindowRect(hWnd, ref windowRect))
            {
                int width = windowRect.Width;
                int height = windowRect.Height;
                Bitmap shot = new Bitmap(width, height);
                Graphics g1 = Graphics.FromImage(shot);
                IntPtr dc1 = g1.GetHdc();
                // GetWindowDC covers the whole window including its frame, which matches the
                // GetWindowRect size.
                IntPtr dc2 = Win32.GetWindowDC(hWnd);
                Win32.BitBlt(dc1, 0, 0, width, height, dc2, 0, 0, (uint)CopyPixelOperation.SourceCopy);

                // Each device context is released before the Graphics is disposed.
                g1.ReleaseHdc(dc1);
                Win32.ReleaseDC(hWnd, dc2);
                g1.Dispose();

                return shot;
            }

            // This happens when GetWindowRect fails, for example on a stale handle, and the caller
            // then returns an empty name.
            return null;
        }

        private void GetListsOfWindows()
        {
            Win32.EnumWindowEventHandler windows = new Win32.EnumWindowEventHandler(EnumWindows);
            Win32.EnumWindows(windows, 0);
        }

        // Callback method to be used when enumerating windows.
        private bool EnumWindows(IntPtr hwnd, int lParam)
        {
            string win32Title = GetWindowText(hwnd);
            if (win32Title.Contains(Configuration.WindowTitleKey))
            {
                _pokerWindows.Add(new PokerWindow { ID = hwnd.ToInt32(), Title = win32Title });
            }
            // Returning true makes enumeration continue through every top-level window.
            return true;
        }

        public string GetWindowText(IntPtr hWnd)
        {
            // Allocate correct string length first
            StringBuilder title = new StringBuilder(256);
            // Titles longer than 255 characters are cut off, because the buffer size includes the
            // terminating null.
            Win32.GetWindowText(hWnd, title, 256);
            return title.ToString();
        }

        public string GetClassName(IntPtr hWnd)
        {
            // Allocate correct string length first
            StringBuilder sbClass = new StringBuilder(256);
            Win32.GetClassName(hWnd, sbClass, 256);
            return sbClass.ToString();
        }
    }
}
