/*
 * Shows one list view row per Claster in Global.Claster, built on load and rebuilt on every timer
 * tick (the designer sets 1000 ms). Each row holds the symbol, Up, Down and the session and tick
 * counts, plus details of the final tick when ticks exist.
 */
using System;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
    public partial class WindowSymbols : Form
    {
        public WindowSymbols()
        {
            InitializeComponent();
        }

        private void WindowSymbols_Load(Object sender, EventArgs e)
        {
            Output();
        }

        private void timer1_Tick(Object sender, EventArgs e)
        {
            // Clearing first matters because Output only appends; without it each tick would add a
            // duplicate set of rows.
            SymbolList.Items.Clear();
            Output();
        }

        private void Output()
        {
            foreach (Claster cluster in Global.Claster.Array)
            {
                String up, down;

                // Up and Down may be null, and they then show as empty cells.
                up = cluster.Up != null ? cluster.Up.ToString() : "";
                down = cluster.Down != null ? cluster.Down.ToString() : "";

                if (cluster.Ticks.Count > 0)
                {
                    ClasterTick cTick = cluster.Ticks.Final;
                    // The final tick is either a value tick with prices or a space tick without
                    // them; any other subtype adds no row at all.
                    if (cTick is ClasterTickValue)
                    {
                        SymbolList.Items.Add(new ListViewItem(new String[9]{
                            cluster.Symbol,
                            up, down,
                            cluster.Session.Count.ToString(),
                            cluster.Ticks.Count.ToString("###.###"),
                            cTick.Bid.ToString(),
                            cTick.Ask.ToString(),
                            cTick.CalledStamp.ToString(),
                            cTick.ServerStamp.ToString()},
                        0));
                    }
                    else if (cTick is ClasterTickSpace)
                    {
                        // Space ticks have no prices or server stamp, so those cells show the word
                        // space.
                        SymbolList.Items.Add(new ListViewItem(new String[9]{
                            cluster.Symbol,
                            up, down,
                            cluster.Session.Count.ToString(),
                            cluster.Ticks.Count.ToString("###.###"),
                            "space",
                            "space",
                            cTick.CalledStamp.ToString(),
                            "space"},
                        0));
                    }
                }
                else
                {
                    // Without ticks the row has five cells only, and a zero count formatted with
                    // "###.###" shows as a blank cell.
                    SymbolList.Items.Add(new ListViewItem(new String[5]{
                        cluster.Symbol,
                        up, down,
                        cluster.Session.Count.ToString(),
                        cluster.Ticks.Count.ToString("###.###")
                    }, 0));
                }
            }
        }
    }
}
