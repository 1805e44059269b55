using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.PlugIns.HardwareTest.Properties;
using Nokia.CareSuite.WinForms.Controls.Helpers;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    partial class HardwareTestUI
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not 
        /// modify the contents of this method with the code editor. </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareTestUI));
            this.rootTable = new System.Windows.Forms.TableLayoutPanel();
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.scrollTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.selectedTestTreeView = new Nokia.CareSuite.WinForms.Controls.NoDblClickTreeView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.deletePictureBox = new System.Windows.Forms.PictureBox();
            this.importPictureBox = new System.Windows.Forms.PictureBox();
            this.selectedTestSetComboBox = new Nokia.CareSuite.WinForms.Controls.CareSuiteComboBox();
            this.testDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.buttonPanel = new Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel();
            this.startButton = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.rootTable.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            this.scrollTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deletePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importPictureBox)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // rootTable
            // 
            this.rootTable.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.rootTable, "rootTable");
            this.rootTable.Controls.Add(this.scrollPanel, 0, 1);
            this.rootTable.Controls.Add(this.buttonPanel, 0, 2);
            this.rootTable.Name = "rootTable";
            // 
            // scrollPanel
            // 
            this.scrollPanel.BackColor = System.Drawing.Color.Transparent;
            this.scrollPanel.Controls.Add(this.scrollTableLayoutPanel);
            resources.ApplyResources(this.scrollPanel, "scrollPanel");
            this.scrollPanel.Name = "scrollPanel";
            // 
            // scrollTableLayoutPanel
            // 
            resources.ApplyResources(this.scrollTableLayoutPanel, "scrollTableLayoutPanel");
            this.scrollTableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.scrollTableLayoutPanel.Name = "scrollTableLayoutPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.selectedTestTreeView, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.testDescriptionTextBox, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // selectedTestTreeView
            // 
            resources.ApplyResources(this.selectedTestTreeView, "selectedTestTreeView");
            this.selectedTestTreeView.CheckBoxes = true;
            this.selectedTestTreeView.Name = "selectedTestTreeView";
            this.selectedTestTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.selectedTestTreeView_AfterCheck);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.deletePictureBox, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.importPictureBox, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.selectedTestSetComboBox, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // deletePictureBox
            // 
            this.deletePictureBox.Image = global::Nokia.CareSuite.PlugIns.HardwareTest.Properties.Resources.del_normal;
            this.deletePictureBox.InitialImage = null;
            resources.ApplyResources(this.deletePictureBox, "deletePictureBox");
            this.deletePictureBox.Name = "deletePictureBox";
            this.deletePictureBox.TabStop = false;
            this.deletePictureBox.MouseLeave += new System.EventHandler(this.deletePictureBox_MouseLeave);
            this.deletePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.deletePictureBox_MouseMove);
            this.deletePictureBox.Click += new System.EventHandler(this.deletePictureBox_Click);
            this.deletePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.deletePictureBox_MouseDown);
            this.deletePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.deletePictureBox_MouseUp);
            // 
            // importPictureBox
            // 
            this.importPictureBox.Image = global::Nokia.CareSuite.PlugIns.HardwareTest.Properties.Resources.import_normal;
            resources.ApplyResources(this.importPictureBox, "importPictureBox");
            this.importPictureBox.Name = "importPictureBox";
            this.importPictureBox.TabStop = false;
            this.importPictureBox.MouseLeave += new System.EventHandler(this.importPictureBox_MouseLeave);
            this.importPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.importPictureBox_MouseMove);
            this.importPictureBox.Click += new System.EventHandler(this.importPictureBox_Click);
            this.importPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.importPictureBox_MouseDown);
            this.importPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.importPictureBox_MouseUp);
            // 
            // selectedTestSetComboBox
            // 
            this.selectedTestSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.selectedTestSetComboBox, "selectedTestSetComboBox");
            this.selectedTestSetComboBox.Name = "selectedTestSetComboBox";
            this.selectedTestSetComboBox.SelectedIndexChanged += new System.EventHandler(this.selectedTestSetComboBox_SelectedIndexChanged);
            // 
            // testDescriptionTextBox
            // 
            resources.ApplyResources(this.testDescriptionTextBox, "testDescriptionTextBox");
            this.testDescriptionTextBox.BackColor = System.Drawing.Color.White;
            this.testDescriptionTextBox.Name = "testDescriptionTextBox";
            this.testDescriptionTextBox.ReadOnly = true;
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPanel.Controls.Add(this.startButton);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // startButton
            // 
            this.startButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.startButton, "startButton");
            this.startButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.startButton.Image = null;
            this.startButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.startButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.startButton.MinimumSize = new System.Drawing.Size(75, 35);
            this.startButton.Name = "startButton";
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // HardwareTestUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.rootTable);
            this.DoubleBuffered = true;
            this.Name = "HardwareTestUI";
            this.rootTable.ResumeLayout(false);
            this.rootTable.PerformLayout();
            this.scrollPanel.ResumeLayout(false);
            this.scrollPanel.PerformLayout();
            this.scrollTableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deletePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importPictureBox)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Fields

        private readonly HardwareTestController _controller;
        private WinForms.Wizard.WizardUI _wizardUI;
        private System.Drawing.Size _autoScrollMinSize;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the controller
        /// </summary>
        public HardwareTestController Controller
        {
            get { return _controller; }
        }

        #endregion Properties

        #region CareSuiteTabControl

        private Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel buttonPanel;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton startButton;

        private System.Windows.Forms.TableLayoutPanel scrollTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel rootTable;
        private System.Windows.Forms.Panel scrollPanel;
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox importPictureBox;
        private System.Windows.Forms.PictureBox deletePictureBox;
        private Nokia.CareSuite.WinForms.Controls.NoDblClickTreeView selectedTestTreeView;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteComboBox selectedTestSetComboBox;
        private System.Windows.Forms.TextBox testDescriptionTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
