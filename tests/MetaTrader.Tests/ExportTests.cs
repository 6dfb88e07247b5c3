/*
 * Drives the exported calls Init, Tick, Space and Deinit with chart handles and checks the shared
 * Global state they leave behind. That state is the Claster per symbol with its sessions and tick
 * buffer, the currency links in Compare, and the main window with its thread. Charts on the same
 * symbol share one Claster, and the window closes only when the last session ends. A failing call
 * brings up a dialog, and its Retry or Cancel choice decides what the call returns.
 */
using System;
using System.Threading;
using MetaTrader.Windows;
using Xunit;

namespace MetaTrader.Tests
{
    public class ExportTests : ProgramFixture
    {
        private static readonly IntPtr Chart1 = new IntPtr(11), Chart2 = new IntPtr(12);

        [Fact]
        public void InitLinksTheCurrenciesAndStartsTheMainWindow()
        {
            Assert.True(Export.Init(Chart1, "EURUSD", 5, 20, 0.00001));

            // The six-letter symbol splits into Up and Down currencies, and each currency's Pairs
            // entry for the other leads to this same Claster.
            Claster claster = Global.Claster["EURUSD"];
            Assert.Same(claster, Global.Context[Chart1].Claster);
            Assert.Equal(1, claster.Session.Count);
            Assert.Equal("EUR", claster.Up.Name);
            Assert.Equal("USD", claster.Down.Name);
            Assert.Same(claster, Global.Compare["USD"].Pairs[Global.Compare["EUR"]].Claster);
            Assert.Same(claster, Global.Compare["EUR"].Pairs[Global.Compare["USD"]].Claster);
            Assert.Equal("MetaTrader Extension", OnUi(w => w.Text));
        }

        [Fact]
        public void TicksAndGapsLandInTheSymbolsBuffer()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            // Taken before Tick, so CalledStamp, the UTC time of the call, must fall between this
            // value and the time just after the call.
            DateTime before = DateTime.UtcNow;

            Assert.True(Export.Tick(Chart1, 1.1, 1765700000));

            ClasterTickCollection ticks = Global.Claster["EURUSD"].Ticks;
            ClasterTick tick = ticks.Final;
            // The ask is expected 0.0002 above the 1.1 bid. BidInt and AskInt hold both prices as
            // whole numbers: 110000 and 110020.
            Assert.Equal(1.1002, tick.Ask, 10);
            Assert.Equal(110000, tick.BidInt, 6);
            Assert.Equal(110020, tick.AskInt, 6);
            Assert.Equal(new DateTime(2025, 12, 14, 8, 13, 20), tick.ServerStamp);
            Assert.InRange(tick.CalledStamp, before, DateTime.UtcNow);

            Assert.True(Export.Space(Chart1));
            // A second Space in a row adds no second gap, so one tick plus one gap gives a count
            // of 2.
            Assert.True(Export.Space(Chart1));
            Assert.IsType<ClasterTickSpace>(ticks.Final);
            Assert.Equal(2, ticks.Count);

            // MaxCount new ticks on top of those two entries overflow the buffer by two, so its
            // count stays at MaxCount.
            for (int i = 0; i < ticks.MaxCount; i++) Export.Tick(Chart1, 1.2, 1765700001 + i);
            Assert.Equal(ticks.MaxCount, ticks.Count);
            // The first tick and the gap are dropped, the oldest first.
            Assert.Equal(tick.ServerStamp.AddSeconds(1), ticks.First.ServerStamp);
        }

        [Fact]
        public void DeinitDropsTheSessionAndTheLastClosesTheWindow()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            Export.Init(Chart2, "EURUSD", 5, 20, 0.00001);
            FormMain window = OnUi(w => w);

            // With two sessions on EURUSD, ending one clears its context but leaves the shared
            // Claster and the window alive.
            Assert.True(Export.Deinit(Chart1));
            Assert.Null(Global.Context[Chart1]);
            Assert.Equal(1, Global.Claster["EURUSD"].Session.Count);
            Assert.False(window.IsDisposed);

            Assert.True(Export.Deinit(Chart2));
            Assert.Equal(0, Global.Claster["EURUSD"].Session.Count);
            Assert.Null(Global.Window);
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void ReopeningTheLastChartAtOnceLeavesTheNewWindowInGlobal()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            // Deinit followed at once by Init is repeated to catch the old UI thread ending after
            // the new Init has already replaced it in Global.
            for (int i = 0; i < 5; i++)
            {
                FormMain window = OnUi(w => w);
                Thread ui = Global.Thread;
                Export.Deinit(Chart1);
                Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);

                // Once the old thread has ended, the new thread and its window are still Global's.
                Assert.True(ui.Join(10000));
                Assert.True(window.IsDisposed);
                Assert.NotSame(ui, Global.Thread);
                Assert.True(Global.Thread.IsAlive);
                Assert.NotSame(window, OnUi(w => w));
            }

            FormMain last = OnUi(w => w);
            Thread final = Global.Thread;
            Export.Deinit(Chart1);
            // The 10000 ms limit on Join makes a thread that never ends fail the test instead of
            // hanging it.
            Assert.True(final.Join(10000));
            Assert.True(last.IsDisposed);
        }

        [Fact]
        public void AFailingCallShowsTheDialogThatRetriesOrCancels()
        {
            Export.Init(Chart1, "EURUSD", 5, 20, 0.00001);
            OnUi(w => w);

            // Press(false) chooses Cancel on the next dialog and returns a getter for its text. A
            // second Init for the same chart then returns false.
            Func<String> cancelled = Press(false);
            Assert.False(Export.Init(Chart1, "EURUSD", 5, 20, 0.00001));
            Assert.Contains("Claster is defined", cancelled());

            // A tick for a chart not yet open fails; Retry runs it again once the chart is open.
            Func<String> retried = Press(true, () => Export.Init(Chart2, "USDJPY", 3, 15, 0.001));
            Assert.True(Export.Tick(Chart2, 150.1, 1765700000));
            Assert.Contains("NullReferenceException", retried());
            // The retried Tick stored its bid in the new USDJPY buffer.
            Assert.Equal(150.1, Global.Claster["USDJPY"].Ticks.Final.Bid);
        }
    }
}
