/*
 * Hosts the two wizard pages above a row of four buttons and runs the update itself. The
 * constructor builds both pages and hooks the start page's language callback, so a language change
 * relabels both pages; Load then shows the start page. Next and Back switch pages through
 * ChangePage, which asks the page being left first. Start Update calls RunUpdate, which reads the
 * lists in UpdateConfiguration, so Program.LoadUpdateConfiguration must have run before the form
 * is built. RunUpdate backs up files, then copies the new ones, and counts one progress step per
 * file plus one for finalizing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using UpdatePackage.Properties;

namespace UpdatePackage
{
  /// <summary>
  /// main window of the wizard: hosts the pages above a row of buttons
  /// </summary>
  public class UpdateWizardForm : Form
  {
    #region variables

    private System.Windows.Forms.Button m_btnBack;
    private System.Windows.Forms.Button m_btnNext;
    private System.Windows.Forms.Button m_btnStartUpdate;
    private System.Windows.Forms.Button m_btnCancel;
    /// <summary>
    /// The pages are created in the constructor, not in InitializeComponent, and are added after
    /// the buttons.
    /// </summary>
    private StartPageUC m_StartPage;
    private UpdateProgressPageUC m_UpdateProgressPage;
    #endregion


    #region constructors

    /// <summary>
    /// construct
    /// </summary>
    public UpdateWizardForm()
    {
      InitializeComponent();

      m_StartPage = new StartPageUC();
      m_UpdateProgressPage = new UpdateProgressPageUC();
      this.Controls.Add(m_StartPage);
      this.Controls.Add(m_UpdateProgressPage);

      // Each language change on the start page calls back here so both pages relabel; the direct
      // call below gives them their first texts in the language LocalizationHelper starts with.
      m_StartPage.LanguageChaged = new LanguageChagedDelegate(UpdateLanguage);
      UpdateLanguage();
    } // constructor

    #endregion


    #region public functions

    /// <summary>
    /// enables exactly the buttons named by wizardButtons
    /// </summary>
    public void SetWizardButtons(WizardButtonsInfo wizardButtons)
    {
      // A button is on only for the value that names it: NextCancel turns Back off, Next on, Start
      // Update off and Cancel on. Cancel is on for every value.
      m_btnBack.Enabled = (WizardButtonsInfo.BackStartUpdateCancel == wizardButtons);
      m_btnNext.Enabled = (WizardButtonsInfo.NextCancel == wizardButtons);
      m_btnStartUpdate.Enabled = (WizardButtonsInfo.BackStartUpdateCancel == wizardButtons);
      m_btnCancel.Enabled = true;
    } // SetWizardButtons

    /// <summary>
    /// runs the update on the progress page: backup, copying the new files and finalizing
    /// </summary>
    /// <returns>null when the update has run, otherwise the error it stopped at</returns>
    public Exception RunUpdate()
    {
      UpdateProgressPageUC page = m_UpdateProgressPage;
      page.HideUpdatingTheSoftwareLabel();
      // These buttons stay off while the run lasts; the finally block then leaves Cancel as the
      // only enabled button, both on success and on error.
      m_btnBack.Enabled = false;
      m_btnStartUpdate.Enabled = false;
      m_btnCancel.Enabled = false;

      ArrayList alFilesToBackup = new ArrayList();
      // With CreateBackup false the backup list stays empty, so nothing is backed up, yet the
      // backup step still gets its done image.
      if (true == UpdateConfiguration.CreateBackup)
      {
        alFilesToBackup.AddRange(UpdateConfiguration.alFilesToBackupFromNcInstallDir);
        alFilesToBackup.AddRange(UpdateConfiguration.alFilesToBackupFromNcConfigDir);
      } // if (true == UpdateConfiguration.CreateBackup)

      // One step for each file and one for finalizing.
      page.m_pbarUpdateProgress.Maximum = alFilesToBackup.Count + UpdateConfiguration.alUpdateItems.Count + 1;
      // Example: two backup files and two update items give a Maximum of 5. Each CopyFile adds one
      // step and finalizing adds the last, so a full run ends with Value equal to Maximum.
      page.m_pbarUpdateProgress.Value = 0;

      try
      {
        foreach (string strFile in alFilesToBackup)
        {
          // Only the file name is kept, so every backup lands directly in BackupDirectory,
          // whatever folder it came from.
          CopyFile(strFile, Path.Combine(UpdateConfiguration.BackupDirectory, Path.GetFileName(strFile)));
        } // foreach
        page.m_picCreatingBackup.Image = UpdateWizardFormResources.Done16;

        foreach (DictionaryEntry updateItem in UpdateConfiguration.alUpdateItems)
        {
          // The source is taken relative to the update package's directory; the target is used as
          // written in the configuration.
          CopyFile(Path.Combine(UpdateConfiguration.UpdateDirectory, (string)updateItem.Key), (string)updateItem.Value);
        } // foreach
        page.m_picCopyingNewFiles.Image = UpdateWizardFormResources.Done16;

        // Finalizing only counts its step and marks it done. Refresh repaints at once because the
        // run keeps the UI thread busy.
        page.m_pbarUpdateProgress.Value++;
        page.m_picFinalizingUpdate.Image = UpdateWizardFormResources.Done16;
        page.Refresh();
        return null;
      } // try
      catch (Exception exU)
      {
        // Any failure ends the run at the file it hit. Files copied before it stay copied, and the
        // caller shows the message.
        return exU;
      } // catch
      finally
      {
        SetWizardButtons(WizardButtonsInfo.Cancel);
      } // finally
    } // RunUpdate

    #endregion


    #region private functions

    /// <summary>
    /// shows strSource as the current file, copies it over strTarget and counts the step
    /// </summary>
    private void CopyFile(string strSource, string strTarget)
    {
      // The source is shown before copying, so if the copy fails, the label names the file it
      // failed on.
      m_UpdateProgressPage.m_lblCurrentFileInProgressValue.Text = strSource;
      m_UpdateProgressPage.Refresh();

      // Creates any missing folders of the target path and leaves existing ones as they are; the
      // copy then overwrites an existing target.
      Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
      File.Copy(strSource, strTarget, true);

      m_UpdateProgressPage.m_pbarUpdateProgress.Value++;
      m_UpdateProgressPage.Refresh();
    } // CopyFile

    /// <summary>
    /// both pages take the current language
    /// </summary>
    private void UpdateLanguage()
    {
      m_StartPage.UpdateLanguage();
      m_UpdateProgressPage.UpdateLanguage();
    } // UpdateLanguage

    /// <summary>
    /// leaves the current page for the other one, if the current page allows it
    /// </summary>
    private void ChangePage(BasePageUC currentPage, BasePageUC otherPage)
    {
      // If the page returns false from OnHide, the wizard stays on that page.
      if (true == currentPage.OnHide())
      {
        currentPage.Visible = false;
        otherPage.Visible = true;
        otherPage.OnShown();
      } // if (true == currentPage.OnHide())
    } // ChangePage

    #endregion


    #region controls events

    private void UpdateWizardForm_Load(object sender, EventArgs e)
    {
      // The start page becomes visible only once the form has loaded.
      m_StartPage.Visible = true;
      m_StartPage.OnShown();
    } // UpdateWizardForm_Load

    private void m_btnNext_Click(object sender, EventArgs e)
    {
      ChangePage(m_StartPage, m_UpdateProgressPage);
    } // m_btnNext_Click

    private void m_btnBack_Click(object sender, EventArgs e)
    {
      ChangePage(m_UpdateProgressPage, m_StartPage);
    } // m_btnBack_Click

    private void m_btnStartUpdate_Click(object sender, EventArgs e)
    {
      // RunUpdate has already left only Cancel enabled, whether or not it failed.
      Exception exU = RunUpdate();
      if (null != exU)
      {
        MessageBox.Show(exU.Message, Program.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      } // if (null != exU)
    } // m_btnStartUpdate_Click

    private void m_btnCancel_Click(object sender, EventArgs e)
    {
      // Closing the shown form also disposes it.
      Close();
    } // m_btnCancel_Click

    #endregion


    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.m_btnBack = new System.Windows.Forms.Button();
      this.m_btnNext = new System.Windows.Forms.Button();
      this.m_btnStartUpdate = new System.Windows.Forms.Button();
      this.m_btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_btnBack
      // 
      this.m_btnBack.Location = new System.Drawing.Point(180, 400);
      this.m_btnBack.Name = "m_btnBack";
      this.m_btnBack.Size = new System.Drawing.Size(85, 23);
      this.m_btnBack.TabIndex = 1;
      this.m_btnBack.Text = "< &Back";
      this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
      // 
      // m_btnNext
      // 
      this.m_btnNext.Location = new System.Drawing.Point(265, 400);
      this.m_btnNext.Name = "m_btnNext";
      this.m_btnNext.Size = new System.Drawing.Size(85, 23);
      this.m_btnNext.TabIndex = 2;
      this.m_btnNext.Text = "&Next >";
      this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
      // 
      // m_btnStartUpdate
      // 
      this.m_btnStartUpdate.Location = new System.Drawing.Point(355, 400);
      this.m_btnStartUpdate.Name = "m_btnStartUpdate";
      this.m_btnStartUpdate.Size = new System.Drawing.Size(85, 23);
      this.m_btnStartUpdate.TabIndex = 3;
      this.m_btnStartUpdate.Text = "&Start Update";
      this.m_btnStartUpdate.Click += new System.EventHandler(this.m_btnStartUpdate_Click);
      // 
      // m_btnCancel
      // 
      this.m_btnCancel.Location = new System.Drawing.Point(447, 400);
      this.m_btnCancel.Name = "m_btnCancel";
      this.m_btnCancel.Size = new System.Drawing.Size(85, 23);
      this.m_btnCancel.TabIndex = 4;
      this.m_btnCancel.Text = "Cancel";
      this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
      // 
      // UpdateWizardForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(540, 432);
      this.Controls.Add(this.m_btnBack);
      this.Controls.Add(this.m_btnNext);
      this.Controls.Add(this.m_btnStartUpdate);
      this.Controls.Add(this.m_btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "UpdateWizardForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = Program.MsgBoxCaption;
      this.Load += new System.EventHandler(this.UpdateWizardForm_Load);
      this.ResumeLayout(false);
    }

    #endregion
  } // UpdateWizardForm
} // UpdatePackage
