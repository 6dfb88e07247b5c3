/*
 * Exposes the process's main window handle as an IWin32Window, created on the first access of
 * Current and reused afterwards; the handle is read only once, so later changes to it are not
 * seen.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
	public class MainWindow : IWin32Window
	{
        private static MainWindow mWindow = null;
        public  static MainWindow Current
        {
            get
            {
                if (mWindow == null)
                    mWindow = new MainWindow(Process.GetCurrentProcess().MainWindowHandle);
                return mWindow;
            }
        }

        private IntPtr mHandle;

        private MainWindow(IntPtr iHandle) { mHandle = iHandle; }

        #region Interface
        public IntPtr Handle { get { return mHandle; } }
        #endregion
	}
}
