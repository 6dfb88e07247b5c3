/*
 * A dialog that lists an exception and its inner exceptions in a read-only text box, and returns
 * Retry or Cancel through DialogResult.
 */
using System;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
  public class WindowException : Form
  {
    #region Private fields. // -------------------------------------------------

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private
    System.ComponentModel.IContainer
    components;

    private
    System.Windows.Forms.TextBox
    TextException;

    private
    System.Windows.Forms.Button
    ButtonCancel;

    private
    System.Windows.Forms.Button
    ButtonRetry;

    #endregion

    #region Interface methods. // ----------------------------------------------

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed;
    /// otherwise, false.</param>
    protected
    override
    void
    Dispose(bool disposing)
    {
      if (disposing &&
          components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    #endregion

    #region Designer generated code. // ----------------------------------------

    /// <summary>
    /// Required method for Designer support; do not modified
    /// the contents of this method with the code editor.
    /// </summary>
    private
    void
    InitializeComponent()
    {
      this.TextException = new System.Windows.Forms.TextBox();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.ButtonRetry = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // TextException
      //
      this.TextException.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.TextException.Location = new System.Drawing.Point(12, 12);
      this.TextException.Multiline = true;
      this.TextException.Name = "TextException";
      this.TextException.ReadOnly = true;
      this.TextException.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.TextException.Size = new System.Drawing.Size(608, 388);
      this.TextException.TabIndex = 0;
      this.TextException.WordWrap = false;
      //
      // ButtonCancel
      //
      this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(524, 410);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(96, 24);
      this.ButtonCancel.TabIndex = 1;
      this.ButtonCancel.Text = "Cancel";
      this.ButtonCancel.UseVisualStyleBackColor = true;
      //
      // ButtonRetry
      //
      this.ButtonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonRetry.Location = new System.Drawing.Point(422, 410);
      this.ButtonRetry.Name = "ButtonRetry";
      this.ButtonRetry.Size = new System.Drawing.Size(96, 24);
      this.ButtonRetry.TabIndex = 2;
      this.ButtonRetry.Text = "Retry";
      this.ButtonRetry.UseVisualStyleBackColor = true;
      this.ButtonRetry.Click += new System.EventHandler(this.ButtonRetry_Click);
      //
      // WindowException
      //
      this.AcceptButton = this.ButtonRetry;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.ButtonCancel;
      this.ClientSize = new System.Drawing.Size(632, 446);
      this.Controls.Add(this.ButtonRetry);
      this.Controls.Add(this.ButtonCancel);
      this.Controls.Add(this.TextException);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WindowException";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "DotNetExceptions";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region Constructors. // ---------------------------------------------------

    /// <summary>
    /// Walks the InnerException chain from the outermost exception inward, appending the Source and
    /// full ToString text of each, separated by blank lines; a null argument leaves the box empty.
    /// </summary>
    public
    WindowException(Exception iException)
    {
      InitializeComponent();

      while (iException != null)
      {
        TextException.Text +=
          iException.Source   + "\r\n" +
          iException.ToString() +
          "\r\n\r\n";
        iException = iException.InnerException;
      }
    }
    #endregion


  //   ***   Event handlers.   ***   // ---------------------------------------

    private
    void
    ButtonRetry_Click(object sender,
                      EventArgs e)
    {
      // Setting DialogResult closes a modally shown dialog with Retry. Cancel needs no handler,
      // because its button carries DialogResult.Cancel and is the form's CancelButton.
      DialogResult = DialogResult.Retry;
    }
  }
}
