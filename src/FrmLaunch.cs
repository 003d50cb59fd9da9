/*
 * Shows a small tool window that filters one of three lists by the text typed in the box: launcher
 * entries kept in launch.txt, the shared recent-history list, or the owner's project names. The
 * mode is chosen in the combo box. Settings and shared objects come from the admin hashtable
 * handed in by the owner, and window state is written back into it under keys suffixed with pls.
 * The keyboard, double-click and context-menu handlers all end in one of the two execute
 * overloads, which start a process or open a project and move the started string to the end of
 * admin["_recent"]. Launcher entries and their project bindings live in two parallel lists that
 * stay index-aligned through every add, remove and reorder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Diagnostics;

namespace NijigenFiler
{
	public class FrmLaunch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Launch targets read from launch.txt, kept index-aligned with aryLocalLaunch, so every
		/// add or remove here needs a matching one there.
		/// </summary>
		private ArrayList arydata=new ArrayList();
		/// <summary>
		/// Project name each launcher entry is bound to. An empty string means the entry is shown
		/// in every project; a name means it is shown, in blue, only while that project is current.
		/// </summary>
		private ArrayList aryLocalLaunch=new ArrayList();
		/// <summary>
		/// Shared settings table from the owner; read for "owner", "cmb_Prj", filter*, "_recent",
		/// "send*", "kakucho*" and "exeend", and written for window state.
		/// </summary>
		private Hashtable admin;
		private string inifilepath="";
		private FrmMain fm;
		private ComboBox cmb_Prj;
		/// <summary>
		/// Cached copy of the project combo's item texts used by execute(string) to recognise
		/// project names.
		/// </summary>
		private ArrayList cmbprj=new ArrayList();
		/// <summary>
		/// Suffix appended to every window-state key, so several launch windows keep separate
		/// positions and filters.
		/// </summary>
		private string pls="";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private ComboBox cmbLaunch;
		/// <summary>
		/// Filter words appended only when admin holds "oyafilter"; built from keys whose value is
		/// チェック時.
		/// </summary>
		private string deffilter1="";
		/// <summary>
		/// Filter words always prepended to the typed filter.
		/// </summary>
		private string deffilter2="";
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private ContextMenuStrip contextMenuStrip1;
		/// <summary>
		/// Menu label to action: a built-in action name or the program path to run.
		/// </summary>
		private Hashtable menuActions=new Hashtable();
		/// <summary>
		/// Menu label to argument template in which %s is replaced by the selected path. Unlike
		/// menuActions, it is not cleared when a menu is rebuilt.
		/// </summary>
		private Hashtable menuTemplates=new Hashtable();
		/// <summary>
		/// Path of the row that was right-clicked, used later by the menu click handler.
		/// </summary>
		private string selectstr="";
		private ContextMenuStrip contextMenuStrip2;
		/// <summary>
		/// Builds the filter string as deffilter2, then the given text (or the box text when str is
		/// empty), then deffilter1 if "oyafilter" is set. For example, deffilter2 " a " and typed
		/// "b" give "a  b", with inner spaces kept and the ends trimmed.
		/// </summary>
		public string getFilter(string str){
			string ans=deffilter2;
			if(str.Length>0){
				ans=ans+" "+str+" ";
			}else{
				ans=ans+" "+textBox1.Text+" ";	
			}
			if(admin.Contains("oyafilter")){
				ans=ans+this.deffilter1;	
			}
			return ans.Trim();
		}
		public FrmLaunch(Hashtable h,string p)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			pls=p;
			admin=h;
			fm=(FrmMain)admin["owner"];
			cmb_Prj=(ComboBox)admin["cmb_Prj"];
			inifilepath=Path.Combine(Util.GetAppPath(),"launch.txt");
			// Splitting on both \r and \n leaves an empty element between each CR and LF; the
			// empty-length check skips those.
			string[] indata=Ini.readfile(inifilepath).Split("\r\n".ToCharArray());
			for(int i=0;i<indata.Length;i++){
				if(indata[i]==null){continue;}
				if(indata[i].Length==0){continue;}
				// Each line is "target<TAB>project". A line without a tab is stored as an unbound
				// entry.
				string[] linedata=indata[i].Split("\t".ToCharArray());
				arydata.Add(linedata[0]);
				
				if(linedata.Length>1){
					aryLocalLaunch.Add(linedata[1]);
				}else{
					aryLocalLaunch.Add("");	
				}
			}
			
			// A key such as "filterxyz" contributes "xyz" (the text after the six-character
			// prefix) to one of the two default filters, depending on its value.
			foreach(string str in admin.Keys){
				if(str.StartsWith("filter")){
					
					if(((string)admin[str]).Equals("チェック時")){
						deffilter1=deffilter1+" "+str.Substring(6)+" ";	
					}else{
						deffilter2=deffilter2+" "+str.Substring(6)+" ";				
					}
				}
			}
		}

		private void FrmLaunch_Load(object sender, System.EventArgs e)
		{
			// Any missing or unparsable saved value aborts the restore silently, leaving designer
			// bounds and defaults.
			try{
				
				setlist();
				if(admin.ContainsKey("FrmLaunch_x"+pls)){
					int x=int.Parse(admin["FrmLaunch_x"+pls].ToString());
					int y=int.Parse(admin["FrmLaunch_y"+pls].ToString());
					int w=int.Parse(admin["FrmLaunch_w"+pls].ToString());
					int h=int.Parse(admin["FrmLaunch_h"+pls].ToString());
					// Bounds are applied only when all four saved numbers exceed -10.
					if(x>-10 && y>-10 && w>-10 && h>-10){
						this.SetBounds(x, y, w, h);
					}
					// Setting the filter text fires TextChanged, which relists with the restored
					// filter.
					textBox1.Text=admin["FrmLaunch_f"+pls].ToString();
					cmbLaunch.Text=admin["FrmLaunch_c"+pls].ToString();
				
				}
			}catch{}
		}
		/// <summary>
		/// Called from outside to push a string into the filter, but only while history mode is
		/// shown.
		/// </summary>
		public void setRireki(string str){
			if(cmbLaunch.Text.Equals("履歴")){
				textBox1.Text=str;
				setlist();
			}
		}
		public void setlist(){
			int txtRecentCount=20;
			// A missing or unparsable limit is reset to 20 in the shared table, so later calls
			// read a valid number.
			if(!admin.ContainsKey("txtRecentCount")){admin["txtRecentCount"]=20;}
			try{
				txtRecentCount=int.Parse(admin["txtRecentCount"].ToString());
			}catch{
				admin["txtRecentCount"]=20;
				txtRecentCount=int.Parse(admin["txtRecentCount"].ToString());
			}
			int cnt=0;
			
			string mode=cmbLaunch.Text;
			listView1.Items.Clear();
			if(mode.Equals("プロジェクト")){
				listView1.Columns[0].Text="プロジェクト";
				for(int i=0;i<cmb_Prj.Items.Count;i++){
					string str=cmb_Prj.Items[i].ToString();
					if(Util.istextfilter(str,getFilter(textBox1.Text))){
						// Source lists are scanned from index 0 and each match is inserted at the
						// top, so later source entries appear above earlier ones. The loop stops
						// after limit+1 matches; with the default 20, up to 21 rows are shown.
						listView1.Items.Insert(0,str);
						cnt++;
						if(cnt>txtRecentCount ){break;}
					}
				}
			}else if(mode.Equals("履歴")){
				ArrayList recent=(ArrayList)admin["_recent"];
				for(int i=0;i<recent.Count;i++){
					if(Util.istextfilter(recent[i].ToString(),getFilter(textBox1.Text))){
						string path=recent[i].ToString();
						ListViewItem lvi=new ListViewItem(path);
						
						// A path with invalid characters makes the name/folder split throw; the
						// row is still added with only its full text.
						try{
							lvi.SubItems.Add(Path.GetFileName(path));
							lvi.SubItems.Add(Path.GetDirectoryName(path));
						}catch{}
						listView1.Items.Insert(0,lvi);
						cnt++;
						if(cnt>txtRecentCount ){break;}
					}
				}
			}else if(mode.Equals("ランチャ")){
				listView1.Columns[0].Text="ランチャ";
				for(int i=0;i<arydata.Count;i++){
					if(Util.istextfilter((string)arydata[i],getFilter(textBox1.Text))){
						string prj=(string)aryLocalLaunch[i];
						// Unbound entries are shown in the default colour; entries bound to the
						// current project are shown in blue; entries bound to other projects are
						// skipped and not counted.
						if(prj.Length==0){
							listView1.Items.Insert(0,(string)arydata[i]);
							cnt++;
							if(cnt>txtRecentCount ){break;}
						}else if(prj.Equals(cmb_Prj.Text)){
							ListViewItem lvi=new ListViewItem((string)arydata[i]);
							lvi.ForeColor=Color.Blue;
							listView1.Items.Insert(0,lvi);
							cnt++;
							if(cnt>txtRecentCount ){break;}
						}
						
					}
				}
			}

			// Called directly so column widths switch to match the mode just listed.
			listView1_SizeChanged(null,null);
		}
		
		private void FrmLaunch_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			setlocate();
			// Removes this window's own entry from the shared table, presumably so the owner can
			// create a fresh one.
			admin.Remove("FrmLaunch"+pls);
		}
		/// <summary>
		/// Persists the launcher lists to launch.txt and stores mode, filter, position and size as
		/// strings under pls-suffixed keys. FrmLaunch_Load reads these same keys back.
		/// </summary>
		public void setlocate(){
			//ini save
			ArrayList aryd=new ArrayList();
			for(int i=0;i<arydata.Count;i++){
				aryd.Add((string)arydata[i]+"\t"+((string)aryLocalLaunch[i]));
			}
			Ini.writeFile(inifilepath,Util.AryToStr(aryd,"\r\n"));
			admin["FrmLaunch_c"+pls]=cmbLaunch.Text;
			admin["FrmLaunch_f"+pls]=textBox1.Text;

			admin["FrmLaunch_x"+pls]=this.Location.X.ToString();
			admin["FrmLaunch_y"+pls]=this.Location.Y.ToString();
			admin["FrmLaunch_w"+pls]=this.Size.Width.ToString();
			admin["FrmLaunch_h"+pls]=this.Size.Height.ToString();
		}
		
		private void execute(string str){
			// Marks activity in the shared table and tells the owner to reset its timer before
			// anything is started.
			admin["endminute2"]="endminute2";
			fm.resetEndminute();
			
			//プロジェクトか？
			if(cmbprj.Count!=cmb_Prj.Items.Count){
				cmbprj.Clear();
				for(int i=0;i<cmb_Prj.Items.Count;i++){
					cmbprj.Add(cmb_Prj.Items[i].ToString());
				}	
			}
			// A project name opens that project instead of starting a process, and is not added to
			// history.
			if(cmbprj.Contains(str)){
				
				fm.project(str);
				return;
			}

			
			//プロジェクト以外
			try{
				// If starting fails, the exception is swallowed before the history is touched. On
				// success the string is moved to the end of _recent.
				Process.Start(str);
				ArrayList recent=(ArrayList)admin["_recent"];
				if(recent.Contains(str)){
					recent.Remove(str);
				}
				recent.Add(str);
			}catch{}
		}
		
		/// <summary>
		/// Moves one launcher entry and its binding to the end of both lists, which puts it at the
		/// top of the launcher view.
		/// </summary>
		public void setChange(int idx){
			string d=(string)arydata[idx];
			string l=(string)aryLocalLaunch[idx];
			arydata.RemoveAt(idx);
			aryLocalLaunch.RemoveAt(idx);
			arydata.Add(d);
			aryLocalLaunch.Add(l);
		}
		
		
		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Clearing the text fires TextChanged, which relists unfiltered.
			if(e.KeyCode==Keys.Escape){textBox1.Text="";}
			if(e.KeyCode==Keys.Return && !e.Control){
				try{
					execute(textBox1.Text);
					
					if(cmbLaunch.Text.Equals("ランチャ")){
						// In launcher mode, a new text is added unbound. An existing entry that is
						// unbound or bound to the current project is moved to the top. If the text
						// exists only under other projects, an unbound duplicate is added.
						if(!arydata.Contains(textBox1.Text)){
							
							arydata.Add(textBox1.Text);
							aryLocalLaunch.Add("");
						}else{
							
							for(int i=0;i<arydata.Count;i++){
								if(arydata[i].Equals(textBox1.Text)){
									
									string prj=(string)aryLocalLaunch[i];
									if(prj.Length==0){
										setChange(i);
										return;
									}else if(prj.Equals(cmb_Prj.Text)){
										setChange(i);
										return;
									}
								}
							}
							

							arydata.Add(textBox1.Text);
							aryLocalLaunch.Add("");
						}
					}
				}catch{
					// If any step above throws, the top row of the list is executed instead.
					if(listView1.Items.Count>0){
						execute(listView1.Items[0].Text);}
				}
			}
			if(e.KeyCode==Keys.Down){
				if(listView1.Items.Count>0){
					listView1.Select();
					listView1.Items[0].Selected=true;
				}
			}
		}

		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marks Enter and Escape as handled so the text box does not process them as
			// characters; KeyDown has already acted on them.
			if(e.KeyChar=='\r' || e.KeyChar==(char)Keys.Escape){
				e.Handled=true;
			}
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			setlist();
		}

		private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(listView1.SelectedItems.Count>0){
				if(e.KeyCode==Keys.Return){
					// Only the first selected row is executed. In launcher mode it is added as an
					// unbound entry when absent.
					string t=listView1.SelectedItems[0].Text;
					execute(t);
					if(cmbLaunch.Text.Equals("ランチャ")){
						if(!arydata.Contains(t)){
							arydata.Add(listView1.SelectedItems[0].Text);
							aryLocalLaunch.Add("");
							setlist();
						}
					}
				}
				if(e.KeyCode==Keys.Delete){
					// In history mode the row leaves the history; in launcher mode the entry shown,
					// unbound or bound to the current project (blue), is removed.
					string t=listView1.SelectedItems[0].Text;
					if(cmbLaunch.Text.Equals("履歴")){
						((ArrayList)admin["_recent"]).Remove(t);
					}else if(cmbLaunch.Text.Equals("ランチャ")){
						// A blue row stands for the entry bound to the current project, so both
						// text and binding must match. Only the first match is removed.
						string prj=listView1.SelectedItems[0].ForeColor==Color.Blue?cmb_Prj.Text:"";
						for(int idx=0;idx<arydata.Count;idx++){
							if(arydata[idx].Equals(t) && aryLocalLaunch[idx].Equals(prj)){
								arydata.RemoveAt(idx);
								aryLocalLaunch.RemoveAt(idx);
								break;
							}
						}
					}
					setlist();
				}
			}
		}

		private void listView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(listView1.SelectedItems.Count>0){
				if(cmbLaunch.Text.Equals("ランチャ")){
					// Unlike the Enter key, double-click adds the entry before executing it and
					// always relists.
					if(!arydata.Contains(listView1.SelectedItems[0].Text)){
						arydata.Add(listView1.SelectedItems[0].Text);
						aryLocalLaunch.Add("");
					}
				}
				execute(listView1.SelectedItems[0].Text);
				setlist();
			}
		}

		private void textBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			textBox1.SelectAll();
		}
		
		private void FrmLaunch_Resize(object sender, System.EventArgs e)
		{
			textBox1.SetBounds(textBox1.Location.X , textBox1.Location.Y, this.Width-cmbLaunch.Width-20,textBox1.Height);
			cmbLaunch.SetBounds(this.Width-cmbLaunch.Width-18 , cmbLaunch.Location.Y, cmbLaunch.Width, cmbLaunch.Height);
			listView1.SetBounds(0, 21, this.Width-10, this.Height-45);

		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e){
			setlist();
		}
		
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count==1){

				if(cmbLaunch.Text.Equals("履歴")){
					// In history mode the title becomes the row's full path; otherwise the title
					// is reset.
					this.Text=listView1.SelectedItems[0].SubItems[0].Text;
				}else{
					this.Text="履歴＆ランチャ";
				}

				//プレビュー設定
				string path=Path.Combine(this.Text,listView1.SelectedItems[0].Text);
				
				if(File.Exists(path))
				{
					// The preview window is created lazily and shared through admin["FrmPrev"].
					if(!admin.Contains("FrmPrev")){
						FrmPrev frm=new FrmPrev(admin);
						admin["FrmPrev"]=frm;
					}
					if(admin.Contains("FrmPrev")){
						((FrmPrev)admin["FrmPrev"]).setfile(path);
					}
				}
			}
		}

		private void listView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//右クリック
			if(listView1.SelectedItems.Count==1){
				if(e.Button==MouseButtons.Right){
					// Right-click toggles the row's project binding in any mode, since setlocal
					// only matches on text.
					setlocal();	
				}
				//プレビュー強制変更
				if(admin.Contains("FrmPrev")){
					string path=listView1.SelectedItems[0].Text;
					// When the row is a directory and a preview window exists, the preview
					// switches to that folder.
					if(Directory.Exists(path)){
						((FrmPrev)admin["FrmPrev"]).setdirs(path);
					}
				}
			}
		}
		/// <summary>
		/// Toggles the binding of every launcher entry whose text equals the selected row, using
		/// the row colour as the current state. Blue unbinds and turns black; any other colour
		/// binds to the current project and turns blue. Only the row colour is updated, without
		/// relisting.
		/// </summary>
		private void setlocal(){
			string str=listView1.SelectedItems[0].Text;
			for(int i=0;i<arydata.Count;i++){
				if(arydata[i].ToString().Equals(str)){
					if(listView1.SelectedItems[0].ForeColor==Color.Blue){
						aryLocalLaunch[i]="";
						listView1.SelectedItems[0].ForeColor=Color.Black;
					}else{
						aryLocalLaunch[i]=cmb_Prj.Text;
						listView1.SelectedItems[0].ForeColor=Color.Blue;
					}
				}
			}			
			
		}

		private void cmbLaunch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			setlist();
		}

		private void listView1_SizeChanged(object sender, System.EventArgs e)
		{
			// Outside history mode only the first column is shown, filling the list width less 20.
			// In history mode the first column is hidden and the file and folder columns use width
			// -1, which sizes them to their longest item.
			if(!cmbLaunch.Text.Equals("履歴")){
				listView1.Columns[0].Width=listView1.Width-20;
				listView1.Columns[1].Width=0;
				listView1.Columns[2].Width=0;
			}else{
				listView1.Columns[0].Width=0;
				listView1.Columns[1].Width=-1;
				listView1.Columns[2].Width=-1;
			}
		}

		private void listView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//右クリック
			if(e.Button==MouseButtons.Right){
				
				// The menu and its action map are rebuilt on every right-click.
				menuActions.Clear();
				this.contextMenuStrip1.Items.Clear();
				// With nothing selected, a fixed three-item menu is shown. Its actions use the
				// label as the action name, and selectstr keeps its previous value.
				if(listView1.SelectedItems.Count==0){
					//フォルダ作成
					ToolStripMenuItem mi1=new ToolStripMenuItem("フォルダ作成");
					mi1.Click +=new EventHandler(this.toolStripMenuItem1_Click);
					menuActions["フォルダ作成"]="フォルダ作成";
					//パスをコピー
					ToolStripMenuItem mi2=new ToolStripMenuItem("パスをコピー");
					mi2.Click +=new EventHandler(this.toolStripMenuItem1_Click);
					menuActions["パスをコピー"]="パスをコピー";
					//貼付け
					ToolStripMenuItem mi3=new ToolStripMenuItem("貼付け");
					mi3.Click +=new EventHandler(this.toolStripMenuItem1_Click);
					menuActions["貼付け"]="貼付け";

					contextMenuStrip1.Items.Add(mi1);
					contextMenuStrip1.Items.Add(mi2);
					contextMenuStrip1.Items.Add(mi3);
					contextMenuStrip1.Show(this,new Point(e.X,e.Y));
					return;
				}
				selectstr=listView1.SelectedItems[0].Text;
				// A folder row is opened at once with no menu. A row that is neither an existing
				// folder nor a file shows nothing.
				if(Directory.Exists(selectstr)){//　フォルダのとき
					execute(selectstr);
					
				}else if(File.Exists(selectstr)){//　ファイルのとき
					string ext=Path.GetExtension(selectstr).ToLower();
					ToolStripMenuItem mi1=new ToolStripMenuItem("実行");
					mi1.Click +=new EventHandler(this.toolStripMenuItem1_Click);
					
					ToolStripMenuItem mi2=new ToolStripMenuItem("Explorer");
					mi2.Click +=new EventHandler(this.toolStripMenuItem1_Click);
					
					ToolStripMenuItem mi3=new ToolStripMenuItem("パスをコピー");
					mi3.Click +=new EventHandler(this.toolStripMenuItem1_Click);
					
					contextMenuStrip1.Items.Add(mi1);
					contextMenuStrip1.Items.Add(mi2);
					contextMenuStrip1.Items.Add(mi3);		
					menuActions["実行"]="実行";
					menuActions["Explorer"]="Explorer";
					menuActions["パスをコピー"]="パスをコピー";
					if(admin.Contains("send2")){
						// send2, send1 and send3 are parallel lists of label, program and argument
						// template; they are read at the same index cnt.
						ArrayList labels=(ArrayList)admin["send2"];
						ArrayList templates=(ArrayList)admin["send3"];
						ArrayList programs=(ArrayList)admin["send1"];
						int cnt=0;
						foreach(string ss in labels){
							menuActions[ss]=programs[cnt].ToString();
							menuTemplates[ss]=templates[cnt].ToString();
							
							ToolStripMenuItem mi=new ToolStripMenuItem(ss);
							mi.Click +=new EventHandler(this.toolStripMenuItem1_Click);
							contextMenuStrip1.Items.Add(mi);
							cnt++;
						}
					}
					// Extension-specific items come from kakucho3 (labels) and kakucho2 (programs)
					// keyed by the lower-case extension, for example "kakucho3.txt".
					if(admin.Contains("kakucho3"+ext)){
						ArrayList labels=(ArrayList)admin["kakucho3"+ext];
						ArrayList programs=(ArrayList)admin["kakucho2"+ext];
						int ct=0;
						foreach(string ss in labels){
							menuActions[ss]=programs[ct++].ToString();
							ToolStripMenuItem mi=new ToolStripMenuItem(ss);
							mi.Click +=new EventHandler(this.toolStripMenuItem1_Click);
							contextMenuStrip1.Items.Add(mi);
							
						}
					}
						
					contextMenuStrip1.Show(this,new Point(e.X,e.Y));
				}
			}
		}

		private void toolStripMenuItem1_Click(object sender,EventArgs e){
			// ToolStripItem.ToString returns the item's text, which is the menu label used as the
			// key.
			string way=sender.ToString();
			string str=selectstr;
			if(menuTemplates.Contains(way)){
				// A path with spaces is quoted before substitution. For example, template "-o %s"
				// and path C:\a b.txt give -o "C:\a b.txt".
				if(str.Contains(" ")){
					str="\""+str+"\"";
				}
				str=menuTemplates[way].ToString().Replace("%s",str);
			}
			execute(str,menuActions[way].ToString());		
		}
		
		/// <summary>
		/// Runs str according to action str2 and then moves str to the end of history. When a
		/// template was used, str is the substituted argument line, not the bare path.
		/// </summary>
		public void execute(string str,string str2){
			try{
				
				if(str2==null){
					// With no action given, a program registered under "kakucho1" plus the
					// lower-case extension opens the file; otherwise the system default is used.
					string ext="kakucho1"+Path.GetExtension(str).ToLower();
					if(admin.Contains(ext)){
						Process.Start((string)admin[ext],str);
					}else{
						Process.Start(str);	
					}

				}else if(str2.Equals("実行")){
					Process.Start(str);
				}else if(str2.Equals("パスをコピー")){
					// An empty str copies the window title. With several rows selected, all their
					// texts are joined with CRLF, in selection order.
					if(str==null || str.Length==0){
						Clipboard.SetText(this.Text);

					}else if(listView1.SelectedItems.Count==1){
						Clipboard.SetText(str);
					}else{
						string cop=listView1.SelectedItems[0].Text;
						for(int i=1;i<listView1.SelectedIndices.Count;i++){
							cop=cop+"\r\n";
							cop=cop+listView1.SelectedItems[i].Text;
						}
						Clipboard.SetText(cop);
					}
				}else if(str2.Equals("Explorer")){
					Process.Start(Path.GetDirectoryName(str));
				}else{
					// Any other action value is treated as a program path, with str passed as its
					// arguments.
					Process.Start(str2,str);
				}
				ArrayList recent=(ArrayList)admin["_recent"];
				if(recent.Contains(str)){
					recent.Remove(str);
				}
				recent.Add(str);
				// If "exeend" is "end", the owner form is closed after each run. A missing key
				// throws, which the catch swallows after history has been updated.
				if(admin["exeend"].ToString().Equals("end")){
					((Form)admin["owner"]).Close();
				}
			}catch{}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.cmbLaunch = new System.Windows.Forms.ComboBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.SuspendLayout();
			//
			// textBox1
			//
			this.textBox1.Location = new System.Drawing.Point(0, 1);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(127, 19);
			this.textBox1.TabIndex = 0;
			this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			//
			// listView1
			//
			this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
																				{
																					this.columnHeader1,
																					this.columnHeader2,
																					this.columnHeader3});
			this.listView1.FullRowSelect = true;
			this.listView1.HoverSelection = true;
			this.listView1.Location = new System.Drawing.Point(0, 26);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(292, 246);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
			this.listView1.SizeChanged += new System.EventHandler(this.listView1_SizeChanged);
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "履歴";
			this.columnHeader1.Width = 273;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "ファイル";
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "フォルダ";
			//
			// cmbLaunch
			//
			this.cmbLaunch.FormattingEnabled = true;
			this.cmbLaunch.Items.AddRange(new object[] {
									"ランチャ",
									"履歴",
									"プロジェクト"});
			this.cmbLaunch.Location = new System.Drawing.Point(217, 1);
			this.cmbLaunch.Name = "cmbLaunch";
			this.cmbLaunch.Size = new System.Drawing.Size(75, 20);
			this.cmbLaunch.TabIndex = 4;
			this.cmbLaunch.Text = "ランチャ";
			this.cmbLaunch.SelectedIndexChanged += new System.EventHandler(this.cmbLaunch_SelectedIndexChanged);
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			//
			// contextMenuStrip2
			//
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
			//
			// FrmLaunch
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.cmbLaunch);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmLaunch";
			this.ShowInTaskbar = false;
			this.Text = "履歴＆ランチャ";
			this.Resize += new System.EventHandler(this.FrmLaunch_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLaunch_FormClosing);
			this.Load += new System.EventHandler(this.FrmLaunch_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
