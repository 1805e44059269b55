using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Nokia.CareSuite.WinForms.Wizard;
using Nokia.CareSuite.PlugIns.HardwareTest.Properties;
using System;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    //PRQA_ERROR_071 ++
    /// <summary>
    /// Class TestResult
    /// </summary>
    /// Inherits from WizardStep
    //PRQA_ERROR_071 --
    partial class TestResult
    {
        private IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //PRQA_ERROR_322 ++
            this.components = new System.ComponentModel.Container();
            //PRQA_ERROR_322 --
            //PRQA_ERROR_015,130 ++
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestResult));
            //PRQA_ERROR_015,130 --
            //PRQA_ERROR_015,130 ++
            this.panel1 = new System.Windows.Forms.Panel();
            //PRQA_ERROR_015,130 --
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            //PRQA_ERROR_015,130 ++
            //PRQA_ERROR_015,130 ++
            this.label1 = new System.Windows.Forms.Label();
            //PRQA_ERROR_015,130 --
            this.lblStepName = new System.Windows.Forms.Label();
            //PRQA_ERROR_015,130 ++
            this.label2 = new System.Windows.Forms.Label();
            //PRQA_ERROR_015,130 --
            this.treeView1 = new System.Windows.Forms.TreeView();
            //PRQA_ERROR_015,130 ++
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            //PRQA_ERROR_322 ++
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //PRQA_ERROR_322 --
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(tableLayoutPanel1);
            panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 0, 3);
            tableLayoutPanel1.Controls.Add(lblStepName, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(treeView1, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lblStepName
            // 
            resources.ApplyResources(lblStepName, "lblStepName");
            lblStepName.Name = "lblStepName";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // treeView1
            // 
            resources.ApplyResources(treeView1, "treeView1");
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            treeView1.ContextMenuStrip = this.contextMenuStrip1;
            treeView1.Name = "treeView1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            ////PRQA_ERROR_037 ++
            this.copyToolStripMenuItem.Click += new EventHandler(this.copyToolStripMenuItem_Click);
            ////PRQA_ERROR_037 --
            //PRQA_ERROR_021,035 ++
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            //PRQA_ERROR_021,035 --
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(264, 157);
            //PRQA_ERROR_022 ++
            this.Name = "TestResult";
            //PRQA_ERROR_022 --
            //PRQA_ERROR_055 ++
            this.NextStepId = "TestStepId2";
            //PRQA_ERROR_055 --
            //PRQA_ERROR_055 ++
            this.StepId = "TestStepId1";
            //PRQA_ERROR_055 --

            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        // PRQA_ERROR_322 ++
        #endregion
        // PRQA_ERROR_322 --

        //PRQA_ERROR_015 ++
        private Panel panel1;
        //PRQA_ERROR_015 --
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblStepName;
        private Label label2;
        private TreeView treeView1;
        private Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    }
    //PRQA_ERROR_073 ++
}
//PRQA_ERROR_073 --
