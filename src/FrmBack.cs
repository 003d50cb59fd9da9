/*
 * Shows a small borderless tool window holding a text label in place of a Filer1 window, and hides
 * that window when it is created. Load places the tab at the filer's position or at a saved
 * position, and reads its colour from the shared detail array. A click without movement shows the
 * filer. The next click hides it again, and leaving the tab at that point closes it. Dragging
 * moves the tab and the filer together. A context menu, rebuilt on each opening, sets colours or
 * runs filer actions.
 */
using System; 
using System.Windows.Forms; 
using System.Collections; 
using System.Drawing; 

namespace NijigenFiler 
{ 
	public class FrmBack : System.Windows.Forms.Form 
	{ 
        protected override CreateParams CreateParams
        {
            // The extended style and style values are Win32 window flags. The style needs
            // unchecked because it is above int.MaxValue. A width and height of zero leave the
            // window empty until Load sizes it.
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams myCp = base.CreateParams;
                //	ウィンドウを作る時に必要なWINDOWSへ渡すパラメータを指定します。
                myCp.ExStyle = 0x00000080;
                myCp.Style = unchecked((int)0x90090000);
                myCp.Width = 0;
                myCp.Height = 0;
                return myCp;
            }
        }

        /// <summary>
        /// Offset of the cursor inside the control at mouse-down, kept so the grabbed point stays
        /// under the cursor while dragging.
        /// </summary>
        int grabX = 0;
        int grabY = 0;

        /// <summary>
        /// 0 while the button is held (dragging), -1 otherwise.
        /// </summary>
        int drag = -1;
        /// <summary>
        /// Screen position at mouse-down, compared at click time to tell a click from a drag.
        /// </summary>
        int downX = 0;
        int downY = 0;


        Filer1 filer;	//	一覧画面のハンドル
        Hashtable ht = new Hashtable();	//	マウスイベントを有効にしているタブのリストハッシュ(キーはパス)
        /// <summary>
        /// Set once a click has shown the filer; the next click hides it, and MouseLeave closes the
        /// form.
        /// </summary>
        bool isclose = false;
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;

		public FrmBack(string h, Filer1 f) 
		{ 
			InitializeComponent();
			filer = f;
			label1.Text = h;
			filer.Visible = false;
			Show();

		}

		private void FrmBack_Load(object sender, System.EventArgs e) 
		{ 
			if (filer.isload)
			{
				// Sizes the form to the label plus a margin; the label sits at (1,1).
				SetBounds(filer.Location.X, filer.Location.Y, label1.Width + 2 , label1.Height + 4);
				string[] info = (string[])filer.detail.ary1[filer.detail.get_0(filer.detail_str)];
				setBackColor(info[25]);
			}
			else
			{
				string[] bk = (string[])filer.detail.ary1[filer.detail.get_0(filer.detail_str)];
				int px = int.Parse(bk[2]);
				int py = int.Parse(bk[3]);
				int pw = int.Parse(bk[4]);
				int ph = int.Parse(bk[5]);
				// The saved position is used only if all four fields are above -10; otherwise the
				// form keeps its default position.
				if (px > -10 && py > -10 && pw > -10 && ph > -10)
				{
					SetBounds(px, py, label1.Width + 2 , label1.Height + 4);
				}
				setBackColor(bk[25]);
			}

			((FrmMain)filer.getAdmin()["owner"]).Activate();
		} 

