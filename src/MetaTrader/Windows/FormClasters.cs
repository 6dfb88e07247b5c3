/*
 * Lists each claster in Global.Claster as one row showing its up and down values, its session and
 * tick counts, and its newest tick's bid, ask and stamps. The constructor adds a row per claster,
 * then follows the collection's Added and Removed events. Each row in turn follows its own
 * claster's session and tick events. Every handler passes its update through Invoke so it runs on
 * the form's thread, and a row's Remove and the form's Dispose take those subscriptions back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
    public partial class FormClasters : Form
    {
        /// <summary>
        /// One row bound to one claster. Sub-item 0 is the symbol, 1 and 2 are up and down, 3
        /// sessions, 4 ticks, 5 bid, 6 ask, 7 the called stamp and 8 the server stamp, in the
        /// designer's column order.
        /// </summary>
        internal class ListViewClaster : ListViewItem
        {
            private Claster mClaster;
            public Claster Claster { get { return this.mClaster; } }

            /// <summary>
            /// Image index 0 is the entry keyed symbol.ico in the form's image list.
            /// </summary>
            public ListViewClaster(Claster iClaster)
                : base(iClaster.Symbol, 0)
            {
                this.mClaster = iClaster;

                string Up = ((iClaster.Up != null) ? iClaster.Up.ToString() : ("")),
                    Down = ((iClaster.Down != null) ? iClaster.Down.ToString() : (""));

                // The branches that fill cells each add eight, so later updates can index
                // sub-items 3 to 8. An empty tick list leaves the price and stamp cells blank.
                if( iClaster.Ticks.Count > 0)
                {
                    ClasterTick Last = iClaster.Ticks.Final;
                    // A priced tick fills every cell. A ClasterTickSpace has no price, so only its
                    // called stamp is shown.
                    if (Last is ClasterTickValue)
							this.SubItems.AddRange(new string[] { Up, Down, iClaster.Session.Count.ToString(), iClaster.Ticks.Count.ToString("###.###"),
							    Last.Bid.ToString(), Last.Ask.ToString(), Last.CalledStamp.ToString(), Last.ServerStamp.ToString() } );
						else if (Last is ClasterTickSpace)
							this.SubItems.AddRange(new string[] { Up, Down, iClaster.Session.Count.ToString(), iClaster.Ticks.Count.ToString("###.###"),
								"", "", Last.CalledStamp.ToString(), "" } );
                }
                else
                    this.SubItems.AddRange(new string[] { Up, Down, iClaster.Session.Count.ToString(), iClaster.Ticks.Count.ToString("###.###"),
								"", "", "", "" } );

                // Subscribing only after the cells are built lets the handlers write sub-items 3
                // to 8. The claster's collections keep hold of the row until Remove takes these
                // handlers back.
                iClaster.Session.Added += new SessionCollection.Handler ( Session_Added );
                iClaster.Session.Removed += new SessionCollection.Handler ( Session_Removed );
                iClaster.Ticks.Added += new ClasterTickCollection.Handler ( Ticks_Added );
                iClaster.Ticks.Removed += new ClasterTickCollection.Handler ( Ticks_Removed );
            }
			

            void Session_Removed(SessionCollection iList, Session iItem)
            {
                // ListView is null before the row is added and after it is removed, so an event
                // arriving then has nothing to update.
                if(this.ListView == null)
                    return;

                try
                {
                    // Invoke runs Session on the form's thread and blocks the caller until it
                    // finishes. It throws ObjectDisposedException once the form is gone, which
                    // ends the update quietly.
                    this.ListView.Parent.Invoke(new SessionCollection.Handler ( this.Session ), new object [] { iList, iItem } );
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }

            void Session_Added(SessionCollection iList, Session iItem)
            {
                if(this.ListView == null)
                    return;

                try
                {
                    // Both session events end in Session, which recounts instead of using iItem,
                    // so one target serves both.
                    this.ListView.Parent.Invoke(new SessionCollection.Handler ( this.Session ), new object [] { iList, iItem } );
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }

            private void Session(SessionCollection iList, Session iItem)
            {
                // The count is read afresh, so the cell is right after any event.
                this.SubItems[3].Text = this.Claster.Session.Count.ToString();
            }

            
			private void Ticks_Removed(ClasterTickCollection iList, ClasterTick iItem)
			{
				if(this.ListView == null)
					return;
				
				try
				{
					// The removed tick is already out of the list; the row goes on showing the newest.
					this.ListView.Parent.Invoke(new ClasterTickCollection.Handler ( Ticks ), new object [] { iList, iList.Final } );
				}
				catch (ObjectDisposedException)
				{
					return;
				}
			}
			
			void Ticks_Added(ClasterTickCollection iList, ClasterTick iItem)
			{
				if(this.ListView == null)
					return;
				
				try
				{
					this.ListView.Parent.Invoke(new ClasterTickCollection.Handler ( Ticks ), new object [] { iList, iItem } );
				}
				catch (ObjectDisposedException)
				{
					return;
				}
			}
			
			/// <summary>
			/// "###.###" leaves a zero count blank and prints 1234 as "1234". A tick with no price
			/// clears bid, ask and server stamp but still shows its called stamp. A tick that has left
			/// its list, as the newest does while the list is cleared, has no claster to price its ask.
			/// </summary>
			private void Ticks(ClasterTickCollection iList, ClasterTick iItem)
			{
				this.SubItems[4].Text = iList.Count.ToString("###.###");
			    if (iItem is ClasterTickValue && iItem.List != null)
				{
				    this.SubItems[5].Text = iItem.Bid.ToString();
				    this.SubItems[6].Text = iItem.Ask.ToString();
				    this.SubItems[7].Text = iItem.CalledStamp.ToString();
				    this.SubItems[8].Text = iItem.ServerStamp.ToString();
				}
				else if (iItem is ClasterTickSpace)
				{
				    this.SubItems[5].Text = "";
				    this.SubItems[6].Text = "";
				    this.SubItems[7].Text = iItem.CalledStamp.ToString();
				    this.SubItems[8].Text = "";
				}
			}

            /// <summary>
            /// Unsubscribes before leaving the list. A new delegate with the same target and method
            /// equals the one added, so -= finds and removes it. Without this, the claster's
            /// collections would keep the row alive and keep calling its handlers.
            /// </summary>
            public override void Remove()
            {
                ClasterTickCollection Ticks = this.Claster.Ticks;
                Ticks.Added -= new ClasterTickCollection.Handler ( this.Ticks_Added);
                Ticks.Removed -= new ClasterTickCollection.Handler ( this.Ticks_Removed);

                SessionCollection Session = this.Claster.Session;
                Session.Added -= new SessionCollection.Handler ( Session_Added );
                Session.Removed -= new SessionCollection.Handler ( Session_Removed );

                base.Remove();
            }
        }

        /// <summary>
        /// Rows for the clasters already present come first, and the subscriptions then carry later
        /// changes.
        /// </summary>
        public FormClasters()
        {
            this.InitializeComponent();

            foreach (Claster C in Global.Claster.Array)
                this.SymbolList.Items.Add(new ListViewClaster(C));

            Global.Claster.Added += new ClasterCollection.Handler(this.Claster_Added);
            Global.Claster.Removed += new ClasterCollection.Handler(this.Claster_Removed);
        }

        void Claster_Removed(ClasterCollection iList, Claster iItem)
        {
            try
            {
                // After disposal Invoke throws ObjectDisposedException, and the change is dropped.
                this.Invoke(new ClasterCollection.Handler(this.ClasterRemoved), new object[] { iList, iItem });
            }
            catch (ObjectDisposedException)
            {
                return;
            }
        }

        void Claster_Added(ClasterCollection iList, Claster iItem)
        {
            try
            {
                this.Invoke(new ClasterCollection.Handler(this.ClasterAdded), new object[] { iList, iItem });
            }
            catch (ObjectDisposedException)
            {
                return;
            }
        }

        private void ClasterRemoved(ClasterCollection iList, Claster iItem)
        {
            // The items are copied first because LC.Remove changes SymbolList.Items, which would
            // break a foreach over the live collection. Matching is by reference, so every row
            // bound to iItem is removed.
            ListViewItem [] Items = new ListViewItem [this.SymbolList.Items.Count];
            this.SymbolList.Items.CopyTo( Items, 0 );
            foreach (ListViewItem Item in Items)
            {
                ListViewClaster LC = Item as ListViewClaster;
                if ((LC != null) && (LC.Claster == iItem))
                {
                    LC.Remove();
                }
            }
        }

        private void ClasterAdded(ClasterCollection iList, Claster iItem)
        {
            this.SymbolList.Items.Add(new ListViewClaster(iItem));
        }
        private void FormClasters_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Leaves the global collection first so no further Invoke targets the disposing
                // form. Then each row's Remove takes back its per-claster subscriptions, looping
                // over a copied array for the same reason as in ClasterRemoved.
                Global.Claster.Added -= new ClasterCollection.Handler(this.Claster_Added);
                Global.Claster.Removed -= new ClasterCollection.Handler(this.Claster_Removed);

                ListViewItem[] Items = new ListViewItem[this.SymbolList.Items.Count];
                this.SymbolList.Items.CopyTo(Items, 0);
                foreach (ListViewItem Item in Items)
                {
                    ListViewClaster LC = Item as ListViewClaster;
                    if (LC != null)
                    {
                        LC.Remove();
                    }
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
