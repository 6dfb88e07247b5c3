using System;
using System.Windows.Forms;
using MetaTrader.Windows;

namespace MetaTrader
{
    /// <summary>
    /// The calls that the terminal's chart scripts make: one session per chart window.
    /// </summary>
    public class Export
    {
        static private readonly DateTime Epoch = new DateTime(1970, 1, 1);

        static public Boolean Init(IntPtr iHandle, String iSymbol, Int32 iDigits, Int32 iSpread, Double iPoint)
        {
            return Call(delegate
            {
                Global.Claster.Append(Global.Context.Append(iHandle), iSymbol, iDigits, iSpread, iPoint);
                Global.WindowControl();
            });
        }

        /// <summary>
        /// iTime is the terminal's server time in whole seconds since 1970-01-01.
        /// </summary>
        static public Boolean Tick(IntPtr iHandle, Double iBid, Int32 iTime)
        {
            return Call(delegate
            {
                Global.Context[iHandle].Claster.Ticks.AddValue(DateTime.UtcNow, iBid, Epoch.AddSeconds(iTime));
            });
        }

        static public Boolean Space(IntPtr iHandle)
        {
            return Call(delegate
            {
                Global.Context[iHandle].Claster.Ticks.AddSpace(DateTime.UtcNow);
            });
        }

        static public Boolean Deinit(IntPtr iHandle)
        {
            return Call(delegate
            {
                Global.Context.Remove(iHandle);
                Global.WindowControl();
            });
        }

        /// <summary>
        /// Runs the body; when it throws, the error dialog offers Retry (run it again) or Cancel
        /// (return false to the terminal).
        /// </summary>
        static private Boolean Call(MethodInvoker iBody)
        {
            while (true)
            {
                try
                {
                    iBody();
                    return true;
                }
                catch (Exception e)
                {
                    if (new WindowException(e).ShowDialog(MainWindow.Current) != DialogResult.Retry) return false;
                }
            }
        }
    }
}
