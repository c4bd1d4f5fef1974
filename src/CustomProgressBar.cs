using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace UpdatePackage
{
  /// <summary>
  /// Summary description for ProgressBar.
  /// </summary>
  [DefaultEvent("ValueChanged")]
  public class CustomProgressBar : System.Windows.Forms.UserControl
  {
    #region variables

    private System.ComponentModel.IContainer components = null;
    //Event Handler Delegates
    /// <summary>
    /// Event after change in Maximum
    /// </summary>
    public System.EventHandler MaximumChanged;
    /// <summary>
    /// Event after change in Minimum
    /// </summary>
    public System.EventHandler MinimumChanged;
    /// <summary>
    /// Event after change in Value
    /// </summary>
    public System.EventHandler ValueChanged;

    /// <summary>
    /// see member definiteon
    /// </summary>
    private System.Drawing.Brush m_Brush;

    /// <summary>
    /// see member definiteon
    /// </summary>
    private Rectangle m_rectProgressBar;
    /// <summary>
    /// see member definiteon
    /// </summary>
    private float m_Width;
    /// <summary>
    /// see member definiteon
    /// </summary>
    private int m_Value;
    /// <summary>
    /// see member definiteon
    /// </summary>
    private int m_Maximum;
    /// <summary>
    /// see member definiteon
    /// </summary>
    private int m_Minimum;
    /// <summary>
    /// see member definiteon
    /// </summary>
    private Color m_clrValue;
    #endregion


    #region public construtors

    /// <summary>
    /// Construct
    /// </summary>
    public CustomProgressBar()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      //Set variables to default values
      m_clrValue = Color.LimeGreen;
      m_Brush = new SolidBrush(m_clrValue);
      m_Maximum = 100;
      m_Minimum = 0;
      m_Value = 0;
    } // constructor

    #endregion


    #region public properties

    /// <summary>
    /// Value of ProgressBar
    /// </summary>
    [DefaultValue(0)]
    [Category("LanteRa")]
    public int Value
    {
      get
      {
        return m_Value;
      } // get
      set
      {
        // Values outside Minimum..Maximum are ignored: the value stays, no event is raised and
        // nothing is redrawn.
        if (value > m_Maximum || value < m_Minimum)
        {
          return;
        } // if (value > m_Maximum || value < m_Minimum)

        m_Value = value;

        if (null != ValueChanged)
        {
          // Listeners are notified before the repaint is requested.
          ValueChanged(this, new EventArgs());
        } // if (null != ValueChanged)

        this.Invalidate();
      } // set
    } // Value

    /// <summary>
    /// Maximum of ProgressBar
    /// </summary>
    [DefaultValue(100)]
    [Category("LanteRa")]
    public int Maximum
    {
      get
      {
        return m_Maximum;
      } // get
      set
      {
        if (value < m_Value)
        {
          m_Value = value;
        } // if (value < m_Value)

        m_Maximum = value;

        if (null != MaximumChanged)
        {
          MaximumChanged(this, new EventArgs());
        } // if (null != MaximumChanged)

        this.Invalidate();
      } // set
    } // Maximum

    /// <summary>
    /// Minimum of ProgressBar
    /// </summary>
    [DefaultValue(0)]
    [Category("LanteRa")]
    public int Minimum
    {
      get
      {
        return m_Minimum;
      } // get
      set
      {
        if (value > m_Value)
        {
          m_Value = value;
        } // if (value > m_Value)

        m_Minimum = value;

        if (null != MinimumChanged)
        {
          MinimumChanged(this, new EventArgs());
        } // if (null != MinimumChanged)

        this.Invalidate();
      } // set
    } // Minimum

    /// <summary>
    /// Color of the Value-Rectangle in ProgressBar
    /// </summary>    
    [DefaultValue(typeof(Color), "LimeGreen")]
    [Category("LanteRa")]
    public System.Drawing.Color clrValue
    {
      get
      {
        return m_clrValue;
      } // get
      set
      {
        m_clrValue = value;
        // The old brush is disposed before it is replaced, so only one brush is held at a time.
        if (null != m_Brush)
        {
          m_Brush.Dispose();
        } // if (null != m_Brush)
        m_Brush = new SolidBrush(m_clrValue);
        this.Invalidate();
      } // set
    } // clrValue

    #endregion


    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

      m_rectProgressBar = this.ClientRectangle;

      // The fill is proportional to Value over Maximum, and Minimum is not taken into account. For
      // example, Width 264, Maximum 100 and Value 50 give 132; the cast truncates any fraction.
      m_Width = (int)(((double)this.Width / Maximum) * Value);

      // Fills narrower than 5 pixels are not drawn at all, since subtracting 5 below would leave
      // no width.
      if (5f > m_Width)
      {
        return;
      }

      // The fill is inset by one pixel at the left and top. Its width shrinks by 5 and its height
      // by 3, so it stays inside the control's edges.
      e.Graphics.FillRectangle(m_Brush, m_rectProgressBar.X + 1,
                               m_rectProgressBar.Y + 1,
                               m_Width - 5, m_rectProgressBar.Height - 3);
    }

    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        //dispose internal brush
        m_Brush.Dispose();
        // Cleared so that the disposed brush is not reached through this field again.
        m_Brush = null;
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Name = "ProgressBar";
      this.Size = new System.Drawing.Size(264, 32);
    }
    #endregion
  }
}
