/*
 * Builds and tears down the main window and runs its background chores. The constructor sets the
 * settings and backup folders, reads the display scale, loads the saved settings through GetValue
 * and then wires the grids, the tree and the menus to those settings objects, so GetValue must run
 * before any grid or tree receives t_setup. MainForm_Load starts the sound helper, the pipe server
 * and the extension menu, and cleans leftover backup files. Two timers save on a schedule, and
 * MainForm_FormClosing writes the settings back, which the next start reads again in GetValue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DataTables;
using Ediagram;
using Publics;
using Zegapain;

namespace UI
{
	public partial class MainForm : Form
	{
		public MainForm()
		{
			setPath = Application.StartupPath + "\\Settings\\";
			gjbPath = Application.StartupPath + "\\Backup\\";
			// Runs before InitializeComponent and before the dgv5 sizing below, because both
			// depend on EssInfo.xtxsbl.
			GetDisplayZoom();
			InitializeComponent();
			if (!Directory.Exists(gjbPath)) {
				Directory.CreateDirectory(gjbPath);
			}
			// Replaces essInfo, g_setup and t_setup with the saved copies, so every t_setup
			// assignment must come after this call.
			GetValue();
			dgv1.t_setup=t_setup;
			dgv1.goujian="单梁";
			dgv1.textBox_ldbh = this.textBox_ldbh;
			dgv1.textBox_xtcs = this.textBox_xtcs;
			dgv1.textBox_ydy = this.textBox_ydy;
			dgv1.checkBox_lock = this.checkBox_lock;
			dgv1.NewTable();
			dgv1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
			dgv1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
			// dgv starts out pointing at dgv1.
			dgv = dgv1;
			
			dgv2.tempSave = false;
			dgv2.t_setup=t_setup;
			dgv2.goujian="简支::vlb题述";
			dgv2.NewTable();
			dgv2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
			dgv2.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
			
			dgv4.tempSave = false;
			dgv4.filter=false;
			dgv4.number=false;
			// dgv4 is created in code rather than by the designer, so it is added to the 统计表 page
			// by hand here.
			dgv4.ColumnHeadersDefaultCellStyle=new DataGridViewCellStyle { Font = new Font(AesDecrypt.Decrypt(10390),10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)))};
			this.统计表.Controls.Add(dgv4);
			this.dgv4.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgv4_CellBeginEdit);
			this.dgv4.CellMouseDown += new DataGridViewCellMouseEventHandler(dgv4_CellMouseDown);
			this.dgv4.CellValueChanged += new DataGridViewCellEventHandler(dgv4_CellValueChanged);
			
			tv1.ImageList = imageList1;
			tv1.t_setup=t_setup;
			tv1.mingxibiao = dgv1;
			tv1.dgv1 = dgv1;
			tv1.dgv4 = dgv4;
			tv1.label_lbmc=label_lbmc;
			tv1.label_tjbw = label_tjbw;
			tv1.label_tjzl = label_tjzl;
			tv1.checkBox_lock = checkBox_lock;
			tv1.textBox_ydy = textBox_ydy;
			tv1.textBox_xtcs = textBox_xtcs;
			tv1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
			contextMenuStrip2 = tv1.contextMenuStrip2;
			this.contextMenuStrip2.ItemClicked +=new ToolStripItemClickedEventHandler(contextMenuStrip2_ItemClicked);
			this.contextMenuStrip3.ItemClicked +=new ToolStripItemClickedEventHandler(contextMenuStrip3_ItemClicked);
			this.tex.MouseDown +=  new System.Windows.Forms.MouseEventHandler(this.tex_MouseDown);
			
			//图片部分
			List_diagram.SetDanwei(t_setup.Lb_cddwxs,t_setup.Lb_jtcdqz);
			this.dgv5.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv5_RowPostPaint);
			this.dgv5.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv5_CellMouseDown);
			this.dgv5.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv5_CellDoubleClick);
			this.dgv5.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv5_CellPainting);
			dgv5.ReadOnly=true;
			dgv5.ShowCellToolTips = false;
			dgv5.Columns[0].DefaultCellStyle.Font=new Font(AesDecrypt.Decrypt(10402),10.5F, FontStyle.Regular);
			// Widths and row height are scaled only above 100%. For example, at 1.5 the first
			// column becomes 45 × 1.5 = 67.5 before met.ceiling.
			if (EssInfo.xtxsbl>1) {
				dgv5.Columns[0].Width=met.ceiling(45f*EssInfo.xtxsbl,1);
				dgv5.Columns[1].Width=met.ceiling(144f*EssInfo.xtxsbl,1);
				dgv5.RowTemplate.Height=met.ceiling(36f*EssInfo.xtxsbl,1);
			}
			this.contextMenuStrip5.ItemClicked +=new ToolStripItemClickedEventHandler(contextMenuStrip5_ItemClicked);
			this.treeView2.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView2_NodeMouseClick);
		}
		
		void MainForm_Load(object sender, EventArgs e)
		{
			// Lets the form's own key handlers see keystrokes before the focused control does.
			this.KeyPreview = true;
			if (essInfo.ful!=AesDecrypt.Decrypt(10436)+EssInfo.num) {
				UI.Properties.Settings.Default.num=0;
				essInfo.l=0;
				essInfo.ful=AesDecrypt.Decrypt(10446)+EssInfo.num;
			}
			tv1.RefreshTreeView();
			Acad.g_setup = g_setup;
			// If the sound helper fails to start, the xtyyts option is switched off instead of
			// stopping the load.
			try {
				Acad.NewBoFang();
			} catch {
				g_setup.xtyyts=false;
			}
			Zegapain.梁分析.Radio=new Func<string,bool>(Acad.BoFang);
			// Runs as a background thread so it does not keep the process alive after the form
			// closes.
			Thread pipeServerThread = new Thread(StartPipeServer) { IsBackground = true };
			pipeServerThread.Start();
			AddExtendedFunctionMenu();
			CleanFile();
			met.jianchaEjisuan();
			// A value longer than 200 characters is treated as an encoded image. A shorter one
			// falls back to a bitmap file in the startup folder.
			if (t_setup.Fmdwmc.Length>200) pictureBox1.Image=dgv1.StringToImage(t_setup.Fmdwmc);
			else pictureBox1.Image=new Bitmap(Application.StartupPath+AesDecrypt.Decrypt(10456));
			pictureBox2.Image=System.Drawing.Image.FromFile(Application.StartupPath+AesDecrypt.Decrypt(10492));
			ToolTip toolTip=new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay=500;
			toolTip.ShowAlways = true;
			toolTip.SetToolTip(button_Save,AesDecrypt.Decrypt(10528));
			toolTip.SetToolTip(button_Backup,AesDecrypt.Decrypt(10536));
			toolTip.SetToolTip(button_Undo,AesDecrypt.Decrypt(10544));
			toolTip.SetToolTip(button_Rework,AesDecrypt.Decrypt(10552));
			this.Text = AesDecrypt.Decrypt(10560);
			dgv1.leri();
			// Clears the unsaved state, so the setup done during loading does not trigger the save
			// prompt on close.
			button_Save.Enabled=false;
			TableSetup.bool_save=false;
			toolStripProgressBar1.Visible=false;
			comboBox_jtfl.Text=AesDecrypt.Decrypt(10576);
			comboBox_jtqx.Text=AesDecrypt.Decrypt(10588);
			// Restores the splitter position that MainForm_FormClosing stores in fgkkd.
			splitContainer1.SplitterDistance=g_setup.fgkkd;
			
		}
		
		/// <summary>
		/// Only Windows versions 6.0 and 6.1 get a scale factor. It is read from the horizontal DPI
		/// relative to 96: 120 gives 1.25, 144 gives 1.5 and 192 gives 2.0. Any other DPI or
		/// version leaves xtxsbl unchanged.
		/// </summary>
		void GetDisplayZoom(){
			Version version= Environment.OSVersion.Version;
			string os_name="";
			if (version.Major==5 && version.Minor==1) {
				os_name="黄昏";
			} else if (version.Major==6 && version.Minor==0) {
				os_name="湖畔";//湖畔
			} else if (version.Major==6 && version.Minor==1) {
				os_name="双鱼";//双鱼
			}
			if (os_name=="湖畔" || os_name=="双鱼") {
				float X,Y;
				Graphics graphics = this.CreateGraphics();
				X=graphics.DpiX;
				Y=graphics.DpiY;
				if (X==120) EssInfo.xtxsbl=1.25f;
				else if (X==144) EssInfo.xtxsbl=1.5f;
				else if (X==192) EssInfo.xtxsbl=2.0f;
			}
		}
		
		/// <summary>
		/// Loads three settings objects in order. essInfo comes first because its dqsz value builds
		/// EssInfo.dqszPath, the folder from which t_setup is read. A file that does not
		/// deserialize leaves the current object in place.
		/// </summary>
		void GetValue()
		{
			obj = essInfo.XmlDeserialize(Application.StartupPath+AesDecrypt.Decrypt(10682));
			if (obj!=null) {
				essInfo=(EssInfo)obj;
				EssInfo.dqszPath=setPath+essInfo.dqsz+AesDecrypt.Decrypt(10718);
				EssInfo.maxTime=essInfo.time;
				EssInfo.header.UserName=E_dgv.GZipDecompressString(UI.Properties.Settings.Default.u);
				EssInfo.header.PassWord=E_dgv.GZipDecompressString(UI.Properties.Settings.Default.p);
			}
			
			obj = g_setup.XmlDeserialize(setPath+AesDecrypt.Decrypt(10724));
			if (obj!=null) g_setup=(GlobalSetup)obj;
			// dszdbc is the autosave period in minutes. A value of 30 is lowered to 29, giving 29
			// × 60000 = 1,740,000 ms. A value of zero or less disables timer2.
			if (met.TextToInt(g_setup.dszdbc)>0) {
				int a=met.TextToInt(g_setup.dszdbc);
				if (a==30) a=a-1;
				timer2.Interval=a*60000;
			} else timer2.Enabled=false;
			
			if (File.Exists(setPath+AesDecrypt.Decrypt(10756))) met.huoqujiantushuju();
			else MessageBox.Show(AesDecrypt.Decrypt(10790),AesDecrypt.Decrypt(10828), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			
			obj = t_setup.XmlDeserialize(EssInfo.dqszPath+AesDecrypt.Decrypt(10840));
			if (obj!=null) {
				t_setup=(TableSetup)obj;
				System.Web.Script.Serialization.JavaScriptSerializer jsSerialize=new JavaScriptSerializer();
				// Lifts JavaScriptSerializer's default length limit, so a long Llzl string can
				// still be deserialized.
				jsSerialize.MaxJsonLength = Int32.MaxValue;//设置最大长度
				List<string[]> list_inout=jsSerialize.Deserialize<List<string[]>>(t_setup.Llzl);
				t_setup.gangjinzhongliang(t_setup,list_inout);
				// A Lb_hg value below 30 is reset to 45.
				if (t_setup.Lb_hg<30) t_setup.Lb_hg=45;
				EssInfo.num=DateTime.Now.Day;
				
			} else {
				string path3=setPath+AesDecrypt.Decrypt(10870);
				if (!Directory.Exists(path3)) met.CopyDirectory(setPath+AesDecrypt.Decrypt(10886),setPath+AesDecrypt.Decrypt(10896),"");
				essInfo.dqsz="规则08";
				EssInfo.dqszPath=setPath+essInfo.dqsz+AesDecrypt.Decrypt(10926);
				t_setup=new TableSetup();
			}
			// Shares the chosen folder and the ygdbwg option through TableSetup's static fields.
			TableSetup.dqszPath=EssInfo.dqszPath;
			TableSetup.ygdbwg=g_setup.ygdbwg;
			UI.Properties.Settings.Default.maxTime=essInfo.time;
		}
		
		/// <summary>
		/// Removes leftover files from the backup subfolder of the open file. A file with the first
		/// suffix is deleted only if its renamed companion no longer exists, and a file with the
		/// second suffix is always deleted. Any exception, such as a null Open_path, is ignored.
		/// </summary>
		void CleanFile()
		{
			try {
				int a=t_setup.Open_path.LastIndexOf(AesDecrypt.Decrypt(10932));
				// If the separator is not found, a is -1 and b is empty, so the scan covers
				// gjbPath itself.
				string b=t_setup.Open_path.Substring(0, a+1);
				string path=gjbPath+b;
				if(Directory.Exists(path))
				{
					string[] dbs=Directory.GetFiles(path);
					foreach (string db in dbs)
					{
						if (db.EndsWith(AesDecrypt.Decrypt(10938))) {
							string filename= db.Replace(AesDecrypt.Decrypt(10950),AesDecrypt.Decrypt(10962));
							if (!File.Exists(filename)) {
								File.Delete(db);
							}
						} else if (db.EndsWith(AesDecrypt.Decrypt(10974))) File.Delete(db);
					}
				}
				File.Delete(Application.StartupPath+AesDecrypt.Decrypt(10988));
			} catch { }
		}
		
		void AddExtendedFunctionMenu()
		{
			if (!Directory.Exists(Application.StartupPath+AesDecrypt.Decrypt(11022))) return;
			string[] directories=Directory.GetFiles(Application.StartupPath+AesDecrypt.Decrypt(11038),AesDecrypt.Decrypt(11054));
			if (directories.Length>0) {
				List<String> menu=new List<String>();
				foreach (string str in directories) {
					// The menu text runs from just after the last separator and drops the final
					// four characters. For example, a separator at index 10 in a 20-character path
					// gives the characters at indices 11 to 15.
					menu.Add(str.Substring(str.LastIndexOf(AesDecrypt.Decrypt(11068))+1,str.Length-str.LastIndexOf(AesDecrypt.Decrypt(11074))-5));
				}
				if (menu.Count>0) {
					ToolStripMenuItem ToolT=new ToolStripMenuItem(AesDecrypt.Decrypt(11080));
					this.menuStrip1.Items.Add(ToolT);
					// The first entry is fixed and opens ManifestoForm. The other entries launch
					// the matching file, and all of them share windowNewMenu_Click.
					ToolStripMenuItem newItem = new ToolStripMenuItem(AesDecrypt.Decrypt(11092),null,new EventHandler(windowNewMenu_Click));
					ToolT.DropDownItems.Add(newItem);
					for (int i=0;i<menu.Count;i++) {
						ToolStripMenuItem nItem = new ToolStripMenuItem(menu[i],null,new EventHandler(windowNewMenu_Click));
						ToolT.DropDownItems.Add(nItem);
					}
				}
			}
		}
		
		void windowNewMenu_Click(object sender, EventArgs e)
		{
			// sender.ToString() returns the menu item's text, which identifies the entry that was
			// clicked.
			if(sender.ToString()==AesDecrypt.Decrypt(11108)){
				ManifestoForm manifestoForm=new ManifestoForm();
				manifestoForm.ShowDialog();
			}else{
				Process.Start(Application.StartupPath+AesDecrypt.Decrypt(11124)+sender.ToString()+AesDecrypt.Decrypt(11140));
			}
			
		}
		
		void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel stops the close. Yes saves the grid before closing. No closes without saving,
			// but the settings below are still written.
			if (button_Save.Enabled || TableSetup.bool_save) {
				DialogResult dialogResult=MessageBox.Show(AesDecrypt.Decrypt(11152), AesDecrypt.Decrypt(11180), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
				if (dialogResult == DialogResult.Cancel) {
					e.Cancel=true;
					return;
				} else if (dialogResult == DialogResult.Yes) {
					dgv1.SaveDataGridView(dgv1,t_setup.Open_path,"");
				}
			}
			// A toolbar docked on the left is stored as 1, and any other position as 0.
			if (toolStrip1.Parent.Dock== DockStyle.Left) g_setup.toolStrip_location=1;
			else g_setup.toolStrip_location=0;
			g_setup.fgkkd=splitContainer1.SplitterDistance;
			g_setup.XmlSerialize(setPath+AesDecrypt.Decrypt(11192),g_setup);
			// A maxTime of zero or less keeps the stored time.
			if (EssInfo.maxTime>0) essInfo.time=EssInfo.maxTime;
			essInfo.XmlSerialize(Application.StartupPath+AesDecrypt.Decrypt(11224),essInfo);
			UI.Properties.Settings.Default.Save();
			tv1.ToDatatable(0);
			DeleteBackup();
		}
		
		void DeleteBackup(){
			// gjbbfbl is a retention period in days. It does nothing when unset, when it equals
			// the excluded value, or when no file is open.
			if (g_setup.gjbbfbl!=null && g_setup.gjbbfbl!=AesDecrypt.Decrypt(11260) && !string.IsNullOrEmpty(t_setup.Open_path)) {
				int a=t_setup.Open_path.IndexOf(AesDecrypt.Decrypt(11268));
				if (a<0) return;
				string b=t_setup.Open_path.Substring(0, a);
				string path=Application.StartupPath+AesDecrypt.Decrypt(11274)+b;
				if (!Directory.Exists(path)) return;
				int c=met.TextToInt(g_setup.gjbbfbl);
				string patt=AesDecrypt.Decrypt(11292);//正则表达式
				// Only files one folder level below the project backup folder are checked. Files
				// directly in it are not.
				string[] mulu=Directory.GetDirectories(path);
				for (int i = 0; i <mulu.Length ; i++) {
					string[] dbs=Directory.GetFiles(mulu[i]);
					foreach (string db in dbs)
					{
						if (db!=""&&Regex.IsMatch(db,patt)) {
							Match m=Regex.Match(db, patt);
							// The date is taken from the regex match in the file name. For
							// example, with c = 7, a file dated at OADate 45000 is deleted once
							// the current OADate exceeds 45007.
							DateTime dt1 = DateTime.Parse(AesDecrypt.Decrypt(11330)+m.Value);
							if (dt1.ToOADate()+c<DateTime.Now.ToOADate()) {
								File.Delete(db);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Each tick saves the grid with a flag value and adds 0.5 to the larger of the two stored
		/// time totals. It then writes essInfo again.
		/// </summary>
		void timer1_Tick(object sender, EventArgs e)
		{
			dgv1.SaveDataGridView(dgv1,t_setup.Open_path,AesDecrypt.Decrypt(11338));
			EssInfo.maxTime=Math.Max(essInfo.time,UI.Properties.Settings.Default.maxTime);
			EssInfo.maxTime=EssInfo.maxTime+(float)0.5;
			essInfo.time=EssInfo.maxTime;
			UI.Properties.Settings.Default.maxTime=EssInfo.maxTime;
			essInfo.XmlSerialize(Application.StartupPath+AesDecrypt.Decrypt(11350),essInfo);
			// recordDate is moved to one day past now, so this second write happens at most once
			// per day.
			if (DateTime.Now.ToOADate()>essInfo.recordDate) {
				essInfo.recordDate=DateTime.Now.ToOADate()+1;
				essInfo.XmlSerialize(Application.StartupPath+AesDecrypt.Decrypt(11386),essInfo);
			}
		}
		/// <summary>
		/// Autosaves only when there are unsaved changes, then clears both change flags so the next
		/// tick skips the save.
		/// </summary>
		void timer2_Tick(object sender, EventArgs e)
		{
			if (button_Save.Enabled || TableSetup.bool_save) {
				dgv1.SaveDataGridView(dgv1,t_setup.Open_path,"");
				button_Save.Enabled=false;
				TableSetup.bool_save=false;
			}
		}
		
		#region 图片部分
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			if(tabControl1.SelectedTab.Name==AesDecrypt.Decrypt(11422) || tabControl1.SelectedTab.Name==AesDecrypt.Decrypt(11432)){
				if (keyData==Keys.Return) {
					// On the two grid pages, Enter is handled by the grid on the current page and
					// is consumed by returning true.
					if (tabControl1.SelectedTab.Name!=AesDecrypt.Decrypt(11442)) dgv1.Keys_Enter();
					else dgv2.Keys_Enter();
					return true;
				}else if(keyData==Keys.Delete){
					// Delete only marks the data as unsaved. It is passed on to the base method,
					// so the deletion itself still happens.
					button_Save.Enabled=true;
				}
			}
			
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.S) {
				if (tabControl1.SelectedTab.Name==AesDecrypt.Decrypt(11452)) SS_Save_Click(null, null);
				else button_Save_Click(null, null);
			}else if(e.Control && e.KeyCode == Keys.E){
				// Ctrl+E switches tabControl2 between 简图库 and 表单管理.
				if (tabControl2.SelectedTab.Name==AesDecrypt.Decrypt(11462)) tabControl2.SelectedTab=简图库;
				else tabControl2.SelectedTab=表单管理;
			}
		}
		
		void MainForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			// With Kqyybb set, each typed character plays a sound file named after that character.
			// One character is mapped to a different name first, and a missing file plays nothing.
			if(!t_setup.Kqyybb) return;
			string key=e.KeyChar.ToString();
			if (key==AesDecrypt.Decrypt(11474)) key=AesDecrypt.Decrypt(11480);
			string sound=Application.StartupPath+AesDecrypt.Decrypt(11492)+key+AesDecrypt.Decrypt(11508);
			if (File.Exists(sound)) {
				player.SoundLocation =sound;
				player.LoadAsync();//装载播放的音乐文件
				player.Play();//异步播放音乐  
			}
		}
		 
		#endregion
		
		
	}
}
