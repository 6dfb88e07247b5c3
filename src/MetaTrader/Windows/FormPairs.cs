/*
 * On load, adds a top tree node for each ClasterMono in Global.Compare, named by Mono.Name. Under
 * it goes one child per pair, named after that pair's own Mono. The tree is not refreshed later.
 */
using System;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
    public partial class FormPairs : Form
    {
        public FormPairs()
        {
            this.InitializeComponent();
        }

        private void FormPairs_Load(object sender, EventArgs e)
        {
            foreach (ClasterMono Mono in Global.Compare.Array)
            {
                TreeNode MonoNode = this.treeView1.Nodes.Add(Mono.Name);
                foreach (ClasterPair Pair in Mono.Pairs.Array)
                {
                    MonoNode.Nodes.Add(Pair.Mono.Name);
                }
            }
        }
    }
}
