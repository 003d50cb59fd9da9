/*
 * Keeps one project open at a time: a project is a datadetail list read from a per-project text
 * file, and each entry becomes a Filer1 window stored in main_ht under its numeric id. Settings
 * are the Ini's hashtable, shared as admin with every child window, which also stores live objects
 * such as this form, the project combo and the launch and preview windows. Load reads the file
 * list, memo and recent history, opens the side windows and then the project. Closing writes each
 * child's state back, turns list settings back into tab-joined strings, drops "_" keys and saves.
 * A one-minute timer counts endminute down and closes the owner window at zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NijigenFiler
{
	public class FrmMain : Form
	{
		/// <summary>
		/// Entry list of the open project; null until project() first runs, which is why project()
		/// calls closePrj only when it is set.
		/// </summary>
		private datadetail detail = null;
		public datadetail dtlFileList = null;
		public datadetail dtlMemo = null;
		/// <summary>
		/// Entry id string to its Filer1 window; cleared and rebuilt on every project() call.
		/// </summary>
		private Hashtable main_ht = new Hashtable();
		private ArrayList cmbAry = new ArrayList();
		/// <summary>
		/// The same Hashtable object as ini.ht, so every write here changes what ini.save() stores.
		/// </summary>
		private Hashtable admin = null;
		private Ini ini;
		/// <summary>
		/// Time of the last handled activation; FrmMain_Activated ignores activations within 3
		/// seconds of it.
		/// </summary>
		private DateTime actFlg = DateTime.Now;
		/// <summary>
		/// Highest entry id in use; new entries take the next number, e.g. loaded ids "1", "4", "2"
		/// give 4, so the next entry is "5".
		/// </summary>
		private int ht_i = 0;
		private String inifilepath = "";
		/// <summary>
		/// Non-empty lines of recent.txt, shared as admin["_recent"] and written back on close.
		/// </summary>
		private ArrayList arydata = new ArrayList();
		/// <summary>
		/// Minutes left before the form closes itself; 0 or less stops the countdown.
		/// </summary>
		private int endminute;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button Btn_new;
		private System.Windows.Forms.ComboBox cmb_Prj;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btn_prj;
		private System.Windows.Forms.Button BtnLanch;
		private System.Windows.Forms.Button BtnConfig;
		private System.Windows.Forms.Button BtnPreview;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button btnMemo;
		public Timer timer1;
		private System.Windows.Forms.ComboBox cmbWork;
		private System.Windows.Forms.TextBox txt_new;
		private System.Windows.Forms.ComboBox cmbDt;
		public FrmMain(string[] args)
		{
			InitializeComponent();
			ini = new Ini("init");

			admin = ini.ht;
			// The icon table is replaced with an empty one on each start.
			admin["iconList"] = new Hashtable();

			if (ini.ht.Contains("endminute"))
			{
				endminute = int.Parse(ini.get("endminute"));
			}
			// Clearing the flag makes the first timer tick count down instead of reloading
			// endminute.
			ini.ht.Remove("endminute2");

			setAdminList(admin);

			ArrayList pryAry = Util.GetFileList(Util.GetAppPath("data"));
			for (int i = 0; i < pryAry.Count; i++)
			{
				String fnm = pryAry[i].ToString();
				// Drops the last four characters, the extension, e.g. "work.txt" gives "work".
				String tmp = fnm.Substring(0, fnm.Length - 4);
				cmb_Prj.Items.Add(tmp);
				cmbAry.Add(tmp);
			}
			try
			{
				if (args.Length > 0 && args[0].Length > 0)
				{
					cmb_Prj.Text = args[0];
				}
				else
				{
					// With no saved cmb_Prj this throws, and the outer catch picks "default" and
					// skips restoring cmbDt, cmbWork and txt_new.
					cmb_Prj.Text = admin["cmb_Prj"].ToString();
				}
				try
				{
					cmbDt.Text = admin["cmbDt"].ToString();
				}
				catch { }
				try
				{
					cmbWork.Text = admin["cmbWork"].ToString();
				}
				catch { }


				// Concatenating with "" turns a missing value into an empty string instead of
				// throwing.
				txt_new.Text = admin["txt_new"] + "";

			}
			catch
			{
				cmb_Prj.Text = "default";
			}

			// From here admin["cmb_Prj"] holds the combo itself; FrmMain_FormClosing puts its text
			// back before saving.
			admin["cmb_Prj"] = cmb_Prj;
			admin["owner"] = this;
			admin["oyafilter"] = 0;
			admin["newopen"] = false;
			admin["refresh"] = true;


		}
		/// <summary>
		/// Splits the tab-joined list settings of admin into lists; the constructor and FrmConfig
		/// call it after the settings are read.
		/// </summary>
		public static void setAdminList(Hashtable admin)
		{
			// Results go to temp first because a Hashtable cannot be changed while its Keys are
			// being enumerated.
			Hashtable temp = new Hashtable();
			foreach (String k in admin.Keys)
			{
				if (k.StartsWith("kakucho2"))
				{
					temp[k] = Util.StrsToAry(admin[k].ToString().Split("\t".ToCharArray()));

				}
				else if (k.StartsWith("kakucho3"))
				{
					temp[k] = Util.StrsToAry(admin[k].ToString().Split("\t".ToCharArray()));
				}
				else if (k.Equals("send1"))
				{
					temp[k] = Util.StrsToAry(admin[k].ToString().Split("\t".ToCharArray()));
				}
				else if (k.Equals("send2"))
				{
					temp[k] = Util.StrsToAry(admin[k].ToString().Split("\t".ToCharArray()));
				}
				else if (k.Equals("send3"))
				{
					temp[k] = Util.StrsToAry(admin[k].ToString().Split("\t".ToCharArray()));
				}
			}

			foreach (String k in temp.Keys)
			{
				admin[k] = temp[k];
			}

			// send3 must match send2 in length; if missing or of another length it is replaced by
			// empty strings, e.g. three send2 items and two send3 items give three "" entries,
			// losing the old two.
			if (admin.Contains("send2"))
			{
				ArrayList a2 = (ArrayList)admin["send2"];

				if (!admin.Contains("send3"))
				{
					ArrayList a3 = new ArrayList();
					foreach (String a2s in a2)
					{
						a3.Add("");
					}
					admin["send3"] = a3;
				}

				ArrayList a3_ = (ArrayList)admin["send3"];
				if (a2.Count != a3_.Count)
				{
					ArrayList a3 = new ArrayList();
					foreach (String a2s in a2)
					{
						a3.Add("");
					}
					admin["send3"] = a3;
				}
			}
		}
		// 
		// 「開く」ボタン　クリックイベント
		// 
		private void Btn_new_Click(object sender, EventArgs e)
		{
			// Needed because Enter in txt_new calls this handler even while the button is
			// disabled.
			if (Btn_new.Enabled)
			{
				Btn_new_Click_Start(txt_new.Text);
				txt_new.Text = "";
			}
		}
		public void Btn_new_Click_Start(String str_)
		{
			txt_new.Text = str_;
			// A file path is replaced by its folder, so the new window opens the folder holding
			// the file.
			if (File.Exists(txt_new.Text))
			{
				txt_new.Text = Directory.GetParent(txt_new.Text).FullName;
			}
			ht_i++;
			String[] data = new String[30];
			data[0] = ht_i + "";
			data[1] = txt_new.Text;
			data[11] = "o";
			// The entry is registered in detail before Filer1 is built, since Filer1 looks it up
			// by the id in data[0].
			detail.update(data, "");
			Filer1 filer = new Filer1(detail, data[0], admin);
			filer.Show();
			main_ht[data[0]] = filer;
		}
		public void settxtnew(String str)
		{
			txt_new.Text = str;
		}

		// 
		// 終了イベント
		// 
		private void FrmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Child windows write their state into detail first, before anything is saved.
			closePrj();


			Ini.writeFile(inifilepath, Util.AryToStr(arydata, "\r\n"));



			// Reverses setAdminList: list settings become tab-joined strings again so the Ini can
			// store them.
			Hashtable temp = new Hashtable();
			foreach (String k in admin.Keys)
			{
				if (k.StartsWith("kakucho2"))
				{
					temp[k] = Util.AryToStr((ArrayList)admin[k], "\t");
				}
				else if (k.StartsWith("kakucho3"))
				{
					temp[k] = Util.AryToStr((ArrayList)admin[k], "\t");
				}
				else if (k.Equals("send1"))
				{
					temp[k] = Util.AryToStr((ArrayList)admin[k], "\t");
				}
				else if (k.Equals("send2"))
				{
					temp[k] = Util.AryToStr((ArrayList)admin[k], "\t");
				}
				else if (k.Equals("send3"))
				{
					temp[k] = Util.AryToStr((ArrayList)admin[k], "\t");
				}
			}

			foreach (String k in temp.Keys)
			{
				admin[k] = temp[k];
			}
			temp.Clear();
			// Keys starting with "_", such as "_recent", are runtime only and are removed so they
			// are not saved.
			foreach (String k in admin.Keys)
			{
				if (k.StartsWith("_"))
				{
					temp[k] = " ";
				}
			}
			foreach (String k in temp.Keys)
			{
				admin.Remove(k);
			}
			// Position is kept only while visible and not pushed above -50.
			if (this.Location.Y > -50 && this.Visible)
			{
				admin["x"] = this.Location.X + "";
				admin["y"] = this.Location.Y + "";
			}

			// Replaces the combo object stored in the constructor with plain text.
			admin["cmbDt"] = cmbDt.Text;
			admin["cmb_Prj"] = cmb_Prj.Text;
			admin["cmbWork"] = cmbWork.Text;
			admin["txt_new"] = txt_new.Text;

			if (admin.ContainsKey("FrmLaunch"))
			{
				((FrmLaunch)admin["FrmLaunch"]).setlocate();
			}
			if (admin.ContainsKey("FrmLaunch2"))
			{
				((FrmLaunch)admin["FrmLaunch2"]).setlocate();
			}
			if (admin.ContainsKey("FrmPrev"))
			{
				((FrmPrev)admin["FrmPrev"]).setlocate();
			}
			dtlFileList.save();
			dtlMemo.save();
			ini.save();

		}

		private void closePrj()
		{
			// Set while child windows are being closed and removed afterwards.
			admin["end"] = true;

			try
			{
				for (int i = 0; i < detail.ary0.Count; i++)
				{
					String id = detail.ary0[i].ToString();
					if (main_ht.Contains(id))
					{
						Filer1 filer = (Filer1)main_ht[id];
						String[] data = filer.getdata();
						// Slot 29 carries file info that update takes as its own argument, so it
						// is cleared in the array.
						String fileinfo = data[29];
						data[29] = "";

						detail.update(data, fileinfo);


						// When no memo is selected, each ht_IniDir key is saved to dtlFileList
						// with today's date as yyyyMMdd and its lines joined by CRLF.
						if (filer.selectMemo.Length == 0)
						{
							foreach (String k in filer.ht_IniDir.Keys)
							{
								String[] d = new String[2];
								d[0] = k;
								d[1] = DateTime.Now.ToString("yyyyMMdd");
								ArrayList temp = (ArrayList)filer.ht_IniDir[k];
								String s = "";
								foreach (String str in temp)
								{
									s += str + "\r\n";
								}
								dtlFileList.update(d, s);
							}

						}
						try
						{
							if (filer.fb != null)
							{
								filer.fb.Close();
							}
						}
						catch { }

						filer.Close();
					}
				}
				detail.save();
			}
			catch (System.Exception ex)
			{
				// An exception stops the loop, so later windows stay open and detail.save is
				// skipped.
				MessageBox.Show(ex.StackTrace);
			}
			admin.Remove("end");

		}

		// 
		// アクティベートイベント
		// 
		private void FrmMain_Activated(object sender, EventArgs e)
		{
			DateTime now = DateTime.Now;
			TimeSpan ts = now - actFlg;
			// This handler activates the child windows and then this form again; the 3-second gate
			// keeps that from repeating.
			if (ts.TotalSeconds > 3)
			{
				actFlg = now;
				resetEndminute();

				for (int i = 0; i < detail.ary0.Count; i++)
				{
					String key = detail.ary0[i].ToString();
					if (main_ht.Contains(key))
					{
						Filer1 filer = (Filer1)main_ht[key];
						// A hidden filer with an fb window brings fb forward instead.
						if (filer.Visible || filer.fb == null)
						{
							filer.Activate();
						}
						else
						{
							filer.fb.Activate();
						}
					}
				}
				if (admin.ContainsKey("FrmLaunch"))
				{
					((FrmLaunch)admin["FrmLaunch"]).Activate();
				}
				if (admin.ContainsKey("FrmLaunch2"))
				{
					((FrmLaunch)admin["FrmLaunch2"]).Activate();
				}

				Activate();
				this.Select();
				// The text box gets focus only with chkFocus set and the mode other than "フォルダ".
				if (admin.ContainsKey("chkFocus") && !cmbWork.Text.Equals("フォルダ"))
				{
					this.txt_new.Select();
				}
				else
				{
					this.cmb_Prj.Select();
				}
			}

			// refresh is true while this form is active; FrmMain_Deactivate sets it false.
			admin["refresh"] = true;
		}


		private void txt_new_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && e.Control == false)
			{
				this.Btn_new_Click(null, null);
			}
		}
		private void txt_new_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marks Enter as handled, so the text box does not process the carriage return after
			// KeyDown has acted on it.
			if (e.KeyChar == '\r')
				e.Handled = true;
		}

		//プロジェクトを開く（なければ新規作成）
		public void project(String strstr)
		{
			resetEndminute();
			admin["newopen"] = false;
			// Tells the next timer tick to reload endminute instead of counting down.
			ini.ht["endminute2"] = "endminute2";

			if (strstr.Length > 0)
			{
				cmb_Prj.Text = strstr;
			}

			if (detail != null)
			{
				// The previous project's windows are saved and closed before the new list is
				// loaded.
				closePrj();
			}
			if (cmb_Prj.Text.Length == 0)
			{
				cmb_Prj.Text = "default";
			}
			this.Text = cmb_Prj.Text;

			if (!cmb_Prj.Items.Contains(cmb_Prj.Text))
			{
				cmb_Prj.Items.Add(cmb_Prj.Text);
				cmbAry.Add(cmb_Prj.Text);
			}
			detail = new datadetail(Util.GetDataPath(cmb_Prj.Text + ".txt"));

			ht_i = 0;
			main_ht.Clear();
			for (int i = 0; i < detail.ary0.Count; i++)
			{
				String key = detail.ary0[i].ToString();
				Filer1 filer = new Filer1(detail, key, admin);
				main_ht[key] = filer;
				// Ids must be numeric; a non-numeric id makes int.Parse throw here.
				if (ht_i < int.Parse(key))
				{
					ht_i = int.Parse(key);
				}
			}
			foreach (String k in main_ht.Keys)
			{
				Filer1 fil = (Filer1)main_ht[k];
				if (!fil.isvsbl)
				{
					fil.mini();
				}
				else
				{
					fil.Show();
				}
			}
			if (admin.ContainsKey("FrmLaunch"))
			{
				((FrmLaunch)admin["FrmLaunch"]).setlist();
			}
			if (admin.ContainsKey("FrmLaunch2"))
			{
				((FrmLaunch)admin["FrmLaunch2"]).setlist();
			}


			// newopen stays false while the windows are being built and turns true once the
			// project is open.
			admin["newopen"] = true;
		}

		//	
		// 「開く」ボタンを押した時(プロジェクトボタン)
		// 
		private void btn_prj_Click(object sender, EventArgs e)
		{
			project("");
			this.Select();
			cmb_Prj.Select();
		}
		private void FrmMain_Load(object sender, EventArgs e)
		{
			try
			{
				dtlFileList = new datadetail(Path.Combine(Util.GetAppPath(), "filelist.txt"));
				dtlMemo = new datadetail(Path.Combine(Util.GetAppPath(), "memo.txt"));

				inifilepath = Path.Combine(Util.GetAppPath(), "recent.txt");
				// Splitting on both '\r' and '\n' leaves empty strings between them, which the
				// length check drops.
				foreach (String s in Ini.readfile(inifilepath).Split("\r\n".ToCharArray()))
				{
					if (s != null && s.Length > 0)
					{
						arydata.Add(s);
					}
				}
				admin["_recent"] = arydata;




				// A saved FrmLaunch key means the window was open last time, so it is recreated
				// and the key now holds the form.
				if (admin.ContainsKey("FrmLaunch"))
				{
					FrmLaunch fl = new FrmLaunch(admin, "");
					fl.Show();
					admin["FrmLaunch"] = fl;
				}
				if (admin.ContainsKey("FrmLaunch2"))
				{
					FrmLaunch fl = new FrmLaunch(admin, "2");
					fl.Show();
					admin["FrmLaunch2"] = fl;
				}

				// Show then Hide creates the preview window without leaving it on screen.
				FrmPrev frmpv = new FrmPrev(admin);
				frmpv.Show();
				frmpv.Hide();
				admin["FrmPrev"] = frmpv;

				this.btn_prj_Click(null, null);


				// A missing or non-numeric x or y throws into the empty catch; as the last step it
				// only skips placement.
				int x = int.Parse(admin["x"].ToString());
				int y = int.Parse(admin["y"].ToString());
				if (x > -50 && y > -50)
				{
					this.SetBounds(x, y, this.Width, this.Height);
				}
			}
			catch
			{
			}
		}

		private void cmb_Prj_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && e.Control == false)
			{
				this.btn_prj_Click(null, null);
			}
		}

		private void cmb_Prj_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				e.Handled = true;
		}

		private void FrmMain_Deactivate(object sender, EventArgs e)
		{
			admin["refresh"] = false;
		}

		private void BtnLanch_Click(object sender, EventArgs e)
		{
			// First click opens the launch window, the second opens launch window "2", later
			// clicks do nothing.
			if (!admin.ContainsKey("FrmLaunch"))
			{
				FrmLaunch fl = new FrmLaunch(admin, "");
				fl.Show();
				admin["FrmLaunch"] = fl;
			}
			else
			{
				if (!admin.ContainsKey("FrmLaunch2"))
				{
					FrmLaunch fl = new FrmLaunch(admin, "2");
					fl.Show();
					admin["FrmLaunch2"] = fl;
				}
			}
		}

		private void txt_new_Enter(object sender, EventArgs e)
		{
			txt_new.SelectAll();
		}

		private void txt_new_MouseDown(object sender, MouseEventArgs e)
		{
			txt_new.SelectAll();
		}

		private void BtnConfig_Click(object sender, EventArgs e)
		{
			FrmConfig fl = new FrmConfig(admin);
			fl.ShowDialog();
		}

		private void BtnPreview_Click(object sender, EventArgs e)
		{
			FrmPrev fl = new FrmPrev(admin);
			fl.Show();
		}
		public String getTxtDt()
		{
			// Returns the cutoff date as yyyy/MM/dd, or null for "なし"; text matching no option
			// gives today's date, and month steps use AddMonths, which moves to the last valid day
			// of a shorter month.
			if (cmbDt.Text.Equals("なし"))
			{
				return null;
			}
			DateTime dt = DateTime.Now;
			if (cmbDt.Text.Equals("１日"))
			{
				dt = dt.AddDays(-1);
			}
			else if (cmbDt.Text.Equals("３日"))
			{
				dt = dt.AddDays(-3);
			}
			else if (cmbDt.Text.Equals("１週間"))
			{
				dt = dt.AddDays(-7);
			}
			else if (cmbDt.Text.Equals("２週間"))
			{
				dt = dt.AddDays(-14);
			}
			else if (cmbDt.Text.Equals("１ヶ月"))
			{
				dt = dt.AddMonths(-1);
			}
			else if (cmbDt.Text.Equals("３ヶ月"))
			{
				dt = dt.AddMonths(-3);
			}
			else if (cmbDt.Text.Equals("半年"))
			{
				dt = dt.AddMonths(-6);
			}
			else if (cmbDt.Text.Equals("１年"))
			{
				dt = dt.AddYears(-1);
			}

			return dt.ToString("yyyy/MM/dd");
		}
		public String getTxtNew()
		{
			// In "フォルダ" mode the box holds a path to open, not a filter, so it gives no filter
			// text.
			if (cmbWork.Text.Equals("フォルダ"))
			{
				return "";
			}
			return txt_new.Text.Trim();
		}
		private void txt_new_TextChanged(object sender, EventArgs e)
		{
			// In "フォルダ" mode typing only enables the button; a null sender, from
			// cmbWork_SelectedIndexChanged, still falls through to refresh the windows.
			if (cmbWork.Text.Equals("フォルダ"))
			{
				txt_new.BackColor = Color.White;
				Btn_new.Enabled = (txt_new.Text.Length > 0);
				if (sender != null)
					return;
			}
			else
			{
				if (txt_new.Text.Length > 0)
				{
					txt_new.BackColor = Color.LightGreen;
				}
				else
				{
					txt_new.BackColor = Color.White;
				}
			}
			foreach (String key in main_ht.Keys)
			{
				Filer1 filer = (Filer1)main_ht[key];
				if (filer.isvsbl)
				{
					filer.setdir();
				}
			}
			if (admin.ContainsKey("FrmLaunch"))
			{
				((FrmLaunch)admin["FrmLaunch"]).setRireki(txt_new.Text);
			}
			if (admin.ContainsKey("FrmLaunch2"))
			{
				((FrmLaunch)admin["FrmLaunch2"]).setRireki(txt_new.Text);
			}
		}

		private void cmb_Prj_TextChanged(object sender, EventArgs e)
		{
			String s = cmb_Prj.Text;
			// An empty project name disables both the folder box and the project button.
			txt_new.Enabled = s.Length > 0;
			btn_prj.Enabled = txt_new.Enabled;
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			// The key's presence is the flag; its value 0 is not read here.
			if (checkBox1.Checked)
			{
				admin["oyafilter"] = 0;
			}
			else
			{
				if (admin.Contains("oyafilter"))
				{
					admin.Remove("oyafilter");
				}
			}
			for (int i = 0; i < detail.ary0.Count; i++)
			{
				String key = detail.ary0[i].ToString();
				if (main_ht.Contains(key))
				{
					Filer1 filer = (Filer1)main_ht[key];
					filer.setdir();
				}
			}
		}



		//---------------------------------------

		public void resetEndminute()
		{
			try
			{
				// A missing or non-numeric setting gives 0, which stops the countdown.
				endminute = int.Parse(ini.get("endminute"));
			}
			catch
			{
				endminute = 0;
			}
		}

		// タイマ処理
		private void timer1_Tick(object sender, EventArgs e)
		{
			try
			{
				// Interval is 60000 ms, so endminute counts minutes, e.g. 3 closes the owner on
				// the third tick after a reload.
				if (ini.ht.Contains("endminute2"))
				{
					endminute = int.Parse(ini.get("endminute"));
					ini.ht.Remove("endminute2");
				}
				else if (endminute > 0)
				{
					endminute--;
					if (endminute <= 0)
					{
						((Form)admin["owner"]).Close();
					}
				}
			}
			catch
			{

			}
		}

		//＜メモ＞　ボタン
		private void btnMemo_Click(object sender, EventArgs e)
		{
			// Memo entries use the same id sequence as folder entries, with data[1] "メモ" and
			// data[10] "memo".
			ht_i++;
			String[] data = new String[30];
			data[0] = ht_i + "";
			data[1] = "メモ";
			data[10] = "memo";
			detail.update(data, "メモ");
			Filer1 filer = new Filer1(detail, data[0], admin);
			filer.Show();
			main_ht[data[0]] = filer;
		}

		/// <summary>
		/// 最小化すると閉じて終了
		/// </summary>
		private void FrmMain_Resize(object sender, EventArgs e)
		{
			// Closing runs FrmMain_FormClosing, so minimizing saves everything and ends the
			// application.
			if (this.WindowState == FormWindowState.Minimized)
			{
				this.Close();
			}
		}

		private void cmb_Prj_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void cmbWork_SelectedIndexChanged(object sender, EventArgs e)
		{
			txt_new.Text = "";
			// The null sender makes the handler refresh the windows even in "フォルダ" mode.
			txt_new_TextChanged(null, null);
		}

		private void cmbDt_SelectedIndexChanged(object sender, EventArgs e)
		{
			foreach (String key in main_ht.Keys)
			{
				Filer1 filer = (Filer1)main_ht[key];
				if (filer.isvsbl)
				{
					filer.setdir();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// txt_new and Btn_new start disabled; cmb_Prj_TextChanged and txt_new_TextChanged enable
		/// them once text is present.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.txt_new = new System.Windows.Forms.TextBox();
			this.Btn_new = new System.Windows.Forms.Button();
			this.cmb_Prj = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btn_prj = new System.Windows.Forms.Button();
			this.BtnLanch = new System.Windows.Forms.Button();
			this.BtnConfig = new System.Windows.Forms.Button();
			this.BtnPreview = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.btnMemo = new System.Windows.Forms.Button();
			this.cmbWork = new System.Windows.Forms.ComboBox();
			this.cmbDt = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// txt_new
			// 
			this.txt_new.Enabled = false;
			this.txt_new.Location = new System.Drawing.Point(71, 23);
			this.txt_new.Name = "txt_new";
			this.txt_new.Size = new System.Drawing.Size(283, 19);
			this.txt_new.TabIndex = 2;
			this.txt_new.TextChanged += new System.EventHandler(this.txt_new_TextChanged);
			this.txt_new.Enter += new System.EventHandler(this.txt_new_Enter);
			this.txt_new.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_new_KeyDown);
			this.txt_new.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_new_KeyPress);
			this.txt_new.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txt_new_MouseDown);
			// 
			// Btn_new
			// 
			this.Btn_new.Enabled = false;
			this.Btn_new.Location = new System.Drawing.Point(359, 23);
			this.Btn_new.Name = "Btn_new";
			this.Btn_new.Size = new System.Drawing.Size(38, 19);
			this.Btn_new.TabIndex = 5;
			this.Btn_new.Text = "開く";
			this.Btn_new.UseVisualStyleBackColor = true;
			this.Btn_new.Click += new System.EventHandler(this.Btn_new_Click);
			// 
			// cmb_Prj
			// 
			this.cmb_Prj.FormattingEnabled = true;
			this.cmb_Prj.Location = new System.Drawing.Point(71, 1);
			this.cmb_Prj.Name = "cmb_Prj";
			this.cmb_Prj.Size = new System.Drawing.Size(178, 20);
			this.cmb_Prj.TabIndex = 1;
			this.cmb_Prj.SelectedIndexChanged += new System.EventHandler(this.cmb_Prj_SelectedIndexChanged);
			this.cmb_Prj.TextChanged += new System.EventHandler(this.cmb_Prj_TextChanged);
			this.cmb_Prj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmb_Prj_KeyDown);
			this.cmb_Prj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmb_Prj_KeyPress);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "プロジェクト：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "フォルダ：";
			// 
			// btn_prj
			// 
			this.btn_prj.Location = new System.Drawing.Point(255, 1);
			this.btn_prj.Name = "btn_prj";
			this.btn_prj.Size = new System.Drawing.Size(38, 19);
			this.btn_prj.TabIndex = 4;
			this.btn_prj.Text = "開く";
			this.btn_prj.UseVisualStyleBackColor = true;
			this.btn_prj.Click += new System.EventHandler(this.btn_prj_Click);
			// 
			// BtnLanch
			// 
			this.BtnLanch.Location = new System.Drawing.Point(441, 23);
			this.BtnLanch.Name = "BtnLanch";
			this.BtnLanch.Size = new System.Drawing.Size(38, 19);
			this.BtnLanch.TabIndex = 8;
			this.BtnLanch.Text = "履歴";
			this.BtnLanch.UseVisualStyleBackColor = true;
			this.BtnLanch.Click += new System.EventHandler(this.BtnLanch_Click);
			// 
			// BtnConfig
			// 
			this.BtnConfig.Location = new System.Drawing.Point(441, 2);
			this.BtnConfig.Name = "BtnConfig";
			this.BtnConfig.Size = new System.Drawing.Size(38, 19);
			this.BtnConfig.TabIndex = 7;
			this.BtnConfig.Text = "設定";
			this.BtnConfig.UseVisualStyleBackColor = true;
			this.BtnConfig.Click += new System.EventHandler(this.BtnConfig_Click);
			// 
			// BtnPreview
			// 
			this.BtnPreview.Location = new System.Drawing.Point(482, 23);
			this.BtnPreview.Name = "BtnPreview";
			this.BtnPreview.Size = new System.Drawing.Size(52, 19);
			this.BtnPreview.TabIndex = 10;
			this.BtnPreview.Text = "プレビュ";
			this.BtnPreview.UseVisualStyleBackColor = true;
			this.BtnPreview.Click += new System.EventHandler(this.BtnPreview_Click);
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(482, 4);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(57, 16);
			this.checkBox1.TabIndex = 9;
			this.checkBox1.Text = "フィルタ";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 60000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// btnMemo
			// 
			this.btnMemo.Location = new System.Drawing.Point(400, 23);
			this.btnMemo.Name = "btnMemo";
			this.btnMemo.Size = new System.Drawing.Size(38, 19);
			this.btnMemo.TabIndex = 6;
			this.btnMemo.Text = "メモ";
			this.btnMemo.UseVisualStyleBackColor = true;
			this.btnMemo.Click += new System.EventHandler(this.btnMemo_Click);
			// 
			// cmbWork
			// 
			this.cmbWork.FormattingEnabled = true;
			this.cmbWork.Items.AddRange(new object[] {
            "フォルダ",
            "検索"});
			this.cmbWork.Location = new System.Drawing.Point(5, 23);
			this.cmbWork.Name = "cmbWork";
			this.cmbWork.Size = new System.Drawing.Size(60, 20);
			this.cmbWork.TabIndex = 3;
			this.cmbWork.Text = "フォルダ";
			this.cmbWork.SelectedIndexChanged += new System.EventHandler(this.cmbWork_SelectedIndexChanged);
			// 
			// cmbDt
			// 
			this.cmbDt.FormattingEnabled = true;
			this.cmbDt.Items.AddRange(new object[] {
            "なし",
            "１日",
            "３日",
            "１週間",
            "２週間",
            "１ヶ月",
            "３ヶ月",
            "半年",
            "１年"});
			this.cmbDt.Location = new System.Drawing.Point(359, 0);
			this.cmbDt.Name = "cmbDt";
			this.cmbDt.Size = new System.Drawing.Size(79, 20);
			this.cmbDt.TabIndex = 11;
			this.cmbDt.Text = "なし";
			this.cmbDt.SelectedIndexChanged += new System.EventHandler(this.cmbDt_SelectedIndexChanged);
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(540, 45);
			this.Controls.Add(this.cmbDt);
			this.Controls.Add(this.cmbWork);
			this.Controls.Add(this.btnMemo);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.BtnPreview);
			this.Controls.Add(this.BtnConfig);
			this.Controls.Add(this.BtnLanch);
			this.Controls.Add(this.btn_prj);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmb_Prj);
			this.Controls.Add(this.Btn_new);
			this.Controls.Add(this.txt_new);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmMain";
			this.Text = "二次元ファイラ";
			this.Activated += new System.EventHandler(this.FrmMain_Activated);
			this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.Resize += new System.EventHandler(this.FrmMain_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
