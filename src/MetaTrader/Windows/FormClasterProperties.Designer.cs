namespace MetaTrader.Windows
{
    partial class FormClasterProperties
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClasterProperties));
            this.MainTabs = new System.Windows.Forms.TabControl();
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonAccept = new System.Windows.Forms.Button();
            this.TabsDiagram = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DiagramTickHeight = new System.Windows.Forms.NumericUpDown();
            this.DiagramTickWidth = new System.Windows.Forms.NumericUpDown();
            this.MainTabs.SuspendLayout();
            this.TabsDiagram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiagramTickHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiagramTickWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // MainTabs
            // 
            this.MainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTabs.Controls.Add(this.TabsDiagram);
            this.MainTabs.Location = new System.Drawing.Point(12, 12);
            this.MainTabs.Name = "MainTabs";
            this.MainTabs.SelectedIndex = 0;
            this.MainTabs.Size = new System.Drawing.Size(551, 285);
            this.MainTabs.TabIndex = 0;
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.Location = new System.Drawing.Point(463, 303);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(100, 24);
            this.ButtonApply.TabIndex = 1;
            this.ButtonApply.Text = "Apply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(357, 303);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(100, 24);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonAccept
            // 
            this.ButtonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonAccept.Location = new System.Drawing.Point(251, 303);
            this.ButtonAccept.Name = "ButtonAccept";
            this.ButtonAccept.Size = new System.Drawing.Size(100, 24);
            this.ButtonAccept.TabIndex = 3;
            this.ButtonAccept.Text = "Ok";
            this.ButtonAccept.UseVisualStyleBackColor = true;
            this.ButtonAccept.Click += new System.EventHandler(this.ButtonAccept_Click);
            // 
            // TabsDiagram
            // 
            this.TabsDiagram.Controls.Add(this.DiagramTickWidth);
            this.TabsDiagram.Controls.Add(this.DiagramTickHeight);
            this.TabsDiagram.Controls.Add(this.label2);
            this.TabsDiagram.Controls.Add(this.label1);
            this.TabsDiagram.Location = new System.Drawing.Point(4, 22);
            this.TabsDiagram.Name = "TabsDiagram";
            this.TabsDiagram.Size = new System.Drawing.Size(543, 259);
            this.TabsDiagram.TabIndex = 0;
            this.TabsDiagram.Text = "Diagram";
            this.TabsDiagram.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Высота тика:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Ширина тика:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DiagramTickHeight
            // 
            this.DiagramTickHeight.Location = new System.Drawing.Point(94, 11);
            this.DiagramTickHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DiagramTickHeight.Name = "DiagramTickHeight";
            this.DiagramTickHeight.Size = new System.Drawing.Size(52, 20);
            this.DiagramTickHeight.TabIndex = 2;
            this.DiagramTickHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // DiagramTickWidth
            // 
            this.DiagramTickWidth.Location = new System.Drawing.Point(94, 37);
            this.DiagramTickWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DiagramTickWidth.Name = "DiagramTickWidth";
            this.DiagramTickWidth.Size = new System.Drawing.Size(52, 20);
            this.DiagramTickWidth.TabIndex = 3;
            this.DiagramTickWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // FormClasterProperties
            // 
            this.AcceptButton = this.ButtonAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(575, 339);
            this.Controls.Add(this.ButtonAccept);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.MainTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormClasterProperties";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormClasterProperties_Load);
            this.MainTabs.ResumeLayout(false);
            this.TabsDiagram.ResumeLayout(false);
            this.TabsDiagram.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiagramTickHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiagramTickWidth)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl MainTabs;
        private System.Windows.Forms.Button ButtonApply;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonAccept;
        private System.Windows.Forms.TabPage TabsDiagram;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown DiagramTickWidth;
        private System.Windows.Forms.NumericUpDown DiagramTickHeight;
    }
}
