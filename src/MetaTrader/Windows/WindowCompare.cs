/*
 * When the form loads, fills the tree view with one root node per ClasterMono in Global.Compare,
 * each with child nodes for its pairs.
 */
using System;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
    public partial class WindowCompare : Form
    {
        public WindowCompare()
        {
            InitializeComponent();
        }

        private void WindowCompare_Load(Object sender, EventArgs e)
        {
            foreach (ClasterMono cMono in Global.Compare.Array)
            {
                TreeNode n = this.treeView1.Nodes.Add(cMono.Name);
                foreach (ClasterPair cPair in cMono.Pairs.Array)
                {
                    // Each child is labelled with the pair's Mono name.
                    n.Nodes.Add(cPair.Mono.Name);
                }
            }
        }
    }
}
