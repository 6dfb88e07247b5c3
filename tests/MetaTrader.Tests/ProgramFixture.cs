using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MetaTrader.Windows;
using Xunit;

namespace MetaTrader.Tests
{
    /// <summary>
    /// Base of the tests that run the program as the terminal does: each test ends with every chart
    /// closed, the UI thread ended and no symbol left.
    /// </summary>
    public abstract class ProgramFixture : IDisposable
    {
        public void Dispose()
        {
            Thread ui = Global.Thread;
            foreach (Context context in Global.Context.Array)
                Global.Context.Remove(context.Handle);
            Global.WindowControl();
            if (ui != null) Assert.True(ui.Join(10000));
            foreach (Claster claster in Global.Claster.Array)
                Global.Claster.Remove(claster.Symbol);
        }

        protected static void Wait(Func<Boolean> iDone)
        {
            for (int i = 0; i < 1000 && !iDone(); i++) Thread.Sleep(10);
            Assert.True(iDone());
        }

        /// <summary>
        /// Waits for the main window of the UI thread to have loaded (its status bar counts the
        /// symbols), then runs the call on that thread.
        /// </summary>
        protected static T OnUi<T>(Func<FormMain, T> iCall)
        {
            FormMain window = null;
            Wait(() => (window = Global.Window) != null && window.InvokeRequired
                && (String)window.Invoke(new Func<String>(() => Status(window))) != "Symbols: 0");
            return (T)window.Invoke(new Func<T>(() => iCall(window)));
        }

        /// <summary>
        /// The main window's status bar text; read it on the UI thread.
        /// </summary>
        protected static String Status(FormMain iWindow)
        {
            return iWindow.Controls.OfType<StatusStrip>().Single().Items[0].Text;
        }

        /// <summary>
        /// Waits on another thread for the error dialog and presses one of its buttons; the text it
        /// showed is handed back.
        /// </summary>
        protected static Func<String> Press(Boolean iRetry, Action iBefore = null)
        {
            String text = null;
            Thread t = new Thread(() =>
            {
                WindowException dialog = null;
                Wait(() => (dialog = Find()) != null && dialog.InvokeRequired);
                if (iBefore != null) iBefore();
                dialog.Invoke(new MethodInvoker(() =>
                {
                    text = dialog.Controls[2].Text;
                    ((Button)(iRetry ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                }));
            });
            t.Start();
            return () => { t.Join(); return text; };
        }

        private static WindowException Find()
        {
            foreach (Form form in Application.OpenForms)
                if (form is WindowException) return (WindowException)form;
            return null;
        }
    }
}
