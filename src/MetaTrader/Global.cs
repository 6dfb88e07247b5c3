using System;
using System.Threading;
using System.Windows.Forms;
using MetaTrader.Windows;

namespace MetaTrader
{
    public class Global
    {
        static public readonly ClasterMonoCollection Compare    = new ClasterMonoCollection();
        static public readonly ContextCollection     Context    = new ContextCollection();
        static public readonly ClasterCollection     Claster    = new ClasterCollection();
        static public Thread Thread = null;
        static public FormMain Window = null;

        /// <summary>
        /// Keeps the UI thread in step with the session count: started on the first session, closed
        /// when none remain.
        /// </summary>
        static public void WindowControl()
        {
            if (Context.Count == 0)
            {
                if (Thread != null)
                {
                    // Close must run on the form's own thread, hence Invoke; a thread that has just
                    // started is waited for until its window takes calls on that thread (Mono runs
                    // Invoke on the caller while the window is still being created).
                    while (Window == null || !Window.InvokeRequired) Thread.Sleep(10);
                    Window.Invoke((EventHandler)delegate(Object s, EventArgs e) { Window.Close(); });
                    Thread = null;
                }
            }
            else if (Thread == null)
            {
                Thread = new Thread(new ThreadStart(WindowStart));
                Thread.Start();
            }
        }
        static public void WindowStart()
        {
            if (Window == null)
            {
                FormMain window = Window = new FormMain();

                // Blocks until the form closes; afterwards the statics are reset so a later session
                // can start a new window, but only where they are still this thread's own, as a
                // session opened meanwhile may already have started the next thread and window.
                Application.Run(Window);
                Interlocked.CompareExchange(ref Thread, null, Thread.CurrentThread);
                Interlocked.CompareExchange(ref Window, null, window);
            }
        }
    }
}
