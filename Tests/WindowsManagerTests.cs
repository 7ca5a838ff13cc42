/*
 * Exercises WindowsManager on the windows listed in windows.txt. The tests list the table windows,
 * save a capture of one under Configuration.WindowScreenPath and check its size and centre pixel,
 * and read a window's text and class name by handle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Common;
using Models;
using WindowManagerService;
using Xunit;

namespace Tests
{
    /// <summary>Runs on the desktop stand-in (stubs/desktop) over the windows in windows.txt.</summary>
    public class WindowsManagerTests
    {
        private readonly WindowsManager manager = new WindowsManager();

        /// <summary>
        /// The manager field is initialised before this constructor body runs, so the manager must
        /// not read the window list when it is constructed. xUnit builds a new instance for each
        /// test, so every test sets the variable again.
        /// </summary>
        public WindowsManagerTests()
        {
            Environment.SetEnvironmentVariable("DESKTOP_WINDOWS", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "windows.txt"));
        }

        [Fact]
        public void PokerWindowsAreTheWindowsWithTheTitleKey()
        {
            var windows = manager.PokerWindows;

            // Only windows 101 and 102 are expected. Window 104, which exists as Notepad, has to
            // be left out.
            Assert.Equal(new[] { "101 Table 1 - No Limit Hold'em", "102 Table 2 - Pot Limit" }, windows.Select(w => w.ID + " " + w.Title));
            // Each read of PokerWindows is expected to build a new collection rather than return a
            // cached one.
            Assert.NotSame(windows, manager.PokerWindows);
        }

        [Fact]
        public void ScreenIsSavedInTheFolderReturned()
        {
            // The returned value is a folder name relative to WindowScreenPath; the capture is
            // read from TableWindow.tif inside it.
            string folder = manager.GetScreenFromWindow(manager.PokerWindows.Single(w => w.ID == 102));

            using (var screen = new Bitmap(Path.Combine(Configuration.WindowScreenPath, folder, "TableWindow.tif")))
            {
                Assert.Equal(new Size(80, 60), screen.Size);
                // The pixel at (40, 30) is the centre of the 80 by 60 capture.
                Assert.Equal(Color.FromArgb(unchecked((int)0xFF1E90FF)), screen.GetPixel(40, 30));
            }
            // A window that has closed has no rectangle to capture, and no folder name comes back.
            Assert.Equal(string.Empty, manager.GetScreenFromWindow(new PokerWindow { ID = 109 }));
        }

        [Fact]
        public void WindowTextAndClassName()
        {
            Assert.Equal("Untitled - Notepad", manager.GetWindowText(new IntPtr(104)));
            Assert.Equal("Notepad", manager.GetClassName(new IntPtr(104)));
        }
    }
}