		private void FrmBack_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) 
		{ 
			// Clears the filer's reference to this form so it is not used after closing.
			filer.fb = null;
		} 

		private void FrmBack_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
			if (isclose)
			{
				isclose = false;
				filer.Visible = false;
				return;
			}
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				return;
			}
			int moveX = downX - Cursor.Position.X;
			int moveY = downY - Cursor.Position.Y;
			if (moveX < 0)
			{
				moveX = -moveX;
			}
			if (moveY < 0)
			{
				moveY = -moveY;
			}
			
			// Counts as a click only if the cursor moved less than 5 pixels on both axes, e.g.
			// down at (100,100) and up at (103,98) gives 3 and 2.
			if (moveX < 5 && moveY < 5)
			{
				filer.Visible = true;
				filer.isvsbl = true;
				this.Activate();
				isclose = true;
			}
		} 

		private void FrmBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
			drag = 0; 
			grabX = e.X; 
			grabY = e.Y; 
			downX = Cursor.Position.X;
			downY = Cursor.Position.Y;
		} 

		private void FrmBack_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
			if (drag == 0) 
			{ 
				// Keeps the grab point under the cursor, e.g. cursor (500,300) with grab (10,5)
				// puts the form at (490,295); the filer follows to the same location.
				SetBounds(Cursor.Position.X - grabX, Cursor.Position.Y - grabY, Size.Width, Size.Height); 
				filer.SetBounds(this.Location.X, this.Location.Y, filer.Width, filer.Height);
			} 
		} 

		private void FrmBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
			drag = -1; 
		} 

		private void FrmBack_MouseLeave(object sender, System.EventArgs e) 
		{ 
			if (isclose)
			{	
				Close();
			}
		} 
		/// <summary>
		/// Returns true only for the six known names. It returns false for null or any other text,
		/// which the menu handler uses to tell colour items from "Explorer".
		/// </summary>
		private bool setBackColor(string str)
		{
			if (str == null)
			{
				return false;
			}
			if (str.Equals("Red"))
			{
				BackColor = Color.Red;
				return true;
			}
			if (str.Equals("Yellow"))
			{
				BackColor = Color.Yellow;
				return true;
			}
			if (str.Equals("Green"))
			{
				BackColor = Color.Green;
				return true;
			}
			if (str.Equals("Black"))
			{
				BackColor = Color.Black;
				return true;
			}
			if (str.Equals("Blue"))
			{
				BackColor = Color.Blue;
				return true;
			}
			if (str.Equals("Default"))
			{
				BackColor = Color.CornflowerBlue;
				return true;
			}
			return false;
		}
		private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			// A ToolStripItem's ToString returns its Text, so the key is the clicked item's
			// caption.
			string key = sender.ToString();
			if (ht.ContainsKey(key))
			{
				filer.execute(ht[key].ToString(), null);
			}
			else
			{
				// A colour name is applied, then written to field 25 of the current detail entry
				// and to filer.fbColor. Any other caption opens the explorer.
				if (setBackColor(key))
				{
					((string[])filer.detail.ary1[filer.detail.get_0(filer.detail_str)])[25] = key;
					filer.fbColor = key;
				}
				else
				{
					filer.Btn_Explore_Click(null, null);
				}
			}
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clearing also removes the designer item, so the menu holds only the seven items
			// added below.
			contextMenuStrip1.Items.Clear();
			
			contextMenuStrip1.Items.Add("Explorer");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			contextMenuStrip1.Items.Add("Blue");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			contextMenuStrip1.Items.Add("Red");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			contextMenuStrip1.Items.Add("Green");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			contextMenuStrip1.Items.Add("Yellow");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			contextMenuStrip1.Items.Add("Black");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			contextMenuStrip1.Items.Add("Default");
			contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Click += new System.EventHandler(this.toolStripMenuItem1_Click);

			ht.Clear();
			filer.getFilter("");
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label shares the form's mouse handlers, so clicks and drags on the label act like
        /// those on the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ContextMenuStrip = this.contextMenuStrip1;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseClick);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(133, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem1.Text = "エクスプローラ";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // FrmBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CornflowerBlue;
            this.ClientSize = new System.Drawing.Size(124, 29);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBack";
            this.ShowInTaskbar = false;
            this.Text = "FrmBack";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBack_FormClosing);
            this.Load += new System.EventHandler(this.FrmBack_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseDown);
            this.MouseLeave += new System.EventHandler(this.FrmBack_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmBack_MouseUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	} 
}
