/*
 * Turns the shared settings table into editable text and back. The constructor and OK both pick
 * keys through settingKeys, so the lines shown are exactly the entries OK replaces, and OK hands
 * the rebuilt table to FrmMain.setAdminList before closing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace NijigenFiler
{
	/// <summary>
	/// The settings dialog: every setting of admin (a string, or a list joined by tabs) as one
	/// key=value line. OK writes the lines back into admin, Ini saves them when the program closes;
	/// キャンセル changes nothing. Runtime objects and the "_" keys are left alone.
	/// </summary>
	public class FrmConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// The caller's own table, not a copy, so OK edits it in place.
		/// </summary>
		private Hashtable admin;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtConfig;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public FrmConfig(Hashtable h)
		{
			InitializeComponent();
			admin = h;
			ArrayList lines = new ArrayList();
			foreach (string key in settingKeys())
			{
				if (admin[key] is ArrayList)
					lines.Add(key + "=" + Util.AryToStr((ArrayList)admin[key], "\t"));
				else
					lines.Add(key + "=" + admin[key]);
			}
			// Sorted so the lines do not follow the Hashtable's unordered enumeration.
			lines.Sort();
			txtConfig.Text = Util.AryToStr(lines, "\r\n");
		}

		private ArrayList settingKeys()
		{
			ArrayList keys = new ArrayList();
			foreach (string key in admin.Keys)
			{
				if (!key.StartsWith("_") && (admin[key] is string || admin[key] is ArrayList))
					keys.Add(key);
			}
			return keys;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Removing first lets a deleted line drop its setting. settingKeys returns a new list,
			// so the table can change while that list is looped over.
			foreach (string key in settingKeys())
				admin.Remove(key);
			foreach (string line in txtConfig.Lines)
			{
				int i = line.IndexOf('=');
				// i > 0 skips lines with no "=" or an empty key; "a=b=c" gives key "a" and value
				// "b=c".
				if (i > 0)
					admin[line.Substring(0, i)] = line.Substring(i + 1);
			}
			FrmMain.setAdminList(admin);
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtConfig = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtConfig
			// 
			this.txtConfig.AcceptsReturn = true;
			this.txtConfig.AcceptsTab = true;
			this.txtConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtConfig.Location = new System.Drawing.Point(3, 3);
			this.txtConfig.Multiline = true;
			this.txtConfig.Name = "txtConfig";
			this.txtConfig.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtConfig.Size = new System.Drawing.Size(474, 326);
			this.txtConfig.TabIndex = 0;
			this.txtConfig.WordWrap = false;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(321, 335);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 21);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(402, 335);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 360);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "設定";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
