/*
 * Base wizard page that puts a logo strip docked along its top edge. At run time it loads the logo
 * image and starts hidden. OnShown and OnHide are virtual hooks that return true by default.
 * SetWizardButtons passes button states on to the hosting UpdateWizardForm.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UpdatePackage.Properties;

namespace UpdatePackage
{
    public class BasePageUC : UserControl
    {
        private PictureBox m_picLogo;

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
            m_picLogo = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(m_picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_picLogo
            // 
            m_picLogo.Dock = System.Windows.Forms.DockStyle.Top;
            m_picLogo.Location = new System.Drawing.Point(0, 0);
            m_picLogo.Name = "m_picLogo";
            m_picLogo.Size = new System.Drawing.Size(540, 90);
            m_picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_picLogo.TabIndex = 0;
            m_picLogo.TabStop = false;
            // 
            // BasePageUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(m_picLogo);
            this.Name = "BasePageUC";
            this.Size = new System.Drawing.Size(540, 390);
            ((System.ComponentModel.ISupportInitialize)(m_picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The image and hidden state are set only outside the designer, so the page stays visible
        /// while it is being edited there.
        /// </summary>
        public BasePageUC()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                m_picLogo.Image = UpdateWizardFormResources.LanteRaUpdate_Logo;
                Visible = false;
            }
        }

        public PictureBox picLogo
        {
            get { return m_picLogo; }
        }

        public virtual bool OnHide()
        {
            return true;
        }

        public virtual bool OnShown()
        {
            return true;
        }

        /// <summary>
        /// Does nothing while the page has no parent form; the cast assumes that form is an
        /// UpdateWizardForm.
        /// </summary>
        public void SetWizardButtons(WizardButtonsInfo wizardButtons)
        {
            if (null != ParentForm)
            {
                ((UpdateWizardForm)ParentForm).SetWizardButtons(wizardButtons);
            }
        }
    }
}
