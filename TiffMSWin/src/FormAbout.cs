using System;
using System.Drawing;
using System.Windows.Forms;

namespace RentaTix.TiffMS
{
	/// <summary>
	/// About box.
	/// </summary>
	public class FormAbout : Form
	{
		private Label LblCopyrights;
		private Button BtnOK;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormAbout()
		{
			// Enter or the OK button closes the box with DialogResult.OK.
			InitializeComponent();
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.LblCopyrights = new Label();
			this.BtnOK = new Button();
			this.SuspendLayout();
			//
			// LblCopyrights
			//
			this.LblCopyrights.Location = new Point(12, 12);
			this.LblCopyrights.Name = "LblCopyrights";
			this.LblCopyrights.Size = new Size(320, 60);
			this.LblCopyrights.TabIndex = 0;
			this.LblCopyrights.Text = "Tiff Merge/Split Utility.\r\nCopyright (C) Sample Author, 2007. All rights reserved.\r\nThis sofware is copyrighted under BSD license.";
			//
			// BtnOK
			//
			this.BtnOK.DialogResult = DialogResult.OK;
			this.BtnOK.Location = new Point(257, 80);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new Size(75, 23);
			this.BtnOK.TabIndex = 1;
			this.BtnOK.Text = "OK";
			this.BtnOK.UseVisualStyleBackColor = true;
			//
			// FormAbout
			//
			this.AcceptButton = this.BtnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(344, 115);
			this.Controls.Add(this.LblCopyrights);
			this.Controls.Add(this.BtnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
