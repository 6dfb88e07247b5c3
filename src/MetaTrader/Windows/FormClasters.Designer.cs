namespace MetaTrader.Windows
{
    partial class FormClasters
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClasters));
            this.SymbolList = new System.Windows.Forms.ListView();
            this.SymbolName = new System.Windows.Forms.ColumnHeader();
            this.SymbolUp = new System.Windows.Forms.ColumnHeader();
            this.SymbolDown = new System.Windows.Forms.ColumnHeader();
            this.SymbolSessions = new System.Windows.Forms.ColumnHeader();
            this.SymbolTicks = new System.Windows.Forms.ColumnHeader();
            this.SymbolBid = new System.Windows.Forms.ColumnHeader();
            this.SymbolAsk = new System.Windows.Forms.ColumnHeader();
            this.SymbolUtc = new System.Windows.Forms.ColumnHeader();
            this.SymbolSrv = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // SymbolList
            // 
            this.SymbolList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SymbolList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SymbolName,
            this.SymbolUp,
            this.SymbolDown,
            this.SymbolSessions,
            this.SymbolTicks,
            this.SymbolBid,
            this.SymbolAsk,
            this.SymbolUtc,
            this.SymbolSrv});
            this.SymbolList.FullRowSelect = true;
            this.SymbolList.Location = new System.Drawing.Point(12, 12);
            this.SymbolList.Name = "SymbolList";
            this.SymbolList.Size = new System.Drawing.Size(972, 432);
            this.SymbolList.SmallImageList = this.imageList1;
            this.SymbolList.TabIndex = 0;
            this.SymbolList.UseCompatibleStateImageBehavior = false;
            this.SymbolList.View = System.Windows.Forms.View.Details;
            // 
            // SymbolName
            // 
            this.SymbolName.Text = "Symbol";
            this.SymbolName.Width = 77;
            // 
            // SymbolUp
            // 
            this.SymbolUp.Text = "Up";
            // 
            // SymbolDown
            // 
            this.SymbolDown.Text = "Down";
            // 
            // SymbolSessions
            // 
            this.SymbolSessions.Text = "Sessions";
            this.SymbolSessions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SymbolSessions.Width = 66;
            // 
            // SymbolTicks
            // 
            this.SymbolTicks.Text = "Ticks";
            this.SymbolTicks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SymbolTicks.Width = 66;
            // 
            // SymbolBid
            // 
            this.SymbolBid.Text = "Bid";
            this.SymbolBid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SymbolAsk
            // 
            this.SymbolAsk.Text = "Ask";
            this.SymbolAsk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SymbolUtc
            // 
            this.SymbolUtc.Text = "Utc";
            this.SymbolUtc.Width = 144;
            // 
            // SymbolSrv
            // 
            this.SymbolSrv.Text = "Srv";
            this.SymbolSrv.Width = 144;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "symbol.ico");
            // 
            // FormClasters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(996, 456);
            this.Controls.Add(this.SymbolList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormClasters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " MetaTrader Clasters Tool";
            this.Load += new System.EventHandler(this.FormClasters_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView SymbolList;
        private System.Windows.Forms.ColumnHeader SymbolName;
        private System.Windows.Forms.ColumnHeader SymbolSessions;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader SymbolTicks;
        private System.Windows.Forms.ColumnHeader SymbolBid;
        private System.Windows.Forms.ColumnHeader SymbolAsk;
        private System.Windows.Forms.ColumnHeader SymbolUtc;
        private System.Windows.Forms.ColumnHeader SymbolSrv;
        private System.Windows.Forms.ColumnHeader SymbolUp;
        private System.Windows.Forms.ColumnHeader SymbolDown;
    }
}
