/*
 * Wizard page that reports update progress. It shows three step rows (backup, copy, finalize),
 * each with a 16×16 status icon, plus the current file name and a progress bar with a percentage
 * label. The step and progress controls are public fields, so other code can drive them directly.
 * OnShown resets the page for a new run and picks German or English step texts. UpdateLanguage
 * relabels every caption. The bar's ValueChanged event keeps the percentage text in step with the
 * bar's value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UpdatePackage.Properties;

namespace UpdatePackage
{
    public class UpdateProgressPageUC : BasePageUC
    {
        private System.Windows.Forms.Label m_lblUpdatingTheSoftware;
        private System.Windows.Forms.Label m_lblCurrentFileInProgressLabel;
        /// <summary>
        /// These are public so other code can set icons, texts and bar values during an update. The
        /// two labels above them stay private.
        /// </summary>
        public System.Windows.Forms.PictureBox m_picCreatingBackup;
        public System.Windows.Forms.PictureBox m_picCopyingNewFiles;
        public System.Windows.Forms.PictureBox m_picFinalizingUpdate;
        public System.Windows.Forms.Label m_lblCurrentFileInProgressValue;
        public System.Windows.Forms.Label m_lblUpdateProgressPercentage;
        public CustomProgressBar m_pbarUpdateProgress;
        public System.Windows.Forms.Label m_lblCopyingNewFiles;
        public System.Windows.Forms.Label m_lblFinalizingUpdate;
        public System.Windows.Forms.Label m_lblCreatingBackup;
        public System.Windows.Forms.Label m_lblUpdateProgress;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_lblUpdatingTheSoftware = new System.Windows.Forms.Label();
            this.m_lblCurrentFileInProgressLabel = new System.Windows.Forms.Label();
            this.m_lblCurrentFileInProgressValue = new System.Windows.Forms.Label();
            this.m_picCreatingBackup = new System.Windows.Forms.PictureBox();
            this.m_lblCreatingBackup = new System.Windows.Forms.Label();
            this.m_picCopyingNewFiles = new System.Windows.Forms.PictureBox();
            this.m_lblCopyingNewFiles = new System.Windows.Forms.Label();
            this.m_picFinalizingUpdate = new System.Windows.Forms.PictureBox();
            this.m_lblFinalizingUpdate = new System.Windows.Forms.Label();
            this.m_lblUpdateProgress = new System.Windows.Forms.Label();
            this.m_lblUpdateProgressPercentage = new System.Windows.Forms.Label();
            this.m_pbarUpdateProgress = new UpdatePackage.CustomProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.m_picCreatingBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picCopyingNewFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picFinalizingUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblUpdatingTheSoftware
            // 
            this.m_lblUpdatingTheSoftware.AutoSize = true;
            this.m_lblUpdatingTheSoftware.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblUpdatingTheSoftware.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUpdatingTheSoftware.Location = new System.Drawing.Point(25, 127);
            this.m_lblUpdatingTheSoftware.Name = "m_lblUpdatingTheSoftware";
            this.m_lblUpdatingTheSoftware.Size = new System.Drawing.Size(345, 16);
            this.m_lblUpdatingTheSoftware.TabIndex = 0;
            this.m_lblUpdatingTheSoftware.Text = "Please click \"Start Update\" to start updating the Software.";
            // 
            // m_lblCurrentFileInProgressLabel
            // 
            this.m_lblCurrentFileInProgressLabel.AutoSize = true;
            this.m_lblCurrentFileInProgressLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblCurrentFileInProgressLabel.Location = new System.Drawing.Point(42, 239);
            this.m_lblCurrentFileInProgressLabel.Name = "m_lblCurrentFileInProgressLabel";
            this.m_lblCurrentFileInProgressLabel.Size = new System.Drawing.Size(114, 13);
            this.m_lblCurrentFileInProgressLabel.TabIndex = 4;
            this.m_lblCurrentFileInProgressLabel.Text = "Current file in progress:";
            // 
            // m_lblCurrentFileInProgressValue
            // 
            this.m_lblCurrentFileInProgressValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_lblCurrentFileInProgressValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblCurrentFileInProgressValue.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_lblCurrentFileInProgressValue.Location = new System.Drawing.Point(42, 256);
            this.m_lblCurrentFileInProgressValue.Name = "m_lblCurrentFileInProgressValue";
            this.m_lblCurrentFileInProgressValue.Size = new System.Drawing.Size(453, 40);
            this.m_lblCurrentFileInProgressValue.TabIndex = 5;
            this.m_lblCurrentFileInProgressValue.UseMnemonic = false;
            // 
            // m_picCreatingBackup
            // 
            this.m_picCreatingBackup.Location = new System.Drawing.Point(45, 160);
            this.m_picCreatingBackup.Name = "m_picCreatingBackup";
            this.m_picCreatingBackup.Size = new System.Drawing.Size(16, 16);
            this.m_picCreatingBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picCreatingBackup.TabIndex = 5;
            this.m_picCreatingBackup.TabStop = false;
            // 
            // m_lblCreatingBackup
            // 
            this.m_lblCreatingBackup.AutoSize = true;
            this.m_lblCreatingBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblCreatingBackup.Location = new System.Drawing.Point(67, 162);
            this.m_lblCreatingBackup.Name = "m_lblCreatingBackup";
            this.m_lblCreatingBackup.Size = new System.Drawing.Size(77, 13);
            this.m_lblCreatingBackup.TabIndex = 1;
            this.m_lblCreatingBackup.Text = "Create backup";
            // 
            // m_picCopyingNewFiles
            // 
            this.m_picCopyingNewFiles.Location = new System.Drawing.Point(45, 182);
            this.m_picCopyingNewFiles.Name = "m_picCopyingNewFiles";
            this.m_picCopyingNewFiles.Size = new System.Drawing.Size(16, 16);
            this.m_picCopyingNewFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picCopyingNewFiles.TabIndex = 7;
            this.m_picCopyingNewFiles.TabStop = false;
            // 
            // m_lblCopyingNewFiles
            // 
            this.m_lblCopyingNewFiles.AutoSize = true;
            this.m_lblCopyingNewFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblCopyingNewFiles.Location = new System.Drawing.Point(67, 184);
            this.m_lblCopyingNewFiles.Name = "m_lblCopyingNewFiles";
            this.m_lblCopyingNewFiles.Size = new System.Drawing.Size(75, 13);
            this.m_lblCopyingNewFiles.TabIndex = 2;
            this.m_lblCopyingNewFiles.Text = "Copy new files";
            // 
            // m_picFinalizingUpdate
            // 
            this.m_picFinalizingUpdate.Location = new System.Drawing.Point(45, 204);
            this.m_picFinalizingUpdate.Name = "m_picFinalizingUpdate";
            this.m_picFinalizingUpdate.Size = new System.Drawing.Size(16, 16);
            this.m_picFinalizingUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picFinalizingUpdate.TabIndex = 9;
            this.m_picFinalizingUpdate.TabStop = false;
            // 
            // m_lblFinalizingUpdate
            // 
            this.m_lblFinalizingUpdate.AutoSize = true;
            this.m_lblFinalizingUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblFinalizingUpdate.Location = new System.Drawing.Point(67, 206);
            this.m_lblFinalizingUpdate.Name = "m_lblFinalizingUpdate";
            this.m_lblFinalizingUpdate.Size = new System.Drawing.Size(78, 13);
            this.m_lblFinalizingUpdate.TabIndex = 3;
            this.m_lblFinalizingUpdate.Text = "Finalize update";
            // 
            // m_lblUpdateProgress
            // 
            this.m_lblUpdateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblUpdateProgress.AutoSize = true;
            this.m_lblUpdateProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblUpdateProgress.Location = new System.Drawing.Point(42, 307);
            this.m_lblUpdateProgress.Name = "m_lblUpdateProgress";
            this.m_lblUpdateProgress.Size = new System.Drawing.Size(88, 13);
            this.m_lblUpdateProgress.TabIndex = 6;
            this.m_lblUpdateProgress.Text = "Update progress:";
            // 
            // m_lblUpdateProgressPercentage
            // 
            this.m_lblUpdateProgressPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblUpdateProgressPercentage.AutoSize = true;
            this.m_lblUpdateProgressPercentage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblUpdateProgressPercentage.Location = new System.Drawing.Point(299, 328);
            this.m_lblUpdateProgressPercentage.Name = "m_lblUpdateProgressPercentage";
            this.m_lblUpdateProgressPercentage.Size = new System.Drawing.Size(24, 13);
            this.m_lblUpdateProgressPercentage.TabIndex = 8;
            this.m_lblUpdateProgressPercentage.Text = "0 %";
            // 
            // m_pbarUpdateProgress
            // 
            this.m_pbarUpdateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pbarUpdateProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pbarUpdateProgress.Location = new System.Drawing.Point(43, 324);
            this.m_pbarUpdateProgress.Margin = new System.Windows.Forms.Padding(0);
            this.m_pbarUpdateProgress.Name = "m_pbarUpdateProgress";
            this.m_pbarUpdateProgress.Size = new System.Drawing.Size(250, 20);
            this.m_pbarUpdateProgress.TabIndex = 7;
            this.m_pbarUpdateProgress.TabStop = false;
            // 
            // UpdateProgressPageUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pbarUpdateProgress);
            this.Controls.Add(this.m_lblUpdateProgressPercentage);
            this.Controls.Add(this.m_lblUpdateProgress);
            this.Controls.Add(this.m_lblFinalizingUpdate);
            this.Controls.Add(this.m_picFinalizingUpdate);
            this.Controls.Add(this.m_lblCopyingNewFiles);
            this.Controls.Add(this.m_picCopyingNewFiles);
            this.Controls.Add(this.m_lblCreatingBackup);
            this.Controls.Add(this.m_picCreatingBackup);
            this.Controls.Add(this.m_lblCurrentFileInProgressValue);
            this.Controls.Add(this.m_lblCurrentFileInProgressLabel);
            this.Controls.Add(this.m_lblUpdatingTheSoftware);
            this.Name = "UpdateProgressPageUC";
            this.Controls.SetChildIndex(this.m_lblUpdatingTheSoftware, 0);
            this.Controls.SetChildIndex(this.m_lblCurrentFileInProgressLabel, 0);
            this.Controls.SetChildIndex(this.m_lblCurrentFileInProgressValue, 0);
            this.Controls.SetChildIndex(this.m_picCreatingBackup, 0);
            this.Controls.SetChildIndex(this.m_lblCreatingBackup, 0);
            this.Controls.SetChildIndex(this.m_picCopyingNewFiles, 0);
            this.Controls.SetChildIndex(this.m_lblCopyingNewFiles, 0);
            this.Controls.SetChildIndex(this.m_picFinalizingUpdate, 0);
            this.Controls.SetChildIndex(this.m_lblFinalizingUpdate, 0);
            this.Controls.SetChildIndex(this.m_lblUpdateProgress, 0);
            this.Controls.SetChildIndex(this.m_lblUpdateProgressPercentage, 0);
            this.Controls.SetChildIndex(this.m_pbarUpdateProgress, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_picCreatingBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picCopyingNewFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picFinalizingUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void m_pbarUpdateProgress_ValueChanged(object sender, EventArgs e)
        {
            // The 1.0 factor forces floating-point division; with integer division the result
            // would stay 0 until Value reached Maximum. Example: Value 37 and Maximum 120 give
            // 0.3083, times 100 is 30.83, and truncation gives "30%".
            double dPerc = 1.0 * m_pbarUpdateProgress.Value / m_pbarUpdateProgress.Maximum;
            dPerc *= 100;
            m_lblUpdateProgressPercentage.Text = ((int)dPerc).ToString() + "%";
        }

        private System.ComponentModel.IContainer components = null;

        public UpdateProgressPageUC()
        {
            InitializeComponent();
            // The handler is attached only outside the designer, so the percentage label is not
            // recomputed at design time.
            if (!this.DesignMode)
            {
                m_pbarUpdateProgress.ValueChanged += new System.EventHandler(m_pbarUpdateProgress_ValueChanged);
            }
        }

        /// <summary>
        /// This hides the opening prompt label; the call is left to other code.
        /// </summary>
        public void HideUpdatingTheSoftwareLabel()
        {
            m_lblUpdatingTheSoftware.Visible = false;
        }

        public override bool OnHide()
        {
            return true;
        }

        /// <summary>
        /// Each run starts with all three step icons set to the same image, and the file and
        /// progress readouts reset.
        /// </summary>
        public override bool OnShown()
        {
            m_picCreatingBackup.Image = UpdateWizardFormResources.SquareEnabled16;
            m_picCopyingNewFiles.Image = UpdateWizardFormResources.SquareEnabled16;
            m_picFinalizingUpdate.Image = UpdateWizardFormResources.SquareEnabled16;

            // Only the backup step's text depends on configuration, choosing between "create" and
            // "don't create" wording in the chosen language.
            if (true == UpdateConfiguration.CreateBackup)
            {
                if (WizardLanguageInfo.German == LocalizationHelper.WizardLanguage)
                {
                    m_lblCreatingBackup.Text = UpdateProgressPageResources.strCreateBackup_de;
                }
                else
                {
                    m_lblCreatingBackup.Text = UpdateProgressPageResources.strCreateBackup_en;
                }
            }
            else
            {
                if (WizardLanguageInfo.German == LocalizationHelper.WizardLanguage)
                {
                    m_lblCreatingBackup.Text = UpdateProgressPageResources.strDontCreateBackup_de;
                }
                else
                {
                    m_lblCreatingBackup.Text = UpdateProgressPageResources.strDontCreateBackup_en;
                }
            }

            if (WizardLanguageInfo.German == LocalizationHelper.WizardLanguage)
            {
                m_lblCopyingNewFiles.Text = UpdateProgressPageResources.strCopyNewFiles_de;
                m_lblFinalizingUpdate.Text = UpdateProgressPageResources.strFinalizeUpdate_de;
            }
            else
            {
                m_lblCopyingNewFiles.Text = UpdateProgressPageResources.strCopyNewFiles_en;
                m_lblFinalizingUpdate.Text = UpdateProgressPageResources.strFinalizeUpdate_en;
            }

            m_lblCurrentFileInProgressValue.Text = "- - -";
            // Resetting to zero lets the percentage label follow through ValueChanged whenever the
            // bar raises that event.
            m_pbarUpdateProgress.Value = 0;

            // This shows Back, Start Update and Cancel, so the update starts only after the user
            // clicks Start Update.
            SetWizardButtons(WizardButtonsInfo.BackStartUpdateCancel);

            return true;            
        }

        /// <summary>
        /// The backup label is always set to the "create" wording here. If this runs after OnShown,
        /// it replaces the choice OnShown made from UpdateConfiguration.CreateBackup.
        /// </summary>
        public void UpdateLanguage()
        {
            if (WizardLanguageInfo.German == LocalizationHelper.WizardLanguage)
            {
                m_lblUpdatingTheSoftware.Text = UpdateProgressPageResources.strUpdatingSoftware_de;
                m_lblCreatingBackup.Text = UpdateProgressPageResources.strCreateBackup_de;
                m_lblCopyingNewFiles.Text = UpdateProgressPageResources.strCopyNewFiles_de;
                m_lblFinalizingUpdate.Text = UpdateProgressPageResources.strFinalizeUpdate_de;
                m_lblCurrentFileInProgressLabel.Text = UpdateProgressPageResources.strCurrentFile_de;
                m_lblUpdateProgress.Text = UpdateProgressPageResources.strUpdateProgress_de;
            }
            else
            {
                m_lblUpdatingTheSoftware.Text = UpdateProgressPageResources.strUpdatingSoftware_en;
                m_lblCreatingBackup.Text = UpdateProgressPageResources.strCreateBackup_en;
                m_lblCopyingNewFiles.Text = UpdateProgressPageResources.strCopyNewFiles_en;
                m_lblFinalizingUpdate.Text = UpdateProgressPageResources.strFinalizeUpdate_en;
                m_lblCurrentFileInProgressLabel.Text = UpdateProgressPageResources.strCurrentFile_en;
                m_lblUpdateProgress.Text = UpdateProgressPageResources.strUpdateProgress_en;
            }

        }
    }
}
