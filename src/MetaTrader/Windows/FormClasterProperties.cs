/*
 * Edits one claster's diagram tick height and width. The constructor loads the claster's values
 * into the spin boxes. Ok and Apply write the values back. When the owning form is a FormDiagram,
 * they also have it reset its redraw content, and Ok then closes the window. Cancel writes nothing
 * back.
 */
using System;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
	public partial class FormClasterProperties : Form
	{
        private Claster mClaster = null;
        public Claster Claster
        {
            get { return this.mClaster; }
        }

        private System.Windows.Forms.Form mForm;

        public FormClasterProperties(Claster iClaster, System.Windows.Forms.Form iForm)
        {
            this.mClaster = iClaster;
            this.mForm = iForm;

            this.InitializeComponent();

            this.Text = iClaster.Symbol + " Properties";

            // Must follow InitializeComponent, which creates the spin boxes.
            this.CreateProperties();
        }

        private void FormClasterProperties_Load(object sender, EventArgs e)
        {
        }

        private void ButtonAccept_Click(object sender, EventArgs e)
        {
            this.UpdateProperties();
            this.Close();
        }

        private void ButtonApply_Click(object sender, EventArgs e)
        {
            this.UpdateProperties();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        public void CreateProperties()
        {
            // Each box has a minimum of 1 and the default maximum of 100, so a claster value
            // outside 1 to 100 makes this assignment throw.
            this.DiagramTickHeight.Value = this.Claster.DiagramTickHeight;
            this.DiagramTickWidth.Value = this.Claster.DiagramTickWidth;
        }

        public void UpdateProperties()
        {
            this.Claster.DiagramTickHeight = (int)this.DiagramTickHeight.Value;
            this.Claster.DiagramTickWidth = (int)this.DiagramTickWidth.Value;

            if(this.mForm is FormDiagram)
            {
                ((FormDiagram)this.mForm).ResetRedrawContent();
            }
        }
    }
}
