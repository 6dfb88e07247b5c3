/*
 * Checks that the extension's windows follow Global's symbols as Export calls and direct Claster
 * removals change them. Helpers reach into the main menu by position: item 1 is Tools, and item 2
 * lists one entry per symbol. Other forms are read through Invoke on their own thread. Each test
 * starts symbols with Init, opens a tool window, chart or dialog, and compares what it shows with
 * the Claster, including after that window is closed or its thread has ended.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MetaTrader.Windows;
using Xunit;

namespace MetaTrader.Tests
{
    public class WindowsTests : ProgramFixture
    {
        private static readonly IntPtr Chart1 = new IntPtr(21), Chart2 = new IntPtr(22), Chart3 = new IntPtr(23);

        /// <summary>
        /// Returns the top-level menu item at iIndex. The cast fails if that slot is not a
        /// ToolStripMenuItem.
        /// </summary>
        private static ToolStripMenuItem Menu(FormMain iWindow, int iIndex)
        {
            return (ToolStripMenuItem)iWindow.MainMenuStrip.Items[iIndex];
        }

        private static ToolStripItem Entry(FormMain iWindow, String iSymbol)
        {
            // Single throws if no entry, or more than one, has this text, so each lookup also
            // proves the entry is unique.
            return Menu(iWindow, 2).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == iSymbol);
        }

        private static String MenuAndStatus()
        {
            // Gives each symbol entry as Name=Text followed by the status text, for example
            // "EURUSD=EURUSD | Symbols: 1" for one open symbol.
            return OnUi(w => String.Join(" ", Menu(w, 2).DropDownItems.Cast<ToolStripItem>().Select(i => i.Name + "=" + i.Text))
                + " | " + Status(w));
        }

        /// <summary>
        /// Clicks Tools > Clasters (0) or Tools > Pairs (1) and returns the window it opened.
        /// </summary>
        private static T OpenTool<T>(int iIndex) where T : Form
        {
            return OnUi(w =>
            {
                Menu(w, 1).DropDownItems[iIndex].PerformClick();
                // Last picks the newest owned form of type T, which is the one this click opened.
                return w.OwnedForms.OfType<T>().Last();
            });
        }

        private static String Row(FormClasters iForm, String iSymbol)
        {
            // Runs through Invoke on the form's own thread. The row is found by its first column,
            // and null means there is no such row.
            return (String)iForm.Invoke(new Func<String>(() =>
            {
                ListViewItem row = ((ListView)iForm.Controls[0]).Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == iSymbol);
                // Joins columns 1 to 5 with |. Going by the asserts, these are Up, Down, session
                // count, tick count and last bid, with empty text for no currency, no ticks or a
                // trailing gap.
                return row == null ? null : String.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(5).Select(s => s.Text));
            }));
        }

        [Fact]
        public void MainWindowMenuAndStatusFollowTheSymbols()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            Assert.Equal("EURUSD=EURUSD | Symbols: 1", MenuAndStatus());

            Export.Init(Chart2, "USDJPY", 3, 15, 0.001);
            Assert.Equal("EURUSD=EURUSD USDJPY=USDJPY | Symbols: 2", MenuAndStatus());
        }

        [Fact]
        public void ClastersWindowRowsFollowSessionsAndTicks()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            Export.Init(Chart3, "XAUXAG", 2, 50, 0.01);
            ClasterTickCollection ticks = Global.Claster["XAUXAG"].Ticks;
            // XAUXAG is filled to MaxCount so that the next tick must drop one entry. Its Up and
            // Down columns are expected to be empty.
            for (int i = 0; i < ticks.MaxCount; i++) Export.Tick(Chart3, 1.5, 1765700000 + i);
            FormClasters form = OpenTool<FormClasters>(0);
            Assert.Equal("EUR|USD|1||", Row(form, "EURUSD"));
            Assert.Equal("||1|" + ticks.MaxCount + "|1.5", Row(form, "XAUXAG"));

            // A full buffer drops its oldest tick, and the row goes on showing the newest.
            ticks.AddValue(DateTime.UtcNow, 1.6, DateTime.UtcNow);
            Assert.Equal("||1|" + ticks.MaxCount + "|1.6", Row(form, "XAUXAG"));

            // A second chart on EURUSD raises the session column to 2. The tick then fills the
            // count and bid columns, and Deinit of Chart2 brings the sessions back to 1.
            Export.Init(Chart2, "EURUSD", 5, 20, 0.00001);
            Assert.Equal("EUR|USD|2||", Row(form, "EURUSD"));
            Export.Tick(Chart1, 1.1, 1765700000);
            Assert.Equal("EUR|USD|2|1|1.1", Row(form, "EURUSD"));
            Export.Deinit(Chart2);
            Assert.Equal("EUR|USD|1|1|1.1", Row(form, "EURUSD"));
            // The gap adds to the count but leaves the price column empty.
            Export.Space(Chart1);
            Assert.Equal("EUR|USD|1|2|", Row(form, "EURUSD"));

            Export.Init(Chart2, "USDJPY", 3, 15, 0.001);
            Assert.Equal("USD|JPY|1||", Row(form, "USDJPY"));

            // A closed window no longer follows the symbols, nor gets in their way.
            form.Invoke(new MethodInvoker(form.Close));
            Assert.NotNull(Global.Claster.Remove("USDJPY"));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void TheLastDeinitClosesTheClastersWindow()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            FormClasters form = OpenTool<FormClasters>(0);
            // Kept so the test can wait for the UI thread that the last Deinit ends.
            Thread ui = Global.Thread;

            Export.Deinit(Chart1);
            Assert.True(ui.Join(10000));
            Assert.True(form.IsDisposed);

            // No handler of the closed window is left to wait on its ended thread.
            Assert.True(Export.Init(Chart1, "EURUSD", 5, 20, 0.00001));
            Assert.True(Export.Tick(Chart1, 1.1, 1765700010));
        }

        [Fact]
        public void PairsWindowTreesEachCurrencyWithItsPairs()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            Export.Init(Chart2, "USDJPY", 3, 15, 0.001);
            FormPairs form = OpenTool<FormPairs>(1);

            String tree = (String)form.Invoke(new Func<String>(() => String.Join(" ",
                ((TreeView)form.Controls[0]).Nodes.Cast<TreeNode>().Select(n => n.Text + "(" + String.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text)) + ")"))));
            // Each root is a currency with its pairs as children. CHF and GBP appear with none, so
            // the roots are not only the currencies of open symbols.
            Assert.Equal("USD(EUR,JPY) EUR(USD) JPY(USD) CHF() GBP()", tree);
        }

        [Fact]
        public void ClastersMenuOpensOneChartPerSymbolThatDrawsTheTicks()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            FormDiagram chart = OnUi(w =>
            {
                // The second click for the same symbol must not open a second chart, which Single
                // then checks.
                Entry(w, "EURUSD").PerformClick();
                Entry(w, "EURUSD").PerformClick();
                return w.MdiChildren.Cast<FormDiagram>().Single();
            });
            Assert.Equal("EURUSD", chart.Text);
            Assert.Same(Global.Claster["EURUSD"], chart.Claster);

            // i % 5 steps the bid up by 0.00002 four times and then back to 1.1, so the run has
            // both rises and falls to draw in lime and red. Space then adds the gray gap line.
            for (int i = 0; i < 20; i++) Export.Tick(Chart1, 1.1 + (i % 5) * 0.00002, 1765700000 + i);
            Export.Space(Chart1);
            Export.Tick(Chart1, 1.1, 1765700100);

            // Pixels are read row by row, so a flat index p maps back to column p % width and row
            // p / width.
            int width = chart.ClientSize.Width;
            Func<Color[]> draw = () => (Color[])chart.Invoke(new Func<Color[]>(() =>
            {
                using (Bitmap bitmap = new Bitmap(width, chart.ClientSize.Height))
                {
                    chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(p => bitmap.GetPixel(p % bitmap.Width, p / bitmap.Width)).ToArray();
                }
            }));
            Color[] pixels = draw();
            Assert.Contains(pixels, p => p.ToArgb() == Color.Gray.ToArgb());
            Assert.Contains(pixels, p => p.ToArgb() == Color.Lime.ToArgb());
            Assert.Contains(pixels, p => p.ToArgb() == Color.Red.ToArgb());

            // The newest tick sits on the gray line of the gap before it. A drop past the bottom
            // edge, then a rise past the top, keeps the newest point in that column on screen.
            int x = Enumerable.Range(0, pixels.Length).Where(i => pixels[i].ToArgb() == Color.Gray.ToArgb()).Max(i => i % width);
            foreach (Tuple<Double, Color> tick in new[] { Tuple.Create(1.0996, Color.Red), Tuple.Create(1.1002, Color.Lime) })
            {
                // 1.0996 is a drop from 1.1 that should show red in column x; 1.1002 is a rise
                // that should show lime there. Both ticks share one server stamp.
                Export.Tick(Chart1, tick.Item1, 1765700200);
                pixels = draw();
                Assert.Contains(pixels.Where((p, i) => i % width == x), p => p.ToArgb() == tick.Item2.ToArgb());
            }
        }

        [Fact]
        public void ChartPropertiesApplyOkAndCancel()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            Claster claster = Global.Claster["EURUSD"];
            FormDiagram chart = OnUi(w =>
            {
                Entry(w, "EURUSD").PerformClick();
                return w.MdiChildren.Cast<FormDiagram>().Single();
            });

            // The menu click opens the properties dialog and does not return while the dialog is
            // open. It is therefore posted with BeginInvoke, and EndInvoke later waits for it to
            // finish.
            IAsyncResult shown = null;
            Func<FormClasterProperties> open = () =>
            {
                shown = chart.BeginInvoke(new MethodInvoker(() => chart.ContextMenuStrip.Items[0].PerformClick()));
                FormClasterProperties dialog = null;
                Wait(() => (dialog = Application.OpenForms.OfType<FormClasterProperties>().FirstOrDefault()) != null && dialog.Visible);
                return dialog;
            };
            // Sets both NumericUpDowns, found by name anywhere in the dialog, then clicks the
            // named button among the dialog's direct controls.
            Action<FormClasterProperties, Int32, Int32, String> edit = (dialog, height, width, button) =>
                dialog.Invoke(new MethodInvoker(() =>
                {
                    ((NumericUpDown)dialog.Controls.Find("DiagramTickHeight", true)[0]).Value = height;
                    ((NumericUpDown)dialog.Controls.Find("DiagramTickWidth", true)[0]).Value = width;
                    ((Button)dialog.Controls.Find(button, false)[0]).PerformClick();
                }));
            // Reports the Claster's height and width plus whether any properties dialog is still
            // open.
            Func<String> state = () => claster.DiagramTickHeight + "x" + claster.DiagramTickWidth + " "
                + (Application.OpenForms.OfType<FormClasterProperties>().Any() ? "open" : "closed");

            Assert.Equal(10, claster.DiagramTickHeight);
            FormClasterProperties properties = open();
            // Apply stores 3x4 at once and keeps the dialog open. The Cancel that follows drops
            // the unapplied 1x1 without undoing 3x4.
            edit(properties, 3, 4, "ButtonApply");
            Assert.Equal("3x4 open", state());
            edit(properties, 1, 1, "ButtonCancel");
            chart.EndInvoke(shown);
            Assert.Equal("3x4 closed", state());

            // Accept applies 7x8 and closes the dialog in one step.
            edit(open(), 7, 8, "ButtonAccept");
            chart.EndInvoke(shown);
            Assert.Equal("7x8 closed", state());
        }

        [Fact]
        public void RemovingASymbolUnlinksItEndsItsSessionsAndTheWindowsFollow()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            Export.Init(Chart2, "EURUSD", 5, 20, 0.00001);
            Export.Init(Chart3, "USDJPY", 3, 15, 0.001);
            Export.Tick(Chart1, 1.1, 1765700000);
            FormClasters form = OpenTool<FormClasters>(0);
            Claster claster = Global.Claster["EURUSD"];

            // Remove returns the removed Claster; its links, pairs and sessions are then checked
            // to be gone.
            Assert.Same(claster, Global.Claster.Remove("EURUSD"));

            Assert.Null(Global.Claster["EURUSD"]);
            Assert.Null(claster.Up);
            Assert.Null(Global.Compare["EUR"].Pairs[Global.Compare["USD"]]);
            // USD keeps only its pair with JPY.
            Assert.Equal(1, Global.Compare["USD"].Pairs.Count);
            Assert.Equal(0, claster.Session.Count);
            // The chart's context outlives the Claster: Global.Context[Chart1] still exists but
            // now points to no Claster.
            Assert.Null(Global.Context[Chart1].Claster);
            Assert.Equal("USDJPY=USDJPY | Symbols: 1", MenuAndStatus());
            Assert.Null(Row(form, "EURUSD"));
            Assert.NotNull(Row(form, "USDJPY"));
        }
    }
}
