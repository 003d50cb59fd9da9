/*
 * Shows a file's leading text or a folder's listing in one tool window. The window registers
 * itself in the shared admin table when constructed, and takes its saved bounds from that table on
 * Load. setfile and setdirs each build the text, then pass it to setPreview, which sets the title
 * and shows the window if it is hidden. On closing, the window writes its bounds back as strings
 * and removes its registration.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NijigenFiler
{
	/// <summary>
	/// Preview tool window: the beginning of a file as text, or the entries of a folder. The
	/// window that admin["FrmPrev"] holds is the one the selections reach, so a new one puts itself
	/// there, and a closed one takes itself out. Its bounds are kept in admin under FrmPrev_x...
	/// </summary>
	public class FrmPrev : System.Windows.Forms.Form
	{
		/// <summary>
		/// At most this many characters of a file are read, so a large file stays quick.
		/// </summary>
		private const int PREVIEW_CHARS = 8192;
		private Hashtable admin;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtPrev;

		public FrmPrev(Hashtable h)
		{
			InitializeComponent();
			admin = h;
			admin["FrmPrev"] = this;
		}

		private void FrmPrev_Load(object sender, EventArgs e)
		{
			try
			{
				if (admin.ContainsKey("FrmPrev_x"))
				{
					// A missing key gives a null ToString call, and a non-number fails to parse.
					// Either exception reaches the empty catch, so the designer bounds stay.
					int x = int.Parse(admin["FrmPrev_x"].ToString());
					int y = int.Parse(admin["FrmPrev_y"].ToString());
					int w = int.Parse(admin["FrmPrev_w"].ToString());
					int h = int.Parse(admin["FrmPrev_h"].ToString());
					if (x > -10 && y > -10 && w > -10 && h > -10)
						this.SetBounds(x, y, w, h);
				}
			}
			catch { }
		}

		public void setfile(string path)
		{
			string text;
			try
			{
				char[] buf = new char[PREVIEW_CHARS];
				// A byte order mark in the file overrides UTF-8, because the detect flag is true.
				using (StreamReader sr = new StreamReader(path, Encoding.UTF8, true))
					text = new string(buf, 0, sr.Read(buf, 0, buf.Length));
			}
			catch (Exception ex)
			{
				// A file that cannot be opened shows the error message in place of its content.
				text = ex.Message;
			}
			setPreview(path, text);
		}

		public void setdirs(string path)
		{
			StringBuilder sb = new StringBuilder();
			// There is no catch here, so an unreadable folder's exception reaches the caller.
			// Folders come first and end with a separator, which sets them apart from files.
			foreach (string d in Directory.GetDirectories(path))
				sb.Append(Path.GetFileName(d) + Path.DirectorySeparatorChar + "\r\n");
			foreach (string f in Directory.GetFiles(path))
				sb.Append(Path.GetFileName(f) + "\r\n");
			setPreview(path, sb.ToString());
		}

		private void setPreview(string path, string text)
		{
			this.Text = path;
			txtPrev.Text = text;
			if (!this.Visible)
				this.Show();
		}

		public void setlocate()
		{
			admin["FrmPrev_x"] = this.Location.X.ToString();
			admin["FrmPrev_y"] = this.Location.Y.ToString();
			admin["FrmPrev_w"] = this.Size.Width.ToString();
			admin["FrmPrev_h"] = this.Size.Height.ToString();
		}

		private void FrmPrev_FormClosing(object sender, FormClosingEventArgs e)
		{
			setlocate();
			// Checking the identity keeps a closing older window from removing a newer window that
			// took its place.
			if (admin["FrmPrev"] == this)
				admin.Remove("FrmPrev");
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
			this.txtPrev = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtPrev
			// 
			this.txtPrev.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPrev.Location = new System.Drawing.Point(0, 0);
			this.txtPrev.Multiline = true;
			this.txtPrev.Name = "txtPrev";
			this.txtPrev.ReadOnly = true;
			this.txtPrev.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtPrev.Size = new System.Drawing.Size(292, 273);
			this.txtPrev.TabIndex = 0;
			this.txtPrev.WordWrap = false;
			// 
			// FrmPrev
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.txtPrev);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmPrev";
			this.ShowInTaskbar = false;
			this.Text = "プレビュ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrev_FormClosing);
			this.Load += new System.EventHandler(this.FrmPrev_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
