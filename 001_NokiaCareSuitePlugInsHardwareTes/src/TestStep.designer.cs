namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    using System.Windows.Forms;
    using Nokia.CareSuite.WinForms.Wizard;
    // PRQA_ERROR_074 ++
    /// <summary>
    /// Class TestStep
    /// </summary>
    /// Inherits from WizardStep
    // PRQA_ERROR_074 --
    partial class TestStep
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // PRQA_ERROR_480 ++
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        // PRQA_ERROR_480 --
        {
            // PRQA_ERROR_015,130 ++
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestStep));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.YesBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.NoBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.soundWarningActionLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.playButton = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();            
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.YesBtn, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.NoBtn, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // YesBtn
            // 
            resources.ApplyResources(this.YesBtn, "YesBtn");
            this.YesBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.YesBtn.MaximumSize = new System.Drawing.Size(10000, 35);
            this.YesBtn.MinimumSize = new System.Drawing.Size(94, 35);
            this.YesBtn.Name = "YesBtn";
            this.YesBtn.UseVisualStyleBackColor = true;
            //PRQA_ERROR_037 ++
            this.YesBtn.Click += new System.EventHandler(this.YesBtn_Click);
            //PRQA_ERROR_037 --
            // 
            // NoBtn
            // 
            resources.ApplyResources(this.NoBtn, "NoBtn");
            this.NoBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.NoBtn.MaximumSize = new System.Drawing.Size(10000, 35);
            this.NoBtn.MinimumSize = new System.Drawing.Size(94, 35);
            this.NoBtn.Name = "NoBtn";
            this.NoBtn.UseVisualStyleBackColor = true;
            //PRQA_ERROR_037 ++
            this.NoBtn.Click += new System.EventHandler(this.NoBtn_Click);
            //PRQA_ERROR_037 --
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this.soundWarningActionLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.playButton, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // soundWarningActionLabel
            // 
            resources.ApplyResources(this.soundWarningActionLabel, "soundWarningActionLabel");
            this.tableLayoutPanel2.SetColumnSpan(this.soundWarningActionLabel, 2);
            this.soundWarningActionLabel.Name = "soundWarningActionLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // playButton
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.playButton, 2);
            resources.ApplyResources(this.playButton, "playButton");
            this.playButton.Name = "playButton";
            this.playButton.UseVisualStyleBackColor = true;
            //PRQA_ERROR_037 ++
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            //PRQA_ERROR_037 --
            //PRQA_ERROR_021,035 ++
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            //PRQA_ERROR_021,035 --
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(264, 157);
            //PRQA_ERROR_022 ++
            this.Name = "TestStep";
            //PRQA_ERROR_022 --
            //PRQA_ERROR_055 ++
            this.NextStepId = "TestStepId2";
            //PRQA_ERROR_055 --
            //PRQA_ERROR_055 ++
            this.StepId = "TestStepId1";
            //PRQA_ERROR_055 --
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        // PRQA_ERROR_480 ++
        #endregion
        // PRQA_ERROR_480 --

        //PRQA_ERROR_015 ++
        private Panel panel1;
        //PRQA_ERROR_015 --
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton NoBtn;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton YesBtn;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private PictureBox pictureBox1;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton playButton;
        private Label soundWarningActionLabel;
        static TestStep()
        {
        }
    }
}
