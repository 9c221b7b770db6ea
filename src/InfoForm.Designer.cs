using System;
using System.Windows.Forms;

namespace ContactMp3
{
    partial class InfoForm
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
            this.InfoLabel1 = new System.Windows.Forms.Label();
            this.InfoLabel2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuOK);
            // 
            // menuOK
            // 
            this.menuOK.Text = "OK";
            this.menuOK.Click += new System.EventHandler(this.menuOK_Click);
            // 
            // InfoLabel1
            // 
            this.InfoLabel1.Location = new System.Drawing.Point(15, 20);
            this.InfoLabel1.Name = "InfoLabel1";
            this.InfoLabel1.Size = new System.Drawing.Size(210, 80);
            this.InfoLabel1.Text = Res.GetString("InfoLabel1");
            // 
            // InfoLabel2
            // 
            this.InfoLabel2.Location = new System.Drawing.Point(15, 110);
            this.InfoLabel2.Name = "InfoLabel2";
            this.InfoLabel2.Size = new System.Drawing.Size(210, 80);
            this.InfoLabel2.Text = Res.GetString("InfoLabel2");
            // 
            // InfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.InfoLabel1);
            this.Controls.Add(this.InfoLabel2);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "InfoForm";
            this.Text = "ContactMP3";
            this.ResumeLayout(false);

        }

        #endregion
        private MenuItem menuOK;
        private Label InfoLabel1;
        private Label InfoLabel2;
      
    }


}
