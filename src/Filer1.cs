/*
 * Shows one or more folders, or a set of notes, in a tool window, and keeps this window's layout,
 * filter, sort and daily run counts in a row of a shared datadetail store keyed by detail_str. The
 * constructor and Filer1_Load read that row (p[1] folders, p[2] to p[5] bounds, p[6] filter, p[8]
 * and p[9] sort, p[10] note, p[26] counts), and getdata writes back to the same positions. In
 * folder mode, setdir splits txtDir.Text on tabs and calls setdir2 and setlist for each folder,
 * reading from disk or from the owner's saved listing. timer1_Tick rescans with a doubling
 * interval and reloads when names or times differ. In note mode the list holds note titles and
 * txt_comment edits the owner's dtlMemo, while launching, copy, move, delete and rename go through
 * execute, exec and copymove, with shared state kept in the admin table.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Microsoft.VisualBasic.FileIO;
using System.ComponentModel;
using System.Text;

namespace NijigenFiler
{
    /// <summary>
    /// The form runs in folder mode when selectMemo is empty and in note mode otherwise, and most
    /// handlers branch on that test.
    /// </summary>
    public class Filer1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each window reads its saved row as detail.ary1[detail.get_0(detail_str)], a string
        /// array, and its comment or note titles from detail.ary2 at the same index.
        /// </summary>
        public datadetail detail;
        /// <summary>
        /// Key of this window's row in detail; BtnDel_Click removes the row by this key.
        /// </summary>
        public string detail_str;
        /// <summary>
        /// Table shared with the owner form. It holds options such as filters, the interval,
        /// extension programs and menu entries, and cross-form state such as the refresh flag,
        /// stored copy or cut paths and the preview window.
        /// </summary>
        private Hashtable admin;
        /// <summary>
        /// Maps note title to note text. It is filled from the owner's dtlMemo in note mode and
        /// updated on each edit, so switching notes reads the text from here.
        /// </summary>
        private Hashtable htMemo = new Hashtable();
        /// <summary>
        /// Built in the constructor from admin keys starting with "filter". deffilter1 gets the
        /// tail of each key whose value equals チェック時 and is applied only when admin has
        /// "oyafilter"; deffilter2 gets every other tail and is always applied. Each tail is padded
        /// with spaces, so "filterABC" adds " ABC ".
        /// </summary>
        private string deffilter1 = "";
        private string deffilter2 = "";
        /// <summary>
        /// False when the saved row has "hide" at p[27]; getdata saves the live Visible state, not
        /// this field.
        /// </summary>
        public bool isvsbl = true;
        /// <summary>
        /// Set in Filer1_Load. Until then getdata returns getdata2, which copies most values from
        /// the saved row instead of from the controls.
        /// </summary>
        public bool isload = false;
        /// <summary>
        /// Run counts per day: index 0 is today and index i is i days ago, 31 days in all.
        /// Filer1_Load shifts the saved counts by the days elapsed, execute increments index 0, and
        /// getdata saves them after the date.
        /// </summary>
        private int[] intrecent = new int[31];
        /// <summary>
        /// Title of the note being shown; an empty string means folder mode. It is saved at p[10].
        /// </summary>
        public string selectMemo = "";
        /// <summary>
        /// sortOrder is the sort direction (1 or -1). Column 4, the default sortColumn, holds the
        /// hidden SEQ key.
        /// </summary>
        private int sortOrder = 1;
        /// <summary>
        /// Changed by listView1_ColumnClick and saved with sortOrder at p[8] and p[9].
        /// </summary>
        private int sortColumn = 4;
        /// <summary>
        /// Titles of the notes this window lists in note mode, saved tab-joined at index 29 by
        /// getdata. addMemoKeyList keeps out empty and duplicate titles, but
        /// checkedListBox1_SelectedValueChanged rebuilds the list directly.
        /// </summary>
        private ArrayList strMemoKeyList = new ArrayList();
        /// <summary>
        /// This form only copies it from p[25] and back to index 25 of getdata.
        /// </summary>
        public string fbColor = "";
        /// <summary>
        /// Every name seen in the listed folders, filtered or not. setdir2 sorts it so that
        /// timer1_Tick can compare it entry by entry with a fresh sorted scan.
        /// </summary>
        private ArrayList crntary1 = new ArrayList();
        /// <summary>
        /// Time strings of the rows that passed the name filter only; timer1_Tick reloads when any
        /// of them is missing from a fresh scan.
        /// </summary>
        private ArrayList crntary2 = new ArrayList();
        /// <summary>
        /// For each folder read from disk, one tab-separated line per entry: name, size, time and a
        /// type digit (1 folder, 2 file). Size and time are empty for entries the filter hid.
        /// setlist reads lines in this layout from the owner's dtlFileList.
        /// </summary>
        public Hashtable ht_IniDir = new Hashtable();
        /// <summary>
        /// True until the first refreshing timer tick. While true, filter and checkbox changes do
        /// not reset the timer interval, and that first tick only lists instead of comparing.
        /// </summary>
        private bool isInit = true;
        /// <summary>
        /// Right-button state: -1 idle, 0 after a right press, 1 once a drag or menu has used that
        /// press. A drag starts only at 0 and the menu opens only at 0, so a right press that moves
        /// drags and one that does not opens the menu.
        /// </summary>
        private int mouse_move = -1;
        /// <summary>
        /// Full path of the item the context menu was opened on, or empty when nothing was
        /// selected; toolStripMenuItem1_Click passes it to execute.
        /// </summary>
        private string selectstr = "";
        /// <summary>
        /// Paths of the selection captured at a right press and dragged by listView1_MouseMove.
        /// </summary>
        private String[] dragPaths;
        /// <summary>
        /// Maps a menu label to an action. Fixed labels map to themselves and execute matches them
        /// by name; configured labels map to a program that execute starts with the item as its
        /// argument.
        /// </summary>
        private Hashtable menuActions = new Hashtable();
        /// <summary>
        /// Maps a menu label to an argument template in which %s stands for the item path; filled
        /// from admin "send3".
        /// </summary>
        private Hashtable menuTemplates = new Hashtable();
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.TextBox cmbfilter1;
        private System.Windows.Forms.Button Btn_Explore;
        public FrmBack fb;
        private System.Windows.Forms.Button Btn_mode;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Set by BtnDel_Click so that closing this window does not also close the owner.
        /// </summary>
        private bool isclose = false;
        private System.Windows.Forms.TextBox txt_comment;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Button BtnChg;
        private System.Windows.Forms.TextBox txtDir;
        /// <summary>
        /// Guard for txt_comment_TextChanged. Code that loads text into txt_comment sets it false
        /// first, so the loaded text is not written back to the note store.
        /// </summary>
        private bool txt_comment_change = false;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button BtnMulti;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label lbl_LastExecute;
        private System.Windows.Forms.Button btnMini;
        private System.Windows.Forms.Label lblCnt;
        private System.Windows.Forms.Button BtnDel;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Button Btn_Exec;
        private System.Windows.Forms.Button Btn_copy;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Button BtnAll;
        private System.Windows.Forms.CheckBox chkF;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Ignores empty titles and titles already present, so the list keeps the order of first
        /// insertion without duplicates.
        /// </summary>
        public void addMemoKeyList(string str)
        {
            if (str.Length == 0) return;
            if (!(strMemoKeyList.Contains(str)))
                strMemoKeyList.Add(str);
        }
        public Hashtable getAdmin()
        {
            return admin;
        }

        /// <summary>
        /// Reads the saved row before the form loads: filters from admin, note or folder mode from
        /// p[10], visibility from p[27], sort from p[8] and p[9], and the date checkbox from p[11].
        /// The timer starts here with the configured interval but is stopped again in note mode.
        /// </summary>
        public Filer1(datadetail d, String d_i, Hashtable h)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            this.detail = d;
            this.detail_str = d_i;
            this.admin = h;
            // The interval is set before the timer is enabled, so the first tick uses the
            // configured value and not the designer's 1500 ms.
            setInterval(true);
            this.timer1.Enabled = true;
            foreach (string key in admin.Keys)
            {
                if (key.StartsWith("filter"))
                {
                    // Substring(6) drops the six characters of "filter" and keeps the rest of the
                    // key.
                    if (((string)admin[key]).Equals("チェック時"))
                        deffilter1 += " " + key.Substring(6) + " ";
                    else
                        deffilter2 += " " + key.Substring(6) + " ";
                }
            }

            // p is this window's saved row, and the indexes used below are the same positions
            // getdata writes.
            string[] p = (string[])detail.ary1[detail.get_0(detail_str)];
            selectMemo = p[10];
            if (selectMemo == null) selectMemo = "";
            // Note mode copies the whole note store into htMemo and stops the timer, because there
            // is no folder to rescan.
            if (selectMemo.Length > 0)
            {
                this.chkF.Visible = false;
                listView1.SmallImageList = null;
                datadetail dtlMemo = ((FrmMain)admin["owner"]).dtlMemo;
                foreach (string onekey in dtlMemo.ary0)
                    htMemo[onekey] = dtlMemo.get_2(dtlMemo.get_0(onekey));
                timer1.Enabled = false;

                // The trailing tab that getdata writes leaves an empty last entry, and
                // addMemoKeyList skips it.
                string[] memoHash = detail.ary2[detail.get_0(detail_str)].ToString().Split("\t".ToCharArray());
                for (int i = 0; i < memoHash.Length; i++)
                    addMemoKeyList(memoHash[i]);
            }
            else
            {
                // In folder mode ary2 holds the comment text and p[1] holds the folders,
                // tab-separated when there are several; an empty entry falls back to C:\.
                txt_comment.Text = detail.ary2[detail.get_0(detail_str)].ToString();
                string a2 = p[1];
                if (a2 == null || a2.Length == 0) a2 = "C:\\";
                setDirDisplay(a2);
            }
            if (p[27] != null && p[27].Equals("hide"))
                isvsbl = false;

            // Defaults are set first. If p[8] parses and p[9] does not, the parsed order is kept
            // with column 4; a null entry makes int.Parse throw, which is ignored.
            sortOrder = 1; sortColumn = 4;
            try
            {
                sortOrder = int.Parse(p[8]);
                sortColumn = int.Parse(p[9]);
            }
            catch (Exception)
            {
            }
            // A null p[11] hides the date checkbox; "x" leaves it unchecked and any other value
            // checks it. The early return skips nothing, since this is the last step.
            if (p[11] == null)
            {
                this.chkF.Visible = false;
                return;
            }
            // Checking the box fires chkF_CheckedChanged, which lists the folders once before the
            // form loads.
            if (!p[11].Equals("x"))
                this.chkF.Checked = true;
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        public string gettxtDir()
        {
            return this.txtDir.Text;
        }
        /// <summary>
        /// Builds the row saved for this window, in the positions the constructor and Filer1_Load
        /// read. Index 26 is today's date followed by the 31 daily counts, separated by spaces, and
        /// indexes 12 to 24 stay null. Index 29 holds the note titles, each followed by a tab, in
        /// note mode, or the comment text in folder mode.
        /// </summary>
        public string[] getdata()
        {
            if (!isload) return getdata2();

            string count = DateTime.Now.ToString("yyyy/MM/dd");
            foreach (int c in intrecent)
                count += " " + c.ToString();
            string[] ret = new string[30];
            ret[0] = detail_str;
            ret[1] = this.txtDir.Text;
            ret[2] = Location.X.ToString();
            ret[3] = Location.Y.ToString();
            ret[4] = this.Width.ToString();
            ret[5] = this.Height.ToString();
            ret[6] = this.cmbfilter1.Text;

            ret[7] = this.splitContainer1.SplitterDistance.ToString();
            ret[8] = sortOrder.ToString();
            ret[9] = sortColumn.ToString();
            ret[10] = selectMemo;
            ret[11] = this.chkF.Checked ? "o" : "x";
            ret[25] = fbColor;
            ret[26] = count;
            ret[27] = this.Visible ? "show" : "hide";
            ret[28] = this.lbl_LastExecute.Text;
            if (selectMemo.Length > 0)
            {
                string str = "";
                foreach (string s in strMemoKeyList)
                {
                    str += s + "\t";
                }
                ret[29] = str;
            }
            else
                ret[29] = this.txt_comment.Text;

            return ret;
        }
        /// <summary>
        /// Used before Filer1_Load has run. It returns the saved row almost unchanged, except that
        /// the position comes from fb and the sort fields and note title come from the current
        /// fields. The array has 30 entries, like getdata's.
        /// </summary>
        public string[] getdata2()
        {
            string[] p = (string[])detail.ary1[detail.get_0(detail_str)];
            return new string[]{ detail_str, p[1], fb.Location.X.ToString(),
                                 fb.Location.Y.ToString(), p[4], p[5], p[6], p[7], sortOrder.ToString(), sortColumn.ToString(), selectMemo, p[11],
                                 null, null, null, null, null, null, null, null, null, null, null, null, null, p[25], p[26], p[27], p[28],
                                 detail.ary2[detail.get_0(detail_str)].ToString()
            };
        }

        /// <summary>
        /// Keeps only the space-separated tokens that start with ^, each followed by one space; for
        /// example " ^a b ^c " gives "^a ^c ".
        /// </summary>
        public string delfilter(string strin)
        {
            string[] strs = strin.Split(" ".ToCharArray());
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (String str in strs)
            {
                if (str.StartsWith("^"))
                {
                    sb.Append(str);
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Relists the folders in txtDir.Text. A hidden list is shown first only if
        /// Util.istextfilter accepts the folder text against the ^ tokens of the default filters.
        /// Otherwise setdir2 lists nothing on this call, although setdir(string) shows the list
        /// again at its end.
        /// </summary>
        public void setdir()
        {
            string da = deffilter2;
            if (admin.Contains("oyafilter")) da += deffilter1;
            if (!listView1.Visible && Util.istextfilter(this.txtDir.Text, delfilter(da)))
            listView1.Visible = true;
            setdir(this.txtDir.Text);
        }

        /// <summary>
        /// Adds the entries of one folder whose names pass strfilter. Unless admin "newopen" is
        /// true, the owner's saved listing for the path is used when it is not empty, and the disk
        /// is not read. Each row holds name, size, time, folder path, and a SEQ key made of the
        /// type digit followed by the name.
        /// </summary>
        private void setlist(string path, string strfilter)
        {
            Hashtable iconList = (Hashtable)admin["iconList"];
            FrmMain fm = (FrmMain)admin["owner"];
            string txtdt = null;
            // When the date box is checked, a row is kept if its time is shorter than ten
            // characters or its first ten characters (yyyy/MM/dd) are not below the owner's
            // getTxtDt string, compared as text.
            if (chkF.Checked)
                txtdt = fm.getTxtDt();

            if (!(bool)admin["newopen"])
            {
                string datahistory = fm.dtlFileList.get_2(fm.dtlFileList.get_0(path));
                if (datahistory.Length > 0)
                {
                    // Splitting on \r and on \n separately leaves empty strings between lines,
                    // which the length check skips.
                    string[] his = datahistory.Split("\r\n".ToCharArray());
                    foreach (String str in his)
                    {
                        if (str.Length > 0)
                        {
                            String[] aryst = str.Split("\t".ToCharArray());
                            crntary1.Add(aryst[0]);
                            if (Util.istextfilter(aryst[0], strfilter))
                            {
                                ListViewItem item = new ListViewItem(aryst[0]);
                                item.SubItems.Add(aryst[1]);
                                item.SubItems.Add(aryst[2]);
                                crntary2.Add(aryst[2]);
                                item.SubItems.Add(path);
                                item.SubItems.Add(aryst[3] + aryst[0]);
                                // Any name with no dot bypasses the date test. The time is added
                                // to crntary2 even when the date test drops the row.
                                if (txtdt == null || aryst[2].Length < 10 ||txtdt.CompareTo(aryst[2].Substring(0, 10)) <= 0
                                         || !aryst[0].Contains("."))
                                    listView1.Items.Add(item);
                            }
                        }
                    }
                    // The saved listing replaces the disk read completely, and ht_IniDir is not
                    // updated for this path.
                    return;
                }
            }
            ArrayList al = new ArrayList();
            DirectoryInfo dir = new DirectoryInfo(path);
            // Folders are added before files. Folders get image 0 and an empty size and are not
            // filtered by date on this path.
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                crntary1.Add(d.Name);
                if (Util.istextfilter(d.Name, strfilter))
                {
                    String s = d.LastWriteTime.ToString("yyyy/MM/dd HH:mm");
                    string size = "";
                    ListViewItem item = new ListViewItem(d.Name);
                    item.SubItems.Add(size);
                    item.ImageIndex = 0;
                    crntary2.Add(s);
                    item.SubItems.Add(s);
                    item.SubItems.Add(path);
                    item.SubItems.Add("1" + d.Name);
                    listView1.Items.Add(item);
                    al.Add(d.Name + "\t" + size + "\t" + s + "\t" + "1");
                }
                else
                {
                    // Entries hidden by the filter are still recorded, with empty size and time,
                    // so ht_IniDir keeps the whole folder.
                    al.Add(d.Name + "\t" + "" + "\t" + "" + "\t" + "1");
                }
            }
            foreach (FileInfo ff in dir.GetFiles())
            {
                crntary1.Add(ff.Name);
                if (Util.istextfilter(ff.Name, strfilter))
                {
                    ListViewItem item = new ListViewItem(ff.Name);
                    String size = "";
                    // Sizes are whole kilobytes rounded down: 5,000,000 bytes gives 4882 and shows
                    // "4,882 KB". Files of 1024 bytes or less, empty files included, show "1 KB".
                    if (ff.Length > 1024)
                    {
                        size = string.Format("{0:###,###,##0} KB", ff.Length / 1024);
                    }
                    else
                    {
                        size = "1 KB";
                    }
                    item.SubItems.Add(size);
                    String lwt = ff.LastWriteTime.ToString("yyyy/MM/dd HH:mm");
                    item.SubItems.Add(lwt);
                    crntary2.Add(lwt);
                    item.SubItems.Add(path);
                    item.SubItems.Add("2" + ff.Name);
                    // Icons are cached in imageList1 by extension, taken from admin's iconList
                    // when it has one and otherwise extracted from this file. A failed extraction
                    // is ignored, and the item still gets the key.
                    if (!(imageList1.Images.Keys.Contains(ff.Extension)))
                    {
                        try
                        {
                            if (iconList.ContainsKey(ff.Extension))
                            {
                                imageList1.Images.Add(ff.Extension, (Icon)iconList[ff.Extension]);
                            }
                            else
                            {
                                Icon _icon = Icon.ExtractAssociatedIcon(ff.FullName);
                                imageList1.Images.Add(ff.Extension, _icon);
                            }
                        }
                        catch
                        {
                        }
                    }
                    item.ImageKey = ff.Extension;
                    if (txtdt == null || lwt.Length < 10 || txtdt.CompareTo(lwt.Substring(0, 10)) <= 0)
                        listView1.Items.Add(item);
                    al.Add(ff.Name + "\t" + size + "\t" + lwt + "\t" + "2");
                }
                else
                {
                    al.Add(ff.Name + "\t" + "" + "\t" + "" + "\t" + "2");
                }
            }
            // Each disk read replaces the record for this path.
            ht_IniDir[path] = al;
        }

        /// <summary>
        /// Clears the list and refills it for the current state: the checklist of all notes when
        /// checkedListBox1 is visible, the note titles in note mode, or each existing folder of the
        /// tab-separated path otherwise. If reading a folder fails, setdir2 hides the list, and
        /// later folders are skipped because setdir2 returns early for a hidden list. The last step
        /// then shows the list with whatever was added.
        /// </summary>
        private void setdir(string path)
        {
            listView1.Items.Clear();
            if (checkedListBox1.Visible)
            {
                checkedListBox1.Items.Clear();
                FrmMain fm = (FrmMain)admin["owner"];
                // Titles already in strMemoKeyList are added checked; other titles appear only if
                // they match the filter built from the owner's getTxtNew text.
                foreach (string str in fm.dtlMemo.ary0)
                {
                    if (strMemoKeyList.Contains(str))
                    {
                        checkedListBox1.Items.Add(str);
                        checkedListBox1.SetItemChecked(checkedListBox1.Items.Count - 1, true);
                    }
                    else
                    {
                        string txtMemo = fm.getTxtNew();
                        string filter = getFilter(txtMemo);
                        if (Util.istextfilter(str, filter))
                        {
                            checkedListBox1.Items.Add(str);
                        }
                    }
                }
            }
            else if (selectMemo.Length > 0)
            {
                foreach (string str in strMemoKeyList)
                {
                    string filter = getFilter("");
                    if (Util.istextfilter(str, filter))
                    {
                        ListViewItem item = new ListViewItem(str);
                        item.SubItems.Add(""); item.SubItems.Add(""); item.SubItems.Add(""); item.SubItems.Add("3");
                        listView1.Items.Insert(0, item);
                    }
                }
                // With nothing listed, selectMemo becomes メモ. Any current title missing from
                // strMemoKeyList is added to it before its text is loaded.
                if (listView1.Items.Count == 0)
                {
                    selectMemo = "メモ";
                }
                if (!(strMemoKeyList.Contains(selectMemo)) && !selectMemo.Equals("memo"))
                    addMemoKeyList(selectMemo);
                // The guard is off while the text loads, so txt_comment_TextChanged does not store
                // the loaded text back.
                txt_comment_change = false;
                if (htMemo.ContainsKey(selectMemo))
                    txt_comment.Text = htMemo[selectMemo].ToString();
                this.Text = selectMemo;
                txt_comment_change = true;
            }
            else
            {
                // The scan state is rebuilt from scratch here, and setdir2 fills it for each
                // folder in turn.
                crntary1.Clear();
                crntary2.Clear();
                setDirDisplay(path);
                foreach (String newpath in path.Split("\t".ToCharArray()))
                {
                // Empty or missing folder entries are skipped without error.
                if (newpath.Length > 0 && Directory.Exists(newpath))
                        setdir2(newpath);
                }
            }
            if (!listView1.Visible)
                listView1.Visible = true;
        }
        /// <summary>
        /// Stores the folder text and sets up the toolbar for the mode. With several tab-separated
        /// folders, the title is the first folder and BtnMulti is shown. The title is also the
        /// target folder for paste, new folder, rename and copy-path, so it decides where those
        /// act.
        /// </summary>
        private void setDirDisplay(string path)
        {
            this.txtDir.Text = path;
            if (selectMemo.Length > 0)
            {
                BtnAll.Visible = true;
                BtnMulti.Visible = false;
                chkF.Visible = false;
                return;
            }
            chkF.Visible = true;
            BtnAll.Visible = false;
            if (path.Contains("\t"))
            {
                String[] strary = (this.txtDir.Text).Split("\t".ToCharArray());
                this.Text = strary[0];
                BtnMulti.Visible = true;
            }
            else
            {
                this.Text = path;
                BtnMulti.Visible = false;
            }
        }

        /// <summary>
        /// Lists one folder. In browse mode (Btn_mode black), a ".." row with SEQ 00 is put first
        /// while the list is still empty, so with several folders it appears once. The filter uses
        /// the owner's getTxtNew text, or the filter box when that is empty. Any exception hides
        /// the list.
        /// </summary>
        private void setdir2(string path)
        {
            if (!listView1.Visible)
                return;
            if (path == null || path.Length == 0)
                path = "C:\\";

            try
            {
                if (Btn_mode.BackColor == System.Drawing.Color.Black)
                {
                    if (listView1.Items.Count == 0)
                    {
                        ListViewItem item = new ListViewItem("..");
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        item.SubItems.Add("00");
                        listView1.Items.Insert(0, item);
                    }
                }
                FrmMain fm = (FrmMain)admin["owner"];

                setlist(path, getFilter(fm.getTxtNew()));
                // crntary1 is sorted so that timer1_Tick can compare it by index with its own
                // sorted scan.
                crntary1.Sort();
                this.listView1.AutoResizeColumn(0, System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
                this.listView1.AutoResizeColumn(1, System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
                this.listView1.AutoResizeColumn(2, System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
                // Assigning a new comparer re-sorts the list by the saved column and order.
                this.listView1.ListViewItemSorter = new ListViewItemComparer(sortColumn, sortOrder);
            }
            catch
            {
                listView1.Visible = false;
            }
        }
        /// <summary>
        /// Combines the default filters with str, or with the filter box when str is empty, and
        /// trims the result. With deffilter2 " a ", an empty str and box text "b", this builds " a
        /// b " and returns "a  b". deffilter1 is appended only when admin has "oyafilter".
        /// </summary>
        public string getFilter(string str)
        {
            string retstr = deffilter2;
            if (str.Length > 0)
                retstr += " " + str + " ";
            else
                retstr += " " + this.cmbfilter1.Text + " ";
            if (admin.Contains("oyafilter")) retstr += deffilter1;
            return retstr.Trim();
        }

        /// <summary>
        /// Finishes setup from the saved row. It lays out the buttons for the mode, lists the
        /// contents, and restores the filter text, bounds, splitter, last-run label and daily
        /// counts. Setting cmbfilter1.Text after setdir fires cmbfilter1_TextChanged, which lists
        /// again when the text differs.
        /// </summary>
        private void Filer1_Load(object sender, System.EventArgs e)
        {
            this.isload = true;
            string[] p = (string[])detail.ary1[detail.get_0(detail_str)];
            if (selectMemo.Length == 0)
            {
                this.Btn_Exec.Visible = false;
                this.Btn_copy.Visible = false;
                txt_comment.Text = detail.ary2[detail.get_0(detail_str)].ToString();
                string a2 = p[1];
                if (a2 == null || a2.Length == 0) a2 = "C:\\";
                setDirDisplay(a2);
            }
            else
            {
                this.BtnChg.Text = "新";
                this.Btn_Exec.Visible = true;
                // In note mode the run and copy buttons take the places of Btn_mode and
                // Btn_Explore, and columns 1 to 4 get zero width so only titles show.
                this.Btn_Exec.SetBounds(Btn_mode.Location.X, Btn_mode.Location.Y, Btn_mode.Width, Btn_mode.Height);
                this.Btn_copy.Visible = true;
                this.Btn_copy.SetBounds(Btn_Explore.Location.X, Btn_Explore.Location.Y, Btn_Explore.Width, Btn_Explore.Height);
                this.Btn_mode.Visible = false;
                this.Btn_Explore.Visible = false;
                listView1.Columns[1].Width = 0;
                listView1.Columns[2].Width = 0;
                listView1.Columns[3].Width = 0;
                listView1.Columns[4].Width = 0;
                listView1.HeaderStyle = ColumnHeaderStyle.None;
                this.splitContainer1.SplitterDistance = this.Height / 3;
            }
            setdir();
            this.cmbfilter1.Text = p[6];
            try
            {
                fbColor = p[25];
                // Any parse failure jumps to the catch block and skips every restore after it,
                // including the counts.
                int l = Int32.Parse(p[2]);
                int t = Int32.Parse(p[3]);
                int w = Int32.Parse(p[4]);
                int h = Int32.Parse(p[5]);
                // Bounds apply only when all four values are above -10. When fb exists, the window
                // is placed at fb's position with the saved size.
                if (l > -10 && t > -10 && w > -10 && h > -10)
                {
                    if (fb != null)
                        this.SetBounds(fb.Location.X, fb.Location.Y, w, h);
                    else
                        this.SetBounds(l, t, w, h);
                }
                // The splitter is restored only if it leaves more than 10 pixels below it. With h
                // 300, p[7] 250 leaves 50 and is applied; p[7] 295 leaves 5 and is not.
                if (h - (int.Parse(p[7])) > 10)
                    this.splitContainer1.SplitterDistance = int.Parse(p[7]);
                lbl_LastExecute.Text = p[28];
                if (lbl_LastExecute.Text.Length == 0) lbl_LastExecute.Text = "最終実行日";
                if (p[27].Equals("hide"))
                    isvsbl = false;
                // p[26] is a date followed by counts, shifted by the whole days since that date.
                // If it was saved two days ago, saved counts 0 to 28 go to intrecent 2 to 30, the
                // last two are dropped, and intrecent 0 and 1 stay 0. After 31 days or more
                // nothing is kept, and lblCnt shows the sum of what was kept.
                string intreStr = p[26];
                int sumcnt = 0;
                if (intreStr.Length > 0)
                {
                    string[] intreStrs = intreStr.Split(" ".ToCharArray());
                    TimeSpan ts = DateTime.Now - DateTime.ParseExact(intreStrs[0], "yyyy/MM/dd", null);
                    int tsdays = ts.Days;
                    int idx = 1;
                    for (int i = tsdays; i < intrecent.Length; i++)
                    {
                        intrecent[i] = int.Parse(intreStrs[idx]);
                        sumcnt += intrecent[i];
                        idx++;
                    }
                }
                lblCnt.Text = sumcnt.ToString();
            }
            catch
            {
                // On failure in folder mode, the splitter moves to the form height, which
                // collapses the comment pane.
                if (selectMemo.Length == 0)
                this.splitContainer1.SplitterDistance = this.Height;
            }
        }

        /// <summary>
        /// Closing this window also closes the owner unless admin has "end" or BtnDel_Click set
        /// isclose. An attached fb is closed too, and any error from that is ignored.
        /// </summary>
        private void Filer1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!(admin.ContainsKey("end")) && !isclose)
            {
                ((Form)admin["owner"]).Close();
            }
            try
            {
                if (fb != null)
                    fb.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// With init true, the interval is admin "interval" in milliseconds. It falls back to 10000
        /// when absent, unparsable or rejected by the timer, and admin "endminute2" is set when the
        /// key exists. With init false, the interval is capped at 6,000,000 and then doubled: from
        /// 10000 it goes 20000, 40000 and so on up to 5,120,000, then 10,240,000, then stays at
        /// 12,000,000.
        /// </summary>
        private void setInterval(bool init)
        {
            if (init)
            {
                if (admin != null && admin.Contains("interval"))
                {
                    admin["endminute2"] = "endminute2";
                    try
                    {
                        timer1.Interval = int.Parse((string)admin["interval"]);
                    }
                    catch (Exception)
                    {
                        timer1.Interval = 10000;
                    }
                }
                else
                    timer1.Interval = 10000;
            }
            else
            {
                if (timer1.Interval > (100 * 60 * 1000) )
                    timer1.Interval = 100 * 60 * 1000;
                timer1.Interval *= 2;
            }
        }
        /// <summary>
        /// Runs an action on str chosen by str2. First it resets the owner's end timer and the
        /// refresh interval and counts the run in today's slot, the counter label and the last-run
        /// date, so a failed action is still counted. Except for new folder, str then moves to the
        /// end of the shared recent list, and the owner closes if admin "exeend" is "end". Any
        /// exception is swallowed and skips the remaining steps.
        /// </summary>
        public void execute(string str, string str2)
        {
            try
            {
                FrmMain fm = (FrmMain)admin["owner"];
                fm.resetEndminute();
                setInterval(true);
                intrecent[0]++;
                lblCnt.Text = "" + (int.Parse(lblCnt.Text) + 1);
                lbl_LastExecute.Text = DateTime.Now.ToString("yyyy/MM/dd");
                if (str2 == null)
                {
                    // With no action, an admin entry such as "kakucho1.txt" for the lowercase
                    // extension names the program that opens str; otherwise str is passed to
                    // Process.Start alone.
                    string fex = "kakucho1" + System.IO.Path.GetExtension(str).ToLower();
                    if (admin.Contains(fex))
                    {
                        Process.Start(admin[fex].ToString(), str);
                    }
                    else
                    {
                        Process.Start(str);
                    }
                }

                else if (str2.Equals("実行"))
                {
                    Process.Start(str);
                }

                else if (str2.Equals("貼付け"))
                {
                    // Paste uses the paths and mode (0 copy, 1 move) stored by Ctrl+C or Ctrl+X,
                    // with the window title as the target folder.
                    string[] dirs = (string[])admin["copymove2"];
                    copymove(dirs, this.Text, (int)admin["copymove1"]);
                }
                else if (str2.Equals("フォルダ作成"))
                {
                    createnewdir();
                    return;
                }
                else if (str2.Equals("パスをコピー"))
                {
                    // With no item, the title folder is copied. With several rows selected, each
                    // row's folder and name are joined with CRLF, and str is not used.
                    if (str == null || str.Length == 0)
                        Clipboard.SetText(this.Text);
                    else
                    {
                        if (listView1.SelectedItems.Count == 1)
                        {
                            Clipboard.SetText(str);
                        }
                        else
                        {
                            string myclip = System.IO.Path.Combine(
                                        listView1.SelectedItems[0].SubItems[3].Text,
                                        listView1.SelectedItems[0].Text);
                            for (int i = 1; i < listView1.SelectedIndices.Count; i++)
                            {
                                myclip += "\r\n";
                                myclip += System.IO.Path.Combine(
                                        listView1.SelectedItems[i].SubItems[3].Text,
                                        listView1.SelectedItems[i].Text);
                            }
                            Clipboard.SetText(myclip);
                        }
                    }
                }
                else if (str2.Equals("Explorer"))
                {
                    // Opens the folder that contains str, not str itself.
                    string pt = System.IO.Path.GetDirectoryName(str);
                    Process.Start(pt);
                }
                else
                {
                    // Any other action is a configured program, started with str as its arguments.
                    Process.Start(str2, str);
                }
                // Removing before adding keeps a single copy of str, at the end.
                ArrayList recent = (ArrayList)admin["_recent"];
                if (recent.Contains(str))
                {
                    recent.Remove(str);
                }
                recent.Add(str);
                if (admin["exeend"].ToString().Equals("end"))
                {
                    fm.Close();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// In launch mode (Btn_mode at its normal color) the selection is executed. In browse mode
        /// ".." goes to the parent of the title folder and a folder opens in place, both clearing
        /// the filter; a file is executed. The arguments are never read, so listView1_KeyDown calls
        /// this with nulls for Enter.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                string str2 = null;
                if (listView1.SelectedItems[0].Text != "..")
                {
                    str2 = System.IO.Path.Combine(
                        listView1.SelectedItems[0].SubItems[3].Text,
                        listView1.SelectedItems[0].Text);
                }
                if (Btn_mode.BackColor == SystemColors.Control)
                {
                    execute(str2, null);
                    return;
                }
                if (listView1.SelectedItems[0].Text == "..")
                {
                    System.IO.DirectoryInfo tonext = System.IO.Directory.GetParent(this.Text);
                    if (tonext != null)
                    {
                        // Clearing a non-empty filter fires cmbfilter1_TextChanged, which relists
                        // the old folders before setdir moves to the new one.
                        cmbfilter1.Text = "";
                        setdir(tonext.FullName);
                        return;
                    }
                }
                else
                {
                    if (System.IO.Directory.Exists(str2))
                    {
                        cmbfilter1.Text = "";
                        setdir(str2);
                        return;
                    }
                    else
                    {
                        execute(str2, null);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the title folder through execute, so it counts as a run.
        /// </summary>
        public void Btn_Explore_Click(object sender, EventArgs e)
        {
            execute(this.Text, null);
        }
        /// <summary>
        /// Switches browse mode. The ".." row is added at index 0, and removed wherever the sort
        /// has put it.
        /// </summary>
        private void Btn_mode_Click(object sender, EventArgs e)
        {
            if (Btn_mode.BackColor == SystemColors.Control)
            {
                Btn_mode.BackColor = System.Drawing.Color.Black;
                ListViewItem item = new ListViewItem("..");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("00");
                listView1.Items.Insert(0, item);
            }
            else
            {
                Btn_mode.BackColor = SystemColors.Control;
                // Stops after the first match, since entering browse mode adds a single ".." row.
                foreach (ListViewItem l in listView1.Items)
                    if (l.Text == "..") { listView1.Items.Remove(l); break; }
            }
        }
            /// <summary>
            /// Each filter edit relists. After the first tick it also resets the backoff, so
            /// rescans become frequent again.
            /// </summary>
            private void cmbfilter1_TextChanged(object sender, System.EventArgs e)
        {
            if (!isInit)
                this.setInterval(true);
            setdir();
        }


        private void Filer1_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Accepting every effect leaves the choice between copy and move to listView1_DragDrop.
        /// </summary>
        private void listView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Runs a shell file operation on fromstr: 0 copies and 1 moves into tostr, 3 renames the
        /// source to tostr, and 2 sends each path to the recycle bin after a Yes/No prompt whose
        /// default is No. FOF_RENAMEONCOLLISION gives a new name when the target exists. Each path
        /// is followed by a null character and the list ends with one more, so {"a","b"} gives
        /// "a\0b\0\0". timer1_Tick runs afterwards.
        /// </summary>
        public void copymove(string[] fromstr, string tostr, int copymovedelete)
        {
            ShellShell.SHFILEOPSTRUCT op = new ShellShell.SHFILEOPSTRUCT();
            op.hwnd = this.Handle;
            if (copymovedelete == 0)
                op.wFunc = ShellShell.FOFunc.FO_COPY;
            else if (copymovedelete == 1)
                op.wFunc = ShellShell.FOFunc.FO_MOVE;
            else if (copymovedelete == 2)
            {
                if (MessageBox.Show("削除しますか？", "質問", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    for (int i = 0; i < fromstr.Length; i++)
                    {
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(
                            fromstr[i],
                            Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                            Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    }
                    // The refresh runs only after deleting; answering No returns with nothing
                    // changed.
                    timer1_Tick(null, null);
                }
                return;
            }
            else if (copymovedelete == 3)
            {
                op.wFunc = ShellShell.FOFunc.FO_RENAME;
            }
            for (int i = 0; i < fromstr.Length; i++)
            {
                op.pFrom = op.pFrom + fromstr[i] + "\0";
            }
            op.pFrom = op.pFrom + '\0';
            op.pTo = tostr;

            op.fFlags = ShellShell.FOFlags.FOF_RENAMEONCOLLISION;
            op.fAnyOperationsAborted = false;
            op.hNameMappings = IntPtr.Zero;
            op.lpszProgressTitle = "作業中・・・";
            ShellShell.SHFileOperation(ref op);
            timer1_Tick(null, null);
        }
        /// <summary>
        /// Appends every folder name and then every file name of path, with times, unfiltered and
        /// in the same time format as setlist, so timer1_Tick can compare the strings directly.
        /// </summary>
        private void getAryFile(ref ArrayList ary, ref ArrayList ary2, String path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                String s = d.LastWriteTime.ToString("yyyy/MM/dd HH:mm");
                ary.Add(d.Name);
                ary2.Add(s);
            }
            foreach (FileInfo ff in dir.GetFiles())
            {
                ary.Add(ff.Name);
                ary2.Add(ff.LastWriteTime.ToString("yyyy/MM/dd HH:mm"));
            }
        }
        /// <summary>
        /// Rescans only while admin "refresh" is true and the list is shown. Each call backs off
        /// the interval. The first call only lists; later calls compare an unfiltered scan of every
        /// folder in txtDir.Text with crntary1 and crntary2. A failed scan, such as a folder that
        /// no longer exists, hides the list, and later ticks do nothing until another action shows
        /// it. File operations also call this directly.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if ((bool)admin["refresh"])
            {
                if (listView1.Visible)
                {
                    try
                    {
                        setInterval(false);
                        if (isInit)
                        {
                            isInit = false;
                            setdir();
                            return;
                        }
                        ArrayList ary = new ArrayList();
                        ArrayList ary2 = new ArrayList();
                        foreach (String path in txtDir.Text.Split("\t".ToCharArray()))
                            getAryFile(ref ary, ref ary2, path);
                        // Sorting puts the scan in the same order setdir2 gives crntary1, so names
                        // can be compared by index.
                        ary.Sort();

                        // A different count, a changed name in sorted order, or a listed time
                        // that is no longer in ary2 causes a reload.
                        if (crntary1.Count != ary.Count)
                        {
                            setdir();
                        }
                        else
                        {
                            foreach (string d in crntary2)
                            {
                                if (!ary2.Contains(d)) { setdir(); break; }
                            }
                            for (int i = 0; i < ary.Count; i++)
                            {
                                if (crntary1[i].ToString() != ary[i].ToString())
                                {
                                    setdir();
                                    break;
                                }
                            }
                        }
                        if (!listView1.Visible)
                            listView1.Visible = true;
                    }
                    catch
                    {
                        listView1.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Activation sets the refresh flag that timer1_Tick needs, and Filer1_Deactivate clears
        /// it, so rescans run only while the window is active.
        /// </summary>
        private void Filer1_Activated(object sender, System.EventArgs e)
        {
            admin["refresh"] = true;
        }

        private void Filer1_Deactivate(object sender, System.EventArgs e)
        {
            admin["refresh"] = false;
        }

        /// <summary>
        /// Enter opens like a double-click, and Escape or Up on the first row moves to the filter
        /// box. Other keys act on the selected paths and need a selection, except Ctrl+V. Delete
        /// removes a note title or recycles files, Ctrl+C and Ctrl+X store paths and mode in admin,
        /// Ctrl+V pastes into the title folder, and F2 renames one item. Exceptions are swallowed,
        /// so Ctrl+V before any copy does nothing.
        /// </summary>
        private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    listView1_MouseDoubleClick(null, null);
                    return;
                }
                if (e.KeyCode == Keys.Escape 
                    || (listView1.SelectedItems.Count > 0 && listView1.SelectedIndices[0] == 0
                        && e.KeyCode == Keys.Up)
                    )
                {
                    cmbfilter1.Select();
                }
                if (e.KeyCode != Keys.V  || !e.Control)
                {
                if (listView1.SelectedItems.Count == 0)
                        return;
                }
                string[] strs = new string[listView1.SelectedItems.Count];
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = System.IO.Path.Combine(listView1.SelectedItems[i].SubItems[3].Text, listView1.SelectedItems[i].Text);
                }
                if (e.KeyCode == Keys.Delete)
                {
                    // In note mode the first selected title leaves strMemoKeyList. If other rows
                    // exist, the first other row becomes current before the list is rebuilt.
                    if (selectMemo.Length > 0 )
                    {
                        txt_comment_change = false;
                        string selected = listView1.SelectedItems[0].Text;
                        strMemoKeyList.Remove(selected);
                        if (listView1.Items.Count > 1)
                        {
                            foreach (ListViewItem l in listView1.Items)
                            {
                                if (!(l.Text.Equals(selected)))
                                {
                                    selectMemo = l.Text;
                                    break;
                                }
                            }
                        }
                        setdir();
                        txt_comment_change = true;
                    }
                    else
                        copymove(strs, "", 2);
                }
                else if (e.KeyCode == Keys.C && e.Control)
                {
                    admin["copymove1"] = 0;
                    admin["copymove2"] = strs;
                }
                else if (e.KeyCode == Keys.X && e.Control)
                {
                    admin["copymove1"] = 1;
                    admin["copymove2"] = strs;
                }
                else if (e.KeyCode == Keys.V && e.Control)
                {
                    strs = (string[])admin["copymove2"];
                    copymove(strs, this.Text, (int)admin["copymove1"]);
                }
                else if (e.KeyCode == Keys.F2 && listView1.SelectedItems.Count == 1)
                {
                    FrmText ft = new FrmText(listView1.SelectedItems[0].Text, "ファイル名変更");
                    ft.ShowDialog();
                    if (ft.retstr.Length > 0)
                        copymove(strs, System.IO.Path.Combine(this.Text, ft.retstr), 3);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the list below the 24-pixel button row and filling the panel; in note mode the
        /// title column takes the list width less 10.
        /// </summary>
        private void splitContainer1_Panel1_Resize(object sender, System.EventArgs e)
        {
            this.listView1.SetBounds(0, 24, this.splitContainer1.Panel1.Width, this.splitContainer1.Panel1.Height - 24);
            if (selectMemo.Length > 0) this.listView1.Columns[0].Width = listView1.Width - 10;
        }

        /// <summary>
        /// Down moves focus to the list with only the first row selected and focused; Escape clears
        /// the filter, which relists.
        /// </summary>
        private void cmbfilter1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (this.listView1.Items.Count > 0)
                {
                    for (int i = 0; i < this.listView1.Items.Count; i++)
                    {
                        this.listView1.Items[i].Selected = false;
                        this.listView1.Items[i].Focused = false;
                    }
                    this.listView1.Select();
                    this.listView1.Items[0].Selected = true;
                    this.listView1.Items[0].Focused = true;
                    this.listView1.Items[0].EnsureVisible();
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                cmbfilter1.Text = "";
            }
        }

        /// <summary>
        /// Dropped files go into the title folder, copied when Ctrl is held (bit 8 of KeyState) and
        /// moved otherwise. A window that started the drag recorded itself in admin "copymove3"; it
        /// is relisted here and the entry removed.
        /// </summary>
        private void listView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] strs = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (strs.Length != 0)
                {
                    if ((e.KeyState & 8) == 8)
                    {
                        copymove(strs, this.Text, 0);
                    }
                    else
                    {
                        copymove(strs, this.Text, 1);
                    }

                    Filer1 f = (Filer1)admin["copymove3"];
                    if (f != null)
                    {
                        f.setdir();
                        admin.Remove("copymove3");
                    }
                }
            }
        }

        /// <summary>
        /// Only the right button starts the drag-or-menu sequence, and the selected paths are
        /// captured at the press for a possible drag.
        /// </summary>
        private void listView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mouse_move = -1;
            if (e.Button == MouseButtons.Right)
            {
                mouse_move = 0;
                if (listView1.SelectedItems.Count > 0)
                {
                    dragPaths = new string[listView1.SelectedItems.Count];
                    for (int i = 0; i < dragPaths.Length; i++)
                    {
                        dragPaths[i] = System.IO.Path.Combine(listView1.SelectedItems[i].SubItems[3].Text, listView1.SelectedItems[i].Text);
                    }
                }
            }
        }

        /// <summary>
        /// In folder mode, clicking a single folder shows it in the preview window if one already
        /// exists.
        /// </summary>
        private void listView1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count == 1 && selectMemo.Length == 0 && admin.Contains("FrmPrev"))
            {
                string str = System.IO.Path.Combine(
                                listView1.SelectedItems[0].SubItems[3].Text,
                                listView1.SelectedItems[0].Text);
                if (System.IO.Directory.Exists(str))
                {
                    FrmPrev f = (FrmPrev)admin["FrmPrev"];
                    f.setdirs(str);
                }
            }
        }

        /// <summary>
        /// Marking Escape handled stops the text box from processing that key press any further.
        /// </summary>
        private void cmbfilter1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
                e.Handled = true;
        }

        private void listView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // No selection gives folder actions. A selected folder opens a new window for it. A
            // selected file gives a menu of actions, each one resolved through menuActions.
            if (e.Button == MouseButtons.Right && mouse_move == 0)
            {
                mouse_move = 1;
                    // Emptying menuActions stops labels from an earlier menu from resolving.
                    menuActions.Clear();
                    contextMenuStrip1.Items.Clear();
                if (listView1.SelectedItems.Count == 0)
                {
                    selectstr = "";
                    ToolStripMenuItem item = new ToolStripMenuItem("フォルダ作成");
                    ToolStripMenuItem item1 = new ToolStripMenuItem("パスをコピー");
                    ToolStripMenuItem item2 = new ToolStripMenuItem("貼付け");
                    item.Click += new EventHandler(toolStripMenuItem1_Click);
                    item1.Click += new EventHandler(toolStripMenuItem1_Click);
                    item2.Click += new EventHandler(toolStripMenuItem1_Click);
                    menuActions["フォルダ作成"] = "フォルダ作成";
                    menuActions["パスをコピー"] = "パスをコピー";
                    menuActions["貼付け"] = "貼付け";
                    contextMenuStrip1.Items.Add(item);
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items.Add(item2);
                    contextMenuStrip1.Show(this, new Point(e.X, e.Y));
                }
                else
                {
                    // Nothing is shown when the selected path is neither an existing folder nor an
                    // existing file.
                    selectstr = System.IO.Path.Combine(
                                    listView1.SelectedItems[0].SubItems[3].Text,
                                    listView1.SelectedItems[0].Text);
                    // クリックしているのは、「フォルダ」の場合……
                    if (System.IO.Directory.Exists(selectstr))
                    {
                        // A folder gets no menu; its path goes to the owner's Btn_new_Click_Start,
                        // and settxtnew is called with an empty string.
                        FrmMain fm = (FrmMain)admin["owner"];
                        fm.Btn_new_Click_Start(selectstr);
                        fm.settxtnew("");
                        return;
                    }
                    else if (System.IO.File.Exists(selectstr))
                    {
                        string ex = System.IO.Path.GetExtension(selectstr).ToLower();
                        ToolStripMenuItem item = new ToolStripMenuItem("実行");
                        ToolStripMenuItem item0 = new ToolStripMenuItem("Explorer");
                        ToolStripMenuItem item1 = new ToolStripMenuItem("パスをコピー");
                        item.Click += new EventHandler(toolStripMenuItem1_Click);
                        item0.Click += new EventHandler(toolStripMenuItem1_Click);
                        item1.Click += new EventHandler(toolStripMenuItem1_Click);
                        contextMenuStrip1.Items.Add(item);
                        contextMenuStrip1.Items.Add(item0);
                        contextMenuStrip1.Items.Add(item1);
                        menuActions["実行"] = "実行";
                        menuActions["Explorer"] = "Explorer";
                        menuActions["パスをコピー"] = "パスをコピー";
                        // send2 labels, send1 programs and send3 templates are read by the same
                        // index, so send1 and send3 need at least as many entries as send2.
                        if (admin.Contains("send2"))
                        {
                            ArrayList labels = (ArrayList)admin["send2"];
                            ArrayList templates = (ArrayList)admin["send3"];
                            ArrayList programs = (ArrayList)admin["send1"];
                            int count = 0;
                            foreach (string label in labels)
                            {
                                // send2, send1 and send3 are parallel lists: label, program, and
                                // an argument template.
                                menuActions[label] = programs[count].ToString();
                                menuTemplates[label] = templates[count].ToString();
                                item = new ToolStripMenuItem(label);
                                item.Click += new EventHandler(toolStripMenuItem1_Click);
                                contextMenuStrip1.Items.Add(item);
                                count++;
                            }
                        }

                        // Extension entries come from admin "kakucho3" plus the lowercase
                        // extension (labels) and "kakucho2" plus it (programs), read by the same
                        // index; they add no template.
                        if (admin.Contains("kakucho3" + ex))
                        {
                            ArrayList labels = (ArrayList)admin["kakucho3" + ex];
                            ArrayList programs = (ArrayList)admin["kakucho2" + ex];
                            int count = 0;
                            foreach (string label in labels)
                            {
                                menuActions[label] = programs[count++].ToString();
                                item = new ToolStripMenuItem(label);
                                item.Click += new EventHandler(toolStripMenuItem1_Click);
                                contextMenuStrip1.Items.Add(item);
                            }
                        }

                        contextMenuStrip1.Show(this, new Point(e.X, e.Y));
                    }
                }

            }
        }

        /// <summary>
        /// The first move after a right press drags the captured paths, offering copy if Ctrl is
        /// down and move otherwise. This window is recorded in admin "copymove3" first so the drop
        /// target can relist it. DoDragDrop returns only when the drag ends.
        /// </summary>
        private void listView1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouse_move == 0)
            {
                mouse_move = 1;
                DataObject data = new DataObject(DataFormats.FileDrop, dragPaths);
                admin["copymove3"] = this;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    listView1.DoDragDrop(data, DragDropEffects.Copy);
                else
                    listView1.DoDragDrop(data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// The item text, which ToolStripItem.ToString returns, picks the action. A label with a
        /// template puts the path, quoted if it has a space, in place of %s: template "-o %s" with
        /// path C:\a b\c.txt gives -o "C:\a b\c.txt". Other labels pass the path unchanged.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            string tmpstr = sender.ToString();
            string tmpstr2 = selectstr;
            if (menuTemplates.Contains(tmpstr))
            {
                if (tmpstr2.Contains(" "))
                    tmpstr2 = "\"" + tmpstr2 + "\"";
                tmpstr2 = menuTemplates[tmpstr].ToString().Replace("%s", tmpstr2);
            }
            execute(tmpstr2, menuActions[sender.ToString()].ToString());
        }

        /// <summary>
        /// Acts only on a single selection. In note mode it switches the current note and loads its
        /// text from htMemo, or empty text. In folder mode a file is shown in the preview window,
        /// which is created and stored in admin "FrmPrev" on first use. Focus then returns here,
        /// and with several folders the title becomes the item's folder, so paste and new folder
        /// act there.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 1)
            {
                if (selectMemo.Length > 0)
                {
                    selectMemo = listView1.SelectedItems[0].Text;
                    txt_comment_change = false;
                    this.Text = selectMemo;
                    if (htMemo.ContainsKey(selectMemo))
                        txt_comment.Text = htMemo[selectMemo].ToString();
                    else
                        txt_comment.Text = "";
                    txt_comment_change = true;
                }
                else
                {
                    String strdir = listView1.SelectedItems[0].SubItems[3].Text;
                    String str = System.IO.Path.Combine(
                        strdir,
                        listView1.SelectedItems[0].Text);
                    if (System.IO.File.Exists(str))
                    {
                        if (!(admin.Contains("FrmPrev")))
                        {
                            FrmPrev f = new FrmPrev(admin);
                            f.Show();
                            admin["FrmPrev"] = f;
                        }
                        ((FrmPrev)admin["FrmPrev"]).setfile(str);
                    }
                    this.Focus();
                    if (this.BtnMulti.Visible && strdir.Length > 0)
                        this.Text = strdir;
                }
            }
        }

        /// <summary>
        /// Forwards the chosen title only while in note mode.
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectMemo.Length > 0)
                listView1_Selected_IndexChanged(checkedListBox1.SelectedItem.ToString());
        }
        /// <summary>
        /// Switches the current note to newstr, with the save guard off while its text loads.
        /// </summary>
        private void listView1_Selected_IndexChanged(string newstr)
        {
            this.selectMemo = newstr;
            txt_comment_change = false;
            this.Text = selectMemo;
            // A note made in another window after this one loaded is read from the owner's store.
            datadetail dtlMemo = ((FrmMain)admin["owner"]).dtlMemo;
            txt_comment.Text = htMemo.ContainsKey(selectMemo) ? htMemo[selectMemo].ToString() : dtlMemo.get_2(dtlMemo.get_0(selectMemo));
            txt_comment_change = true;
        }

        /// <summary>
        /// Asks for a name and creates that folder under the title folder; an empty answer or an
        /// existing folder does nothing. Errors from CreateDirectory are not caught here, but the
        /// call from execute is inside execute's try block.
        /// </summary>
        private void createnewdir()
        {
            FrmText ft = new FrmText("", "フォルダ作成");
            ft.ShowDialog();
            if (ft.retstr.Length > 0)
            {
                if (!Directory.Exists(System.IO.Path.Combine(this.Text, ft.retstr)))
                {
                    Directory.CreateDirectory(System.IO.Path.Combine(this.Text, ft.retstr));
                    timer1_Tick(null, null);
                }
            }
        }

        private void BtnDir_Click(object sender, EventArgs e)
        {
            createnewdir();
        }

        /// <summary>
        /// In note mode the dialog asks for a new title, which is listed, made current and added to
        /// strMemoKeyList. In folder mode the answer replaces the folder list, one folder per line,
        /// so lines C:\a and D:\b become "C:\a\tD:\b"; the folders are then listed and rescanned.
        /// </summary>
        private void BtnChg_Click(object sender, EventArgs e)
        {
            FrmText ft = null;
            if (selectMemo.Length > 0)
                ft = new FrmText(txtDir.Text, "新規メモのタイトル");
            else ft = new FrmText(txtDir.Text, "親フォルダ変更");
            ft.ShowDialog();
            if (ft.retstr.Length > 0)
            {
                if (selectMemo.Length > 0)
                {
                    txt_comment_change = false;
                    ListViewItem item = new ListViewItem(ft.retstr);
                    item.SubItems.Add(""); item.SubItems.Add(""); item.SubItems.Add(""); item.SubItems.Add("3");
                    listView1.Items.Insert(0, item);
                    selectMemo = ft.retstr;
                    addMemoKeyList(selectMemo);
                    this.Text = selectMemo;
                    txt_comment_change = true;
                }
                else
                {
                    this.listView1.Visible = true;
                    this.setdir(ft.retstr.Replace("\r\n", "\t"));
                    this.timer1_Tick(null, null);
                }
            }
        }

        /// <summary>
        /// Rotates the folder list one step, dropping empty entries: "A\tB\tC" becomes "B\tC\tA",
        /// and the title becomes B, which makes B the target folder. The rows are not relisted,
        /// since txtDir_TextChanged does nothing.
        /// </summary>
        private void BtnMulti_Click(object sender, EventArgs e)
        {
            string[] ary = txtDir.Text.Split("\t".ToCharArray());
            string result = "";
            for (int i = 1; i < ary.Length; i++)
            {
                if (ary[i].Length > 0)
                {
                    if (result.Length > 0) result += "\t";
                    result += ary[i];
                }
            }
            if (result.Length > 0)
                result += "\t";
            result += ary[0];
            this.Text = ary[1];
            txtDir.Text = result;
        }

        private void btnMini_Click(object sender, EventArgs e)
        {
            mini();
        }
        /// <summary>
        /// Creates an FrmBack labeled with the comment text, or, when that is empty, with the last
        /// segment of the title (C:\a\b gives b), and keeps it in fb. Filer1_Load and getdata2 then
        /// take the window position from fb.
        /// </summary>
        public void mini()
        {
            if (txt_comment.Text.Length == 0)
                fb = new FrmBack(System.IO.Path.GetFileName(this.Text), this);
            else
                fb = new FrmBack(txt_comment.Text, this);
        }
        /// <summary>
        /// Closes the owner form, not only this window.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            ((Form)admin["owner"]).Close();
        }
        /// <summary>
        /// Removes this window's row from detail, then closes without closing the owner.
        /// </summary>
        private void BtnDel_Click(object sender, EventArgs e)
        {
            isclose = true;
            detail.delete(detail_str);
            this.Close();
        }

        /// <summary>
        /// Closes fb once the visible window is more than 20 pixels from it, adding the x and y
        /// distances: a move of 15 right and 10 down gives 25 and closes it.
        /// </summary>
        private void Filer1_Move(object sender, EventArgs e)
        {
            if (fb != null && this.Visible)
            {
                int x = Location.X - fb.Location.X;
                int y = Location.Y - fb.Location.Y;
                if (x < 0) x = -x;
                if (y < 0) y = -y;
                if (x + y > 20)
                {
                    fb.Close();
                    fb = null;
                }
            }
        }

        /// <summary>
        /// Clicking the sorted column reverses the order, and another column starts ascending. The
        /// new comparer re-sorts, and getdata saves both values.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (sortColumn == e.Column)
                sortOrder = -sortOrder;
            else
            {
                sortColumn = e.Column;
                sortOrder = 1;
            }
            this.listView1.ListViewItemSorter = new ListViewItemComparer(e.Column, sortOrder);
        }

        /// <summary>
        /// Only in note mode with the guard on: each change writes the full text to htMemo and to
        /// the owner's dtlMemo under the current title. Folder-mode comments are saved only through
        /// index 29 of getdata.
        /// </summary>
        private void txt_comment_TextChanged(object sender, EventArgs e)
        {
            if (txt_comment_change && selectMemo.Length > 0)
            {
                htMemo[selectMemo] = txt_comment.Text;
                datadetail dtlMemo = ((FrmMain)admin["owner"]).dtlMemo;
                String[] key = new String[1];
                key[0] = selectMemo;
                dtlMemo.update(key, txt_comment.Text);
            }
        }

        /// <summary>
        /// A line naming an item of the owner's project combo box opens that project. Otherwise the
        /// first space splits program from arguments, and a line that starts with a quote takes the
        /// program up to the next quote. So "\"C:\a b\x.exe\" -v" starts C:\a b\x.exe with " -v",
        /// "prog a.txt" starts prog with a.txt, and a line with no space is started whole.
        /// Exceptions reach the caller.
        /// </summary>
        private void exec(String str)
        {
            FrmMain f = (FrmMain)admin["owner"];
            f.resetEndminute();
            if (((ComboBox)admin["cmb_Prj"]).Items.Contains(str))
            {
                f.project(str);
                return;
            }

            int pos = str.IndexOf(" ");
            if (pos >= 0) {
                if (str.StartsWith("\"")) {
                    str = str.Substring(1);
                    pos = str.IndexOf("\"");
                    Process.Start(str.Substring(0, pos), str.Substring(pos + 1));
                }
                else {
                    Process.Start(str.Substring(0, pos), str.Substring(pos + 1));
                }
            }
            else {
                Process.Start(str);

            }
        }
        /// <summary>
        /// F5 runs, and F4 copies, either the selected text or the whole line holding the caret,
        /// trimmed; an empty line does nothing.
        /// </summary>
        private void txt_comment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 || e.KeyCode == Keys.F4)
            {
                String line = "";
                if (txt_comment.SelectionLength > 0)
                {
                    line = txt_comment.SelectedText;
                }
                else
                {
                    // The line is cut from the text around the caret, so wrapped lines and an
                    // empty note do not shift or overrun the index.
                    String[] before = txt_comment.Text.Substring(0, txt_comment.SelectionStart).Split("\n".ToCharArray());
                    // With text "ab\r\ncd|ef\r\ngh" and the caret at |, the part before gives "cd"
                    // and the part after gives "ef", so the line is "cdef".
                    line = before[before.Length - 1] + txt_comment.Text.Substring(txt_comment.SelectionStart).Split("\r\n".ToCharArray())[0];
                }
                    if (line.Length > 0)
                    {
                        line = line.Trim();
                        if (e.KeyCode == Keys.F5)
                        {
                            exec(line);
                        }
                        else
                        {
                            // The true argument keeps the text on the clipboard after the program
                            // exits.
                            Clipboard.SetDataObject(line, true);
                        }
                    }
            }
        }

        /// <summary>
        /// Leaving the list hides the preview window without closing it.
        /// </summary>
        private void listView1_Leave(object sender, EventArgs e)
        {
            if (admin.Contains("FrmPrev"))
                ((FrmPrev)admin["FrmPrev"]).Hide();
        }

        /// <summary>
        /// Runs each non-empty line of the note through exec, in order. exec does not catch, so an
        /// exception from one line stops the remaining lines.
        /// </summary>
        private void Btn_Exec_Click(object sender, EventArgs e)
        {
            String[] sa = txt_comment.Lines;
            foreach (String str in sa)
                if (str.Length > 0)
                    exec(str);
        }

        private void Btn_copy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects empty text, so an empty note copies nothing.
            if (txt_comment.Text.Length > 0)
                Clipboard.SetText(txt_comment.Text);
        }

        /// <summary>
        /// Toggles between this window's notes and a checklist of all notes. Closing the checklist
        /// keeps the current note if it is still checked, or else takes the first checked one.
        /// strMemoKeyList is then rebuilt from the checked titles before relisting.
        /// </summary>
        private void BtnAll_Click(object sender, EventArgs e)
        {
            if (checkedListBox1.Visible)
            {
                String str = "";
                foreach (String s in checkedListBox1.CheckedItems)
                {
                    if (str.Length == 0)
                        str = s;
                    // With X, Y and Z checked and Y current, Y stays current; with current W
                    // unchecked, X becomes current.
                    if (s.Equals(selectMemo))
                    {
                        str = selectMemo;
                        break;
                    }
                }
                selectMemo = str;
                checkedListBox1_SelectedValueChanged(null, null);
                checkedListBox1.Visible = false;
            }
            else
            {
                checkedListBox1.Visible = true;
            }
            setdir();
            listView1.Visible = !(checkedListBox1.Visible);
            // Lays the checklist over the list's bounds.
            listView1_SizeChanged(null, null);
        }

        private void listView1_SizeChanged(object sender, EventArgs e)
        {
            if (checkedListBox1.Visible)
                checkedListBox1.SetBounds(listView1.Location.X, listView1.Location.Y, listView1.Width, listView1.Height);
        }
        /// <summary>
        /// Replaces the key list with exactly the checked titles, in checklist order.
        /// </summary>
        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            strMemoKeyList.Clear();
            foreach (String ss in checkedListBox1.CheckedItems)
                strMemoKeyList.Add(ss);
        }

        private void txtDir_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Like a filter edit: relists with the date filter switched on or off, and resets the
        /// backoff after the first tick.
        /// </summary>
        private void chkF_CheckedChanged(object sender, EventArgs e)
        {
            if (!isInit)
                this.setInterval(true);
            this.setdir();
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns 4 and 5 hold the folder path and the SEQ key at width 0, and code reads them as
        /// SubItems[3] and SubItems[4]. The constructor replaces the 1500 ms timer interval set
        /// here with setInterval's value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filer1));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkF = new System.Windows.Forms.CheckBox();
            this.BtnAll = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.Btn_Exec = new System.Windows.Forms.Button();
            this.Btn_copy = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.BtnDel = new System.Windows.Forms.Button();
            this.lblCnt = new System.Windows.Forms.Label();
            this.btnMini = new System.Windows.Forms.Button();
            this.lbl_LastExecute = new System.Windows.Forms.Label();
            this.BtnMulti = new System.Windows.Forms.Button();
            this.txtDir = new System.Windows.Forms.TextBox();
            this.BtnChg = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.Btn_mode = new System.Windows.Forms.Button();
            this.Btn_Explore = new System.Windows.Forms.Button();
            this.cmbfilter1 = new System.Windows.Forms.TextBox();
            this.txt_comment = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ico.bmp");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chkF);
            this.splitContainer1.Panel1.Controls.Add(this.BtnAll);
            this.splitContainer1.Panel1.Controls.Add(this.checkedListBox1);
            this.splitContainer1.Panel1.Controls.Add(this.Btn_Exec);
            this.splitContainer1.Panel1.Controls.Add(this.Btn_copy);
            this.splitContainer1.Panel1.Controls.Add(this.BtnClose);
            this.splitContainer1.Panel1.Controls.Add(this.BtnDel);
            this.splitContainer1.Panel1.Controls.Add(this.lblCnt);
            this.splitContainer1.Panel1.Controls.Add(this.btnMini);
            this.splitContainer1.Panel1.Controls.Add(this.lbl_LastExecute);
            this.splitContainer1.Panel1.Controls.Add(this.BtnMulti);
            this.splitContainer1.Panel1.Controls.Add(this.txtDir);
            this.splitContainer1.Panel1.Controls.Add(this.BtnChg);
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            this.splitContainer1.Panel1.Controls.Add(this.Btn_mode);
            this.splitContainer1.Panel1.Controls.Add(this.Btn_Explore);
            this.splitContainer1.Panel1.Controls.Add(this.cmbfilter1);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txt_comment);
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new System.Drawing.Size(380, 273);
            this.splitContainer1.SplitterDistance = 136;
            this.splitContainer1.TabIndex = 0;
            // 
            // chkF
            // 
            this.chkF.AutoSize = true;
            this.chkF.Location = new System.Drawing.Point(320, 2);
            this.chkF.Name = "chkF";
            this.chkF.Size = new System.Drawing.Size(48, 16);
            this.chkF.TabIndex = 18;
            this.chkF.Text = "期間";
            this.chkF.UseVisualStyleBackColor = true;
            this.chkF.CheckedChanged += new System.EventHandler(this.chkF_CheckedChanged);
            // 
            // BtnAll
            // 
            this.BtnAll.Location = new System.Drawing.Point(295, 0);
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new System.Drawing.Size(20, 20);
            this.BtnAll.TabIndex = 17;
            this.BtnAll.Text = "全";
            this.BtnAll.UseVisualStyleBackColor = true;
            this.BtnAll.Click += new System.EventHandler(this.BtnAll_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(168, 88);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(120, 88);
            this.checkedListBox1.TabIndex = 16;
            this.checkedListBox1.Visible = false;
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.checkedListBox1_SelectedValueChanged);
            // 
            // Btn_Exec
            // 
            this.Btn_Exec.Location = new System.Drawing.Point(20, 52);
            this.Btn_Exec.Name = "Btn_Exec";
            this.Btn_Exec.Size = new System.Drawing.Size(20, 20);
            this.Btn_Exec.TabIndex = 15;
            this.Btn_Exec.Text = "実";
            this.Btn_Exec.UseVisualStyleBackColor = true;
            this.Btn_Exec.Click += new System.EventHandler(this.Btn_Exec_Click);
            // 
            // Btn_copy
            // 
            this.Btn_copy.Location = new System.Drawing.Point(46, 53);
            this.Btn_copy.Name = "Btn_copy";
            this.Btn_copy.Size = new System.Drawing.Size(20, 20);
            this.Btn_copy.TabIndex = 14;
            this.Btn_copy.Text = "コ";
            this.Btn_copy.UseVisualStyleBackColor = true;
            this.Btn_copy.Click += new System.EventHandler(this.Btn_copy_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(100, 0);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(20, 20);
            this.BtnClose.TabIndex = 13;
            this.BtnClose.Text = "閉";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnDel
            // 
            this.BtnDel.Location = new System.Drawing.Point(80, 0);
            this.BtnDel.Name = "BtnDel";
            this.BtnDel.Size = new System.Drawing.Size(20, 20);
            this.BtnDel.TabIndex = 12;
            this.BtnDel.Text = "削";
            this.BtnDel.UseVisualStyleBackColor = true;
            this.BtnDel.Click += new System.EventHandler(this.BtnDel_Click);
            // 
            // lblCnt
            // 
            this.lblCnt.AutoSize = true;
            this.lblCnt.Location = new System.Drawing.Point(278, 4);
            this.lblCnt.Name = "lblCnt";
            this.lblCnt.Size = new System.Drawing.Size(11, 12);
            this.lblCnt.TabIndex = 11;
            this.lblCnt.Text = "0";
            // 
            // btnMini
            // 
            this.btnMini.Location = new System.Drawing.Point(60, 0);
            this.btnMini.Name = "btnMini";
            this.btnMini.Size = new System.Drawing.Size(20, 20);
            this.btnMini.TabIndex = 10;
            this.btnMini.Text = "小";
            this.btnMini.UseVisualStyleBackColor = true;
            this.btnMini.Click += new System.EventHandler(this.btnMini_Click);
            // 
            // lbl_LastExecute
            // 
            this.lbl_LastExecute.AutoSize = true;
            this.lbl_LastExecute.Location = new System.Drawing.Point(202, 4);
            this.lbl_LastExecute.Name = "lbl_LastExecute";
            this.lbl_LastExecute.Size = new System.Drawing.Size(65, 12);
            this.lbl_LastExecute.TabIndex = 9;
            this.lbl_LastExecute.Text = "最終実行日";
            // 
            // BtnMulti
            // 
            this.BtnMulti.Image = ((System.Drawing.Image)(resources.GetObject("BtnMulti.Image")));
            this.BtnMulti.Location = new System.Drawing.Point(295, 0);
            this.BtnMulti.Name = "BtnMulti";
            this.BtnMulti.Size = new System.Drawing.Size(20, 20);
            this.BtnMulti.TabIndex = 8;
            this.BtnMulti.UseVisualStyleBackColor = true;
            this.BtnMulti.Click += new System.EventHandler(this.BtnMulti_Click);
            // 
            // txtDir
            // 
            this.txtDir.Location = new System.Drawing.Point(274, 53);
            this.txtDir.Name = "txtDir";
            this.txtDir.Size = new System.Drawing.Size(32, 19);
            this.txtDir.TabIndex = 7;
            this.txtDir.Visible = false;
            this.txtDir.TextChanged += new System.EventHandler(this.txtDir_TextChanged);
            // 
            // BtnChg
            // 
            this.BtnChg.Location = new System.Drawing.Point(40, 0);
            this.BtnChg.Name = "BtnChg";
            this.BtnChg.Size = new System.Drawing.Size(20, 20);
            this.BtnChg.TabIndex = 6;
            this.BtnChg.Text = "親";
            this.BtnChg.UseVisualStyleBackColor = true;
            this.BtnChg.Click += new System.EventHandler(this.BtnChg_Click);
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 24);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(332, 99);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.SizeChanged += new System.EventHandler(this.listView1_SizeChanged);
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.Leave += new System.EventHandler(this.listView1_Leave);
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseMove);
            this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ファイル名";
            this.columnHeader1.Width = 46;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "サイズ";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "更新日";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "パス";
            this.columnHeader4.Width = 0;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "SEQ";
            this.columnHeader5.Width = 0;
            // 
            // Btn_mode
            // 
            this.Btn_mode.Image = ((System.Drawing.Image)(resources.GetObject("Btn_mode.Image")));
            this.Btn_mode.Location = new System.Drawing.Point(0, 0);
            this.Btn_mode.Name = "Btn_mode";
            this.Btn_mode.Size = new System.Drawing.Size(20, 20);
            this.Btn_mode.TabIndex = 4;
            this.Btn_mode.UseVisualStyleBackColor = true;
            this.Btn_mode.Click += new System.EventHandler(this.Btn_mode_Click);
            // 
            // Btn_Explore
            // 
            this.Btn_Explore.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Explore.Image")));
            this.Btn_Explore.Location = new System.Drawing.Point(20, 0);
            this.Btn_Explore.Name = "Btn_Explore";
            this.Btn_Explore.Size = new System.Drawing.Size(20, 20);
            this.Btn_Explore.TabIndex = 3;
            this.Btn_Explore.UseVisualStyleBackColor = true;
            this.Btn_Explore.Click += new System.EventHandler(this.Btn_Explore_Click);
            // 
            // cmbfilter1
            // 
            this.cmbfilter1.Location = new System.Drawing.Point(120, 0);
            this.cmbfilter1.Name = "cmbfilter1";
            this.cmbfilter1.Size = new System.Drawing.Size(80, 19);
            this.cmbfilter1.TabIndex = 1;
            this.cmbfilter1.TextChanged += new System.EventHandler(this.cmbfilter1_TextChanged);
            this.cmbfilter1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbfilter1_KeyDown);
            this.cmbfilter1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbfilter1_KeyPress);
            // 
            // txt_comment
            // 
            this.txt_comment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_comment.Location = new System.Drawing.Point(0, 0);
            this.txt_comment.Multiline = true;
            this.txt_comment.Name = "txt_comment";
            this.txt_comment.Size = new System.Drawing.Size(380, 133);
            this.txt_comment.TabIndex = 0;
            this.txt_comment.TextChanged += new System.EventHandler(this.txt_comment_TextChanged);
            this.txt_comment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_comment_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(180, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // Filer1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 273);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Filer1";
            this.ShowInTaskbar = false;
            this.Text = "Filer1";
            this.Activated += new System.EventHandler(this.Filer1_Activated);
            this.Deactivate += new System.EventHandler(this.Filer1_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Filer1_FormClosing);
            this.Load += new System.EventHandler(this.Filer1_Load);
            this.Move += new System.EventHandler(this.Filer1_Move);
            this.Resize += new System.EventHandler(this.Filer1_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
