/*
 * Draws a live line chart of a Claster's ticks in a window. Every frame is drawn into an
 * off-screen bitmap through WorkOutput and then copied to the window; OnPaintBackground only
 * copies that bitmap. A frame is redrawn on resize, load and show, and on each tick added to
 * Claster.Ticks, which reaches RedrawContent through Invoke on the form's thread. FloatLine and
 * FloatPrice carry the screen row and value of the newest price from one frame to the next, so the
 * chart scrolls with the price instead of being rescaled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MetaTrader.Windows
{
  public class FormDiagram : Form
  {
    private
    Claster
    mClaster;

    public Claster
    Claster { get { return mClaster; } }

    public
    FormDiagram(Claster iClaster)
    {
      mClaster = iClaster;

      InitializeComponent();

      NowWidth =OldWidth =ClientSize.Width;
      NowHeight=OldHeight=ClientSize.Height;

      WorkBuffer = new Bitmap(OldWidth,
                              OldHeight);
      WorkOutput = Graphics.FromImage(WorkBuffer);

      Text =iClaster.Symbol;

      FloatLine =NowHeight/2;
      FloatPrice=0;

      // Dispose removes this subscription.
      Claster.Ticks.Added += new ClasterTickCollection.Handler(Ticks_Added);
    }

    private delegate void RedrawCallback();

    /// <summary>
    /// Hands the redraw to InvokeRedrawContent, which runs it on the form's thread whichever thread
    /// added the tick.
    /// </summary>
    private void Ticks_Added(ClasterTickCollection iList, ClasterTick iItem)
    {
      InvokeRedrawContent();
    }

    protected override void Dispose(Boolean iDispose)
    {
      if (iDispose)
      {
        // A new delegate for the same method and target compares equal, so this removes the
        // handler added in the constructor.
        Claster.Ticks.Added -= new ClasterTickCollection.Handler(this.Ticks_Added);
        WorkBuffer.Dispose();
        WorkBuffer=null;
        WorkOutput.Dispose();
        WorkOutput=null;
        mClaster=null;

        if (components != null)
          components.Dispose();
      }
      base.Dispose(iDispose);
    }

    #region Windows Form Designer generated code. //---------------------------

    private System.ComponentModel.IContainer
    components;

    private ContextMenuStrip MainMenu;
    private ToolStripMenuItem MenuProperties;
    
    /// <summary>
    /// Builds a context menu with a Properties item and turns on double buffering.
    /// </summary>
    private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagram));
            this.MenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuProperties
            // 
            this.MenuProperties.Name = "MenuProperties";
            this.MenuProperties.Size = new System.Drawing.Size(134, 22);
            this.MenuProperties.Text = "Properties";
            this.MenuProperties.Click += new System.EventHandler(this.MenuProperties_Click);
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuProperties});
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(135, 26);
            // 
            // FormDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 417);
            this.ContextMenuStrip = this.MainMenu;
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDiagram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MainMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    #endregion

    #region Drawing content. // -----------------------------------------------

    /// <summary>
    /// OldWidth and OldHeight are the bitmap size, which only grows. NowWidth and NowHeight are the
    /// client size less one, which is the area drawn and copied.
    /// </summary>
    private
    int
      OldWidth,
      OldHeight;
    private
    int
      NowWidth,
      NowHeight;

    private
    Bitmap
    WorkBuffer;

    private
    Graphics
    WorkOutput;

    /// <summary>
    /// FloatLine is the screen row of the newest price, and FloatPrice is that price scaled by
    /// DiagramTickHeight. A FloatPrice of 0 makes the next frame take the newest price as
    /// FloatPrice without moving the line.
    /// </summary>
    private
    double
      FloatLine,
      FloatPrice;

    /// <summary>
    /// The bitmap is recreated only when the window grows past it in either direction: a 534 by 417
    /// bitmap and a new client of 600 by 400 give 600 by 417. Shrinking reuses the bitmap. After
    /// drawing, the line returns to mid height and FloatPrice to 0, so the next frame recentres on
    /// the newest price. Any exception inside is discarded, and base.OnResize still runs.
    /// </summary>
    protected
    override
    void
    OnResize(EventArgs e)
    {
      try
      {
        if (ClientSize.Width  > OldWidth ||
            ClientSize.Height > OldHeight)
        {
          if (ClientSize.Width  > OldWidth)
            OldWidth  =ClientSize.Width;
          if (ClientSize.Height > OldHeight)
            OldHeight =ClientSize.Height;

          if(WorkBuffer!=null)
            WorkBuffer.Dispose();
          WorkBuffer=new Bitmap(OldWidth,
                                OldHeight);

          if(WorkOutput!=null)
            WorkOutput.Dispose();
          WorkOutput=Graphics.FromImage(WorkBuffer);
        }

        NowWidth =ClientSize.Width -1;
        NowHeight=ClientSize.Height-1;
        WorkOutput.FillRectangle(Brushes.Black,
                                 0,
                                 0,
                                 OldWidth,
                                 OldHeight);
        OnDrawContent(WorkOutput,
                      NowWidth,
                      NowHeight);

        using(Graphics
              g = Graphics.FromHwnd(Handle))
        {
          g.DrawImageUnscaled(WorkBuffer,
                              0,
                              0,
                              NowWidth,
                              NowHeight);
        }
        FloatLine =NowHeight/2;
        FloatPrice=0;
      }
      catch
      {
      }
      base.OnResize(e);
    }

    /// <summary>
    /// Draws a first frame before the form is shown, using the same steps as RedrawContent.
    /// </summary>
    protected
    override
    void
    OnLoad(EventArgs e)
    {
      NowWidth =ClientSize.Width -1;
      NowHeight=ClientSize.Height-1;
      WorkOutput.FillRectangle(Brushes.Black,
                               0,
                               0,
                               OldWidth,
                               OldHeight);
      OnDrawContent(WorkOutput,
                    NowWidth,
                    NowHeight);
      using(Graphics
            g = Graphics.FromHwnd(Handle))
      {
        g.DrawImageUnscaled(WorkBuffer,
                            0,
                            0,
                            NowWidth,
                            NowHeight);
      }
      base.OnLoad(e);
    }

    /// <summary>
    /// Repeats the frame once the window is on screen.
    /// </summary>
    protected
    override
    void
    OnShown(EventArgs e)
    {
      NowWidth =ClientSize.Width-1;
      NowHeight=ClientSize.Height-1;
      WorkOutput.FillRectangle(Brushes.Black,
                               0,
                               0,
                               OldWidth,
                               OldHeight);
      OnDrawContent(WorkOutput,
                    NowWidth,
                    NowHeight);
      using(Graphics
            g = Graphics.FromHwnd(Handle))
      {
        g.DrawImageUnscaled(WorkBuffer,
                            0,
                            0,
                            NowWidth,
                            NowHeight);
      }
      base.OnShown(e);
    }

    /// <summary>
    /// Paints only from the bitmap, so the window shows the last frame drawn; no new frame is
    /// computed here.
    /// </summary>
    protected
    override
    void
    OnPaintBackground(PaintEventArgs e)
    {
      e.Graphics.DrawImageUnscaled(WorkBuffer,
                                   0,
                                   0,
                                   NowWidth,
                                   NowHeight);
    }

    /// <summary>
    /// Clears the whole bitmap, lets OnDrawContent draw into it at the current NowWidth and
    /// NowHeight, and copies it to the window. Overrides of OnDrawContent can change the picture
    /// without touching this sequence.
    /// </summary>
    public
    virtual
    void
    RedrawContent()
    {
      using(Graphics
            g = Graphics.FromHwnd(Handle))
      {
        WorkOutput.FillRectangle(Brushes.Black,
                                 0,
                                 0,
                                 OldWidth,
                                 OldHeight);
        OnDrawContent(WorkOutput,
                      NowWidth,
                      NowHeight);
        g.DrawImageUnscaled(WorkBuffer,
                            0,
                            0,
                            NowWidth,
                            NowHeight);
      }
    }

    /// <summary>
    /// Invoke runs RedrawContent on the thread that owns the window and waits for it to finish. A
    /// disposed form throws ObjectDisposedException, which is ignored, so late ticks do nothing.
    /// </summary>
    public
    void
    InvokeRedrawContent()
    {
      try
      {
        Invoke(new RedrawCallback(RedrawContent));
      }
      catch (ObjectDisposedException)
      {
      }
    }

    /// <summary>
    /// Recentres the line at mid height and sets FloatPrice to 0, so this frame takes FloatPrice
    /// from the newest price.
    /// </summary>
    public
    void
    ResetRedrawContent()
    {
      FloatLine =NowHeight/2;
      FloatPrice=0;
      RedrawContent();
    }

    /// <summary>
    /// Nothing is drawn for an empty tick list. The newest value comes from the last tick, or from
    /// the one before it when the last is not a ClasterTickValue, and is scaled by
    /// DiagramTickHeight to give f. If neither tick is a value tick, the frame stays black. The
    /// chart starts 10 pixels from the right edge.
    /// </summary>
    protected
    virtual
    void
    OnDrawContent(Graphics iGraphics,
                  int iWidth,
                  int iHeight)
    {
      if (Claster.Ticks.Count == 0)
        return ;

      double
        x = iWidth - 10,
        f;
      ClasterTick
        t1,
        t2 = Claster.Ticks.Final,
        tp = t2.Prev;

      if (t2 != null &&
          t2 is ClasterTickValue)
      {
        t1 = t2;
        f  = t1.BidInt * Claster.DiagramTickHeight;
      }
      else
      if (tp != null &&
          tp is ClasterTickValue)
      {
        t1 = tp;
        f  = t1.BidInt * Claster.DiagramTickHeight;
      }
      else
        return ;

      if (FloatPrice == 0)
        FloatPrice = f;
      else
      if (FloatPrice > f)
      {
        // The line moves by the price change and FloatPrice follows the price, so older points
        // keep their places. For example, FloatLine 200, FloatPrice 1000 and f 990 give d 10,
        // FloatLine 210 and FloatPrice 990. The line is held within 0 to NowHeight; there the
        // price still follows in full, so the newest point stays on the line and older ones scroll.
        double
        d = FloatPrice - f;

        FloatLine += d;

        if (FloatLine > NowHeight)
          FloatLine = NowHeight;

        FloatPrice -= d;
      }
      else
      if (FloatPrice < f)
      {
        // Mirror case for a rise: the line moves up by the change, held at 0, and FloatPrice
        // catches up to f.
        double
        d = f - FloatPrice;

        FloatLine -= d;

        if (FloatLine < 0)
          FloatLine = 0;

        FloatPrice += d;
      }

      // Middle line draw.

      iGraphics.DrawLine(Pens.Green,
                         0,
                         (int)FloatLine,
                         iWidth,
                         (int)FloatLine);

      // Diagram draw.

      while (tp != null &&
             x > 0)
      {
        // Walks backwards in pairs, with t2 the newer tick at x and tp the older one. A
        // ClasterTickSpace shows as a one-pixel gray column. When t2 is the gap, both ticks move
        // back; when tp is the gap, only tp moves back, so the next segment joins the values on
        // either side of the gap.
        if (t2 is ClasterTickSpace)
        {
          iGraphics.DrawLine(Pens.Gray,
                             (int)x,
                             0,
                             (int)x,
                             iHeight);
          t2 = tp;
          tp = tp.Prev;
          x --;
        }
        else
        if (tp is ClasterTickSpace)
        {
          iGraphics.DrawLine(Pens.Gray,
                             (int)x,
                             0,
                             (int)x,
                             iHeight);
          tp = tp.Prev;
          x --;
        }
        else
        {
          // A value maps to FloatLine minus its scaled distance from FloatPrice, so higher prices
          // sit higher: FloatLine 200, FloatPrice 1000 and a scaled bid of 1010 give row 190. The
          // segment is lime when the newer point is higher and red otherwise, including no change;
          // each segment spans DiagramTickWidth pixels.
          double
          y1 = FloatLine - (t2.BidInt * Claster.DiagramTickHeight - FloatPrice),
          y2 = FloatLine - (tp.BidInt * Claster.DiagramTickHeight - FloatPrice);

          if (y1 < y2)
            iGraphics.DrawLine(Pens.Lime,
                               (int)(x - Claster.DiagramTickWidth),
                               (int)y2,
                               (int)x,
                               (int)y1);
          else
            iGraphics.DrawLine(Pens.Red,
                               (int)(x - Claster.DiagramTickWidth),
                               (int)y2,
                               (int)x,
                               (int)y1);

          t2 = tp;
          tp = tp.Prev;
          x -= Claster.DiagramTickWidth;
        }
      }
    }

    #endregion  // Drawing content.

    private void MenuProperties_Click(object sender, EventArgs e)
    {
        // Opens the properties dialog modally, owned by this form.
        new FormClasterProperties(Claster, this).ShowDialog(this);
    }
  }
}
