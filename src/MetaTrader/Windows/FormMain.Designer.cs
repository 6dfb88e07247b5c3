using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetaTrader;
using BRADATO.Collections;

namespace MetaTrader.Windows
{
    partial class FormMain
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            this.MainIcon = new NotifyIcon(this.components);
            this.MainMenu = new MenuStrip();
            this.MenuFile = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.MenuTool = new ToolStripMenuItem();
            this.MenuToolClasters = new ToolStripMenuItem();
            this.MenuToolPairs = new ToolStripMenuItem();
            this.MenuClaster = new ToolStripMenuItem();
            this.MainStatus = new StatusStrip();
            this.StatusSymbolCount = new ToolStripStatusLabel();
            this.MainImages = new ImageList(this.components);
            this.MainMenu.SuspendLayout();
            this.MainStatus.SuspendLayout();
            this.SuspendLayout();
            this.MainIcon.Icon = ((Icon)(resources.GetObject("MainIcon.Icon")));
            this.MainIcon.Text = "MetaTrader Extension";
            this.MainIcon.Visible = true;
            this.MainIcon.MouseDoubleClick += new MouseEventHandler(this.MainIcon_MouseDoubleClick);
            this.MainMenu.Items.AddRange(new ToolStripItem[] { this.MenuFile, this.MenuTool, this.MenuClaster });
            this.MainMenu.Location = new Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new Size(697, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "MenuMain";
            this.MainMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.MainMenu_ItemClicked);
            this.MenuFile.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItem2 });
            this.MenuFile.Name = "MenuFile";
            this.MenuFile.Size = new Size(35, 20);
            this.MenuFile.Text = "File";
            this.toolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItem3 });
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(91, 22);
            this.toolStripMenuItem2.Text = "1";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(91, 22);
            this.toolStripMenuItem3.Text = "1";
            this.MenuTool.DropDownItems.AddRange(new ToolStripItem[] { this.MenuToolClasters, this.MenuToolPairs });
            this.MenuTool.Name = "MenuTool";
            this.MenuTool.Size = new Size(44, 20);
            this.MenuTool.Text = "Tools";
            this.MenuToolClasters.Name = "MenuToolClasters";
            this.MenuToolClasters.Size = new Size(152, 22);
            this.MenuToolClasters.Text = "Clasters";
            this.MenuToolClasters.Click += new EventHandler(this.MenuToolClasters_Click);
            this.MenuToolPairs.Name = "MenuToolPairs";
            this.MenuToolPairs.Size = new Size(152, 22);
            this.MenuToolPairs.Text = "Pairs";
            this.MenuToolPairs.Click += new EventHandler(this.MenuToolPairs_Click);
            this.MenuClaster.Name = "MenuClaster";
            this.MenuClaster.Size = new Size(58, 20);
            this.MenuClaster.Text = "Clasters";
            this.MainStatus.Items.AddRange(new ToolStripItem[] { this.StatusSymbolCount });
            this.MainStatus.Location = new Point(0, 407);
            this.MainStatus.Name = "MainStatus";
            this.MainStatus.Size = new Size(697, 22);
            this.MainStatus.TabIndex = 2;
            this.StatusSymbolCount.Name = "StatusSymbolCount";
            this.StatusSymbolCount.Size = new Size(59, 17);
            this.StatusSymbolCount.Text = "Symbols: 0";
            this.MainImages.ImageStream = ((ImageListStreamer)(resources.GetObject("MainImages.ImageStream")));
            this.MainImages.TransparentColor = Color.Transparent;
            this.MainImages.Images.SetKeyName(0, "symbol.ico");
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(697, 429);
            this.Controls.Add(this.MainStatus);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "MetaTrader Extension";
            this.WindowState = FormWindowState.Minimized;
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.MainStatus.ResumeLayout(false);
            this.MainStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private NotifyIcon MainIcon;
        private MenuStrip MainMenu;
        private ToolStripMenuItem MenuFile;
        private ToolStripMenuItem MenuTool;
        private ToolStripMenuItem MenuToolClasters;
        private ToolStripMenuItem MenuToolPairs;
        private StatusStrip MainStatus;
        private ToolStripMenuItem MenuClaster;
        private ToolStripStatusLabel StatusSymbolCount;
        private ImageList MainImages;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
    }
}
