using System;
using System.Windows.Forms;
using System.IO;
using ContactMp3.Properties;

namespace ContactMp3
{
    partial class Form2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MainMenu mainMenu1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuOK = new System.Windows.Forms.MenuItem();
            this.DirView = new System.Windows.Forms.TreeView();
            this.menuCancel = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuOK);
            this.mainMenu1.MenuItems.Add(this.menuCancel);
            // 
            // menuOK
            // 
            this.menuOK.Text = "OK";
            this.menuOK.Click += new System.EventHandler(this.menuOK_Click);
            // 
            // DirView
            // 
            this.DirView.Location = new System.Drawing.Point(0, 0);
            this.DirView.Name = "DirView";
            this.DirView.Size = new System.Drawing.Size(239, 265);
            this.DirView.TabIndex = 0;
            this.DirView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.DirView_BeforeExpand);
            this.DirView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DirView_AfterSelect);
            // 
            // menuCancel
            // 
            this.menuCancel.Text = "Cancel";
            this.menuCancel.Click += new System.EventHandler(this.menuCancel_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.DirView);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.Text = "Directory";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form2_Closing);
            this.ResumeLayout(false);

        }

        #endregion
        private TreeView DirView;
        private MenuItem menuOK;
        private MenuItem menuCancel;
      
    }


}
