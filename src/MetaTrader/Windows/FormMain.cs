/*
 * Main window of the extension, kept as a tray icon and hidden until the icon is double-clicked.
 * It builds one Clasters menu entry per item in Global.Claster and then follows the collection's
 * Added and Removed events, marshalling each one to the UI thread with Invoke. Choosing an entry
 * opens a diagram child for that claster, or activates the one already open. While Global.Context
 * is non-empty a close only hides the window; once it really closes, the subscriptions are dropped
 * and Global.Window is cleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MetaTrader;
using BRADATO.Collections;

namespace MetaTrader.Windows
{
    public partial class FormMain : Form
    {
        #region Form
        public FormMain()
        {
            InitializeComponent();
        }
        #region Icon
        private void MainIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Switches between maximized and visible, and minimized and hidden, so the tray icon
            // alone shows or hides the window.
            if (WindowState == FormWindowState.Minimized)
            {
                Visible = true;
                WindowState = FormWindowState.Maximized;
                Activate();
            }
            else
            {
                WindowState = FormWindowState.Minimized;
                Visible = false;
            }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            MainIcon.Visible = true;

            foreach (Claster claster in Global.Claster.Array)
            {
                ToolStripItem menu;

                menu = MenuClaster.DropDownItems.Add(claster.Symbol, MainImages.Images[0]);
                // The entry's Name is the symbol, so ClasterRemoved can find it by key; menu_Click
                // looks the claster up again by Text.
                menu.Name = claster.Symbol;
                menu.Click += new EventHandler(menu_Click);
            }

            StatusSymbolCount.Text = "Symbols: "+Global.Claster.Count.ToString();

            Global.Claster.Added += new ClasterCollection.Handler(Claster_Added);
            Global.Claster.Removed+= new ClasterCollection.Handler(Claster_Removed);

            base.OnLoad(e);
        }
        private void Claster_Removed(ClasterCollection iList, Claster iItem)
        {
            // The event may arrive on another thread; Invoke runs the menu update on the form's
            // thread and blocks until it finishes.
            this.Invoke(new ClasterCollection.Handler(ClasterRemoved),iList, iItem);
        }
        private void Claster_Added(ClasterCollection iList, Claster iItem)
        {
            this.Invoke(new ClasterCollection.Handler(ClasterAdded), iList, iItem);
        }

        private void ClasterRemoved(ClasterCollection iList, Claster iItem)
        {
            MenuClaster.DropDownItems.RemoveByKey(iItem.Symbol);
            StatusSymbolCount.Text = "Symbols: " + Global.Claster.Count.ToString();
        }
        private void ClasterAdded(ClasterCollection iList, Claster iItem)
        {
            ToolStripItem menu;

            menu = MenuClaster.DropDownItems.Add(iItem.Symbol, MainImages.Images[0]);
            menu.Name = iItem.Symbol;
            menu.Click += new EventHandler(menu_Click);

            StatusSymbolCount.Text = "Symbols: " + Global.Claster.Count.ToString();
        }
        protected override void OnShown(EventArgs e)
        {
            // Hides the form right after it is first shown, so it starts in the tray only.
            Visible = false;
            
            base.OnShown(e);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            if (Global.Context.Count != 0)
            {
                // Global.WindowControl closes the form only once Context is empty, so this cancel
                // applies to closes requested while contexts remain.
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;                
                Visible = false;
            }
            base.OnClosing(e);
        }
        protected override void OnClosed(EventArgs e)
        {
            MainIcon.Visible = false;
            // Close the tool windows this form owns, as Mono does not dispose them with it.
            foreach (Form form in OwnedForms) form.Close();
            // A new delegate over the same method and target compares equal, so this removes the
            // handler added in OnLoad.
            Global.Claster.Added -= new ClasterCollection.Handler(Claster_Added);
            Global.Claster.Removed -= new ClasterCollection.Handler(Claster_Removed);
            Global.Window = null;

            base.OnClosed(e);
        }
        #endregion
        #region Menu

        private void MenuToolClasters_Click(object sender, EventArgs e)
        {
            new FormClasters().Show(this);
        }

        private void MenuToolPairs_Click(object sender, EventArgs e)
        {
            new FormPairs().Show(this);
        }

        private void MainMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
        private void menu_Click(object sender, EventArgs e)
        {
            ToolStripItem menu = sender as ToolStripItem;

            if (menu != null)
            {
                // Looks the claster up by the entry's text, which is the symbol the entry was
                // created with.
                Claster claster = Global.Claster[menu.Text];
                FormDiagram form = null;

                foreach (Form child in MdiChildren)
                {
                    form = child as FormDiagram;

                    // A diagram already open for the same claster is brought forward instead of
                    // opening a second one.
                    if ((form != null) && (form.Claster == claster))
                    {
                        form.Activate();
                        return;
                    }
                }
                form = new FormDiagram(claster);
                form.MdiParent = this;
                form.Show();
            }
        }
        #endregion
    }
}
