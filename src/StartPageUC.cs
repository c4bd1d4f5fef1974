/*
 * Builds the update wizard's start page, which shows the update description in German or English,
 * lets the user switch language and prints the description. The constructor fills the language
 * combo box with German at index 0 and English at index 1, and the selection handler depends on
 * that order. UpdateLanguage copies localized resource texts and the matching description from
 * UpdateConfiguration into the controls, and into a separate RichTextBoxPrintCtrl that printing
 * pages through. A language choice writes LocalizationHelper.WizardLanguage and raises
 * LanguageChaged, but only once Load has set m_ProceedEventHandler.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace UpdatePackage
{
  /// <summary>
  /// Provides a start page
  /// </summary>
  public class StartPageUC : BasePageUC
  {
    #region variables

    private System.Windows.Forms.Label m_lblUpdateTime;
    private System.Windows.Forms.Label m_lblUpdateWarning;
    private System.Windows.Forms.Label m_lblWelcome;
    private System.Windows.Forms.Button m_btnPrint;
    private System.Windows.Forms.Label m_lblAboutUpdate;
    private System.Windows.Forms.PrintDialog m_PrintDialog;
    private System.Drawing.Printing.PrintDocument m_PrintDocument;
    private System.Windows.Forms.ComboBox m_cboLanguage;
    private System.Windows.Forms.Label m_lblLanguage;
    private System.Windows.Forms.TextBox m_txtUpdateInfo;
    /// <summary>
    /// see LanguageChagedDelegate
    /// </summary>
    public LanguageChagedDelegate LanguageChaged;
    /// <summary>
    /// Holds a copy of the description for printing. It is created only in the constructor's
    /// non-design branch, and UpdateLanguage and the print handlers use it without a null check.
    /// </summary>
    private RichTextBoxPrintCtrl m_rtbPrint;
    /// <summary>
    /// Index of the next character to print. BeginPrint resets it to 0 and each PrintPage call
    /// moves it forward.
    /// </summary>
    private int m_LastPrintedChar;
    /// <summary>
    /// see member definition
    /// </summary>
    private bool m_ProceedEventHandler;
    #endregion


    #region constructors

    /// <summary>
    /// construct
    /// </summary>
    public StartPageUC()
      : base()
    {
      InitializeComponent();
      
      if (!this.DesignMode)
      {
        m_rtbPrint = new RichTextBoxPrintCtrl();
        // Clearing first leaves exactly two items, so index 0 is German and index 1 is English,
        // which is what m_cboLanguage_SelectedIndexChanged expects.
        m_cboLanguage.Items.Clear();
        m_cboLanguage.Items.Add(Properties.StartPageResources.strGerman);
        m_cboLanguage.Items.Add(Properties.StartPageResources.strEnglish);
      }
    } // constructor

    #endregion


    #region BasePageUC overrides

    /// <summary>
    /// called when control is hidden
    /// </summary>
    /// <returns>true to allow, otherwise false</returns>
    public override bool OnHide()
    {
      return true;
    } // OnHide

    /// <summary>
    /// called when control is shown
    /// </summary>
    /// <returns>true to allow, otherwise false</returns>
    public override bool OnShown()
    {
      // Offers only Next and Cancel, then moves focus into the page. Returning true lets the page
      // be shown.
      SetWizardButtons(WizardButtonsInfo.NextCancel);
      ParentForm.SelectNextControl(this, true, true, true, true);
      return true;
    } // OnShown

    #endregion


    #region public functions

    /// <summary>
    /// adapts content on current selected language
    /// </summary>
    public void UpdateLanguage()
    {
      // Every language other than German gets the English texts. Setting m_cboLanguage.Text to an
      // item string selects that item.
      switch (LocalizationHelper.WizardLanguage)
      {
        case WizardLanguageInfo.German:
          m_lblWelcome.Text = Properties.StartPageResources.strWelcome_de;
          m_lblLanguage.Text = Properties.StartPageResources.strLblLanguage_de;
          m_cboLanguage.Text = Properties.StartPageResources.strGerman;
          m_lblUpdateWarning.Text = Properties.StartPageResources.strUpdateWarning_de;
          m_lblUpdateTime.Text = Properties.StartPageResources.strUpdateTime_de;
          m_lblAboutUpdate.Text = Properties.StartPageResources.strAboutUpdate_de;
          m_txtUpdateInfo.Text = UpdateConfiguration.UpdateDescription_de;

          m_btnPrint.Text = Properties.StartPageResources.strBtnPrint_de;
          
          break;

        default:
          m_lblWelcome.Text = Properties.StartPageResources.strWelcome_en;
          m_lblLanguage.Text = Properties.StartPageResources.strLblLanguage_en;
          m_cboLanguage.Text = Properties.StartPageResources.strEnglish;
          m_lblUpdateWarning.Text = Properties.StartPageResources.strUpdateWarning_en;
          m_lblUpdateTime.Text = Properties.StartPageResources.strUpdateTime_en;
          m_lblAboutUpdate.Text = Properties.StartPageResources.strAboutUpdate_en;
          m_txtUpdateInfo.Text = UpdateConfiguration.UpdateDescription_en;
          m_btnPrint.Text = Properties.StartPageResources.strBtnPrint_en;
          break;
      } // switch (LocalizationHelper.WizardLanguage)

      //copy it also in rich text box
      m_rtbPrint.Text = m_txtUpdateInfo.Text;
    } // UpdateLanguage

    /// <summary>
    /// to check if printers installed
    /// </summary>
    /// <returns>true when at least one is available, otherwise false</returns>
    private bool IsPrinterAvailable()
    {
      // Names are collected one by one so that an exception during enumeration keeps the ones
      // already read.
      Collection<string> csInstalledPrinters = new Collection<string>();

      try
      {
        if (null != PrinterSettings.InstalledPrinters)
        {
          foreach (string strPrinter in PrinterSettings.InstalledPrinters)
          {
            csInstalledPrinters.Add(strPrinter);
          } // foreach
        } // if (null != PrinterSettings.InstalledPrinters)
      } // try
      catch
      {
        //e.g. server 2012
        //Drawing.Printing.InstalledPrinters throws an exception
      } // catch

      // True if at least one name was read before any failure. An exception on the first access
      // gives false.
      return (0 < csInstalledPrinters.Count);
    } // IsPrinterAvailable

    #endregion


    #region controls events

    /// <summary>
    /// loading form/control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StartPageUC_Load(object sender, System.EventArgs e)
    {
      // The Print button is usable only when a printer was found.
      m_btnPrint.Enabled = this.IsPrinterAvailable();
      // Until this flag is set, selection changes in the combo box neither switch the language nor
      // raise LanguageChaged.
      m_ProceedEventHandler = true;
    } // StartPageUC_Load

    /// <summary>
    /// to print the update information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_btnPrint_Click(object sender, System.EventArgs e)
    {
      // The dialog is bound to m_PrintDocument in InitializeComponent, so the printer picked here
      // is the one Print uses. Print raises BeginPrint once and then PrintPage for each page.
      if (DialogResult.OK == m_PrintDialog.ShowDialog())
      {
        try
        {
          m_PrintDocument.Print();
        } // try
        catch (System.Exception exP)
        {
          //give out message
          string strCaption = Program.MsgBoxCaption;
          // The caption gets the selected printer name appended to Program.MsgBoxCaption, in the
          // form "caption - printer".
          if (null != m_PrintDocument.PrinterSettings)
          {
            strCaption += " - " + m_PrintDocument.PrinterSettings.PrinterName;
          } // if (null != m_PrintDocument.PrinterSettings)

          MessageBox.Show(exP.Message, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } // catch
      } // if (DialogResult.OK == m_PrintDialog.ShowDialog())
    } // m_btnPrint_Click

    /// <summary>
    /// to switch language
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_cboLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (true == m_ProceedEventHandler)
      {
        // Index 0 is German because of the constructor's item order. Any other index, including -1
        // for no selection, is treated as English.
        switch (m_cboLanguage.SelectedIndex)
        {
          case 0: // German
            LocalizationHelper.WizardLanguage = WizardLanguageInfo.German;
            break;

          default: // English
            LocalizationHelper.WizardLanguage = WizardLanguageInfo.English;
            break;
        } // switch (m_cboLanguage.SelectedIndex)

        // Subscribers are called after the global language has been set, so they can read the new
        // LocalizationHelper.WizardLanguage.
        if (null != LanguageChaged)
        {
          LanguageChaged();
        } // if (null != LanguageChaged)
      } // if (true == m_ProceedEventHandler)
    } // m_cboLanguage_SelectedIndexChanged

    /// <summary>
    /// begins to print the information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_PrintDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // Without this reset, a second print job would start where the previous one stopped.
      m_LastPrintedChar = 0;
    } // m_PrintDocument_BeginPrint

    /// <summary>
    /// to print the update information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
      // The return value becomes the start of the next page. For example, with 5000 characters and
      // a first page returning 2100, 2100 < 5000 sets HasMorePages, and the next page starts at
      // 2100.
      m_LastPrintedChar = m_rtbPrint.Print(m_LastPrintedChar, m_rtbPrint.TextLength, e);
      if (m_LastPrintedChar < m_rtbPrint.TextLength)
      {
        e.HasMorePages = true;
      } // if (m_LastPrintedChar < m_rtbPrint.TextLength)
      else
      {
        e.HasMorePages = false;
      } // if (m_LastPrintedChar < m_rtbPrint.TextLength)
    } // m_PrintDocument_PrintPage

    #endregion


    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      //important: don't dispose wizard or pages otherwise you will receive
      //           exeptions for disposed objects
      if (disposing && (null != components))
      {
        components.Dispose();
      } // if (disposing && (null != components))
      // Runs whether or not disposing is true, so the base class always releases its own
      // resources.
      base.Dispose(disposing);
    } // Dispose

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatePackage.StartPageUC));
      this.m_lblUpdateTime = new System.Windows.Forms.Label();
      this.m_lblUpdateWarning = new System.Windows.Forms.Label();
      this.m_lblWelcome = new System.Windows.Forms.Label();
      this.m_btnPrint = new System.Windows.Forms.Button();
      this.m_lblAboutUpdate = new System.Windows.Forms.Label();
      this.m_PrintDialog = new System.Windows.Forms.PrintDialog();
      this.m_PrintDocument = new System.Drawing.Printing.PrintDocument();
      this.m_cboLanguage = new System.Windows.Forms.ComboBox();
      this.m_lblLanguage = new System.Windows.Forms.Label();
      this.m_txtUpdateInfo = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // m_lblUpdateTime
      // 
      this.m_lblUpdateTime.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
      this.m_lblUpdateTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_lblUpdateTime.Location = new System.Drawing.Point(27, 190);
      this.m_lblUpdateTime.Name = "m_lblUpdateTime";
      this.m_lblUpdateTime.Size = new System.Drawing.Size(480, 42);
      this.m_lblUpdateTime.TabIndex = 4;
      this.m_lblUpdateTime.Text = resources.GetString("m_lblUpdateTime.Text");
      // 
      // m_lblUpdateWarning
      // 
      this.m_lblUpdateWarning.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
      this.m_lblUpdateWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_lblUpdateWarning.ForeColor = System.Drawing.Color.Blue;
      this.m_lblUpdateWarning.Location = new System.Drawing.Point(27, 154);
      this.m_lblUpdateWarning.Name = "m_lblUpdateWarning";
      this.m_lblUpdateWarning.Size = new System.Drawing.Size(480, 28);
      this.m_lblUpdateWarning.TabIndex = 3;
      this.m_lblUpdateWarning.Text = "This package contains an update for a previous installation of LanteRa 6.0.\r\nI" +
          "t is not a full LanteRa 6.0 setup.";
      // 
      // m_lblWelcome
      // 
      this.m_lblWelcome.AutoSize = true;
      this.m_lblWelcome.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_lblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_lblWelcome.Location = new System.Drawing.Point(25, 127);
      this.m_lblWelcome.Name = "m_lblWelcome";
      this.m_lblWelcome.Size = new System.Drawing.Size(341, 16);
      this.m_lblWelcome.TabIndex = 2;
      this.m_lblWelcome.Text = "Welcome to the LanteRa 6.0 software update wizard.";
      // 
      // m_btnPrint
      // 
      this.m_btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.m_btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_btnPrint.Location = new System.Drawing.Point(430, 359);
      this.m_btnPrint.Name = "m_btnPrint";
      this.m_btnPrint.Size = new System.Drawing.Size(85, 23);
      this.m_btnPrint.TabIndex = 7;
      this.m_btnPrint.Text = "&Print...";
      this.m_btnPrint.UseVisualStyleBackColor = true;
      this.m_btnPrint.Click += new System.EventHandler(this.m_btnPrint_Click);
      // 
      // m_lblAboutUpdate
      // 
      this.m_lblAboutUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.m_lblAboutUpdate.AutoSize = true;
      this.m_lblAboutUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_lblAboutUpdate.Location = new System.Drawing.Point(27, 240);
      this.m_lblAboutUpdate.Name = "m_lblAboutUpdate";
      this.m_lblAboutUpdate.Size = new System.Drawing.Size(156, 13);
      this.m_lblAboutUpdate.TabIndex = 5;
      this.m_lblAboutUpdate.Text = "About this LanteRa update:";
      // 
      // m_PrintDialog
      // 
      this.m_PrintDialog.Document = this.m_PrintDocument;
      this.m_PrintDialog.UseEXDialog = true;
      // 
      // m_PrintDocument
      // 
      this.m_PrintDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.m_PrintDocument_BeginPrint);
      this.m_PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.m_PrintDocument_PrintPage);
      // 
      // m_cboLanguage
      // 
      this.m_cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cboLanguage.FormattingEnabled = true;
      this.m_cboLanguage.Location = new System.Drawing.Point(458, 99);
      this.m_cboLanguage.Name = "m_cboLanguage";
      this.m_cboLanguage.Size = new System.Drawing.Size(74, 21);
      this.m_cboLanguage.TabIndex = 1;
      this.m_cboLanguage.SelectedIndexChanged += new System.EventHandler(this.m_cboLanguage_SelectedIndexChanged);
      // 
      // m_lblLanguage
      // 
      this.m_lblLanguage.AutoSize = true;
      this.m_lblLanguage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblLanguage.Location = new System.Drawing.Point(398, 102);
      this.m_lblLanguage.Name = "m_lblLanguage";
      this.m_lblLanguage.Size = new System.Drawing.Size(58, 13);
      this.m_lblLanguage.TabIndex = 0;
      this.m_lblLanguage.Text = "&Language:";
      // 
      // m_txtUpdateInfo
      // 
      this.m_txtUpdateInfo.BackColor = System.Drawing.SystemColors.Window;
      this.m_txtUpdateInfo.Location = new System.Drawing.Point(27, 256);
      this.m_txtUpdateInfo.Multiline = true;
      this.m_txtUpdateInfo.Name = "m_txtUpdateInfo";
      this.m_txtUpdateInfo.ReadOnly = true;
      this.m_txtUpdateInfo.Size = new System.Drawing.Size(487, 97);
      this.m_txtUpdateInfo.TabIndex = 6;
      // 
      // StartPageUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_txtUpdateInfo);
      this.Controls.Add(this.m_cboLanguage);
      this.Controls.Add(this.m_lblLanguage);
      this.Controls.Add(this.m_lblAboutUpdate);
      this.Controls.Add(this.m_btnPrint);
      this.Controls.Add(this.m_lblWelcome);
      this.Controls.Add(this.m_lblUpdateWarning);
      this.Controls.Add(this.m_lblUpdateTime);
      this.Name = "StartPageUC";
      this.Load += new System.EventHandler(this.StartPageUC_Load);
      this.Controls.SetChildIndex(this.m_lblUpdateTime, 0);
      this.Controls.SetChildIndex(this.m_lblUpdateWarning, 0);
      this.Controls.SetChildIndex(this.m_lblWelcome, 0);
      this.Controls.SetChildIndex(this.m_btnPrint, 0);
      this.Controls.SetChildIndex(this.m_lblAboutUpdate, 0);
      this.Controls.SetChildIndex(this.m_lblLanguage, 0);
      this.Controls.SetChildIndex(this.m_cboLanguage, 0);
      this.Controls.SetChildIndex(this.m_txtUpdateInfo, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  } // StartPageUC
} // UpdatePackage
