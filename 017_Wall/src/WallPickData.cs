/*
 * Edits the wall reinforcement settings held in w_setup and turns bars picked in CAD into rows of
 * the caller's DataGridView. Load copies w_setup into the controls, and closing copies the
 * controls back, then serializes both the settings and the grid. The pick button validates five
 * inputs, connects to CAD and loops over picked polylines. For each one it works out segment
 * lengths and direction, then either just labels the pick or draws a bar shape and labels it.
 * IsEquality either raises the quantity of a matching row, or Row_Number and RecordToTable append
 * a new named row. w_setup and g_setup are public fields the caller must assign before showing the
 * form, because load, close and picking all read them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace Wall
{
	public partial class WallPickData : Form
	{
		/// <summary>
		/// Keeps the caller's grid by reference, so rows added or counted here appear directly in
		/// the caller's grid.
		/// </summary>
		public WallPickData(DataGridView dgv)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			this.dgv = dgv;
		}
		
		public Publics.GlobalSetup g_setup;	//全局设置
		/// <summary>
		/// Read on load and written back on close; picking also uses ldwz, mgcs, hbspjsj and the
		/// values copied into new rows.
		/// </summary>
		public WallSetup w_setup;			//墙体配筋设置
		Publics.Acad cad=new Publics.Acad();	//cad类调用
		Publics.Methods met=new Publics.Methods();	//常用方法类调用
		//需要记录数据的DataGridView
		private DataGridView dgv;
		#region 窗体加载
		/// <summary>
		/// Docks the form at the top right: x is the monitor width minus the form width, so a
		/// 1920-pixel screen and a 338-pixel form give x=1582. Both end-position combos are filled
		/// from ldwz before their Text is set.
		/// </summary>
		void WallPickData_Load(object sender, EventArgs e)
		{
			try {
				//让对话框靠右显示
				int widthS = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
				this.Location = new Point(widthS - this.Width, 0);
				//添加下拉菜单
				foreach(string str in w_setup.ldwz){
					comboBox_zwz.Items.Add(str);
					comboBox_ywz.Items.Add(str);
				}
				//对话框数据显示
				textBox_cg.Text=w_setup.cg;
				textBox_qh.Text=w_setup.qh;
				textBox_sj.Text=w_setup.sj;
				textBox_spj.Text=w_setup.spj;
				textBox_lckj.Text = w_setup.lckj;
				comboBox_ldkj.Text=w_setup.ldkj;
				comboBox_zwz.Text=w_setup.zwz;
				comboBox_ywz.Text=w_setup.ywz;
				comboBox_cd1.Text = w_setup.cd1;
				comboBox_djxs1.Text = w_setup.djxs1;
				checkBox_sqpj.Checked = w_setup.sqpj;
				checkBox_sqqh.Checked = w_setup.sqqh;
				checkBox_hzjt.Checked = w_setup.hzjt;
				checkBox_bzpj.Checked = w_setup.bzpj;
				checkBox_fzjq.Checked = w_setup.fzjq;
			} catch (Exception ex) {
				// Any exception, such as w_setup left null, ends loading here and leaves the
				// remaining controls at their designer values.
				MessageBox.Show(ex.Message,"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		#endregion
		
		#region 关闭对话框
		/// <summary>
		/// Saves in a fixed order: the controls go into w_setup, w_setup goes to WallSetup.dat
		/// under dqszPath, then the grid is converted to a DataTable and written to StartupPath +
		/// xm_bw. Nothing here catches a failing write.
		/// </summary>
		void WallPickData_FormClosing(object sender, FormClosingEventArgs e)
		{
			w_setup.cg=textBox_cg.Text;
			w_setup.qh=textBox_qh.Text;
			w_setup.sj=textBox_sj.Text;
			w_setup.spj=textBox_spj.Text;
			w_setup.lckj=textBox_lckj.Text;
			w_setup.ldkj=comboBox_ldkj.Text;
			w_setup.zwz=comboBox_zwz.Text;
			w_setup.ywz=comboBox_ywz.Text;
			w_setup.cd1 = comboBox_cd1.Text;
			w_setup.djxs1 = comboBox_djxs1.Text;
			w_setup.sqpj = checkBox_sqpj.Checked;
			w_setup.sqqh = checkBox_sqqh.Checked;
			w_setup.hzjt = checkBox_hzjt.Checked;
			w_setup.bzpj = checkBox_bzpj.Checked;
			w_setup.fzjq = checkBox_fzjq.Checked;
			met.BinarySerialize(Publics.EssInfo.dqszPath + "\\WallSetup.dat",w_setup);
			cad.SetWindow(1);	//设置软件窗口
			met.BinarySerialize(Application.StartupPath + w_setup.xm_bw,met.DataGridViewToDataTable(dgv));	//保存DataGridView至数据文件
		}
		#endregion
		
		#region 根据左右位置显示弯钩图标
		/// <summary>
		/// Each combo text holds at least two comma-separated parts; part 0 sets pic1 and part 1
		/// sets pic2. The image index comes from whether each side is "无" or starts with "弯". For
		/// example, left "无" with right starting "弯" gives image 4, and both starting "弯" gives
		/// image 6.
		/// </summary>
		void ShowGraph(string zwz, string ywz, PictureBox pic1, PictureBox pic2)
		{
			// An empty text on either side returns before anything changes. Below this point,
			// every part that is not "无" needs at least one character for Substring.
			if (zwz == "" || ywz == "") return;
			string[] s1 = zwz.Split(',');
			string[] s2 = ywz.Split(',');
			//构造数组循环运行
			PictureBox[] pictureBox = new PictureBox[] { pic1, pic2 };
			for (int i = 0; i < 2; i++) {
				if (s1[i] == "无" && s2[i] == "无")
				{
					pictureBox[i].Image = imageList1.Images[0];
				} else
				if (s1[i] == "无") {
					if (s2[i].Substring(0, 1) == "弯") pictureBox[i].Image = imageList1.Images[4]; else pictureBox[i].Image = imageList1.Images[3];
				} else
				if (s2[i] == "无")
				{
					if (s1[i].Substring(0, 1) == "弯") pictureBox[i].Image = imageList1.Images[2]; else pictureBox[i].Image = imageList1.Images[1];
				} else
				if (s1[i].Substring(0, 1) == "弯" && s2[i].Substring(0, 1) == "弯") {
					pictureBox[i].Image = imageList1.Images[6];
				} else
				if (s1[i].Substring(0, 1) == "弯") {
					pictureBox[i].Image = imageList1.Images[8];
				} else
				if (s2[i].Substring(0, 1) == "弯") {
					pictureBox[i].Image = imageList1.Images[7];
				} else
				{
					pictureBox[i].Image = imageList1.Images[5];
				}
			}
			// With no radio button checked, the pick routine falls back to LineMode 1, so changing
			// an end position resets the shape to hooked lines.
			radioButton_gj.Checked = false;
			radioButton_ux.Checked = false;
			radioButton_xs15.Checked = false;
		}
		#endregion
		
		#region 左右位置改变
		void comboBox_zwz_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowGraph(comboBox_zwz.Text, comboBox_ywz.Text, PictureBox1, PictureBox2);
		}
		
		/// <summary>
		/// After redrawing, adds the typed text to ldwz. A rebuild clears both combos and refills
		/// them from ldwz, so both lists then hold the same entries.
		/// </summary>
		void comboBox_zwz_Validating(object sender, CancelEventArgs e)
		{
			ShowGraph(comboBox_zwz.Text, comboBox_ywz.Text, PictureBox1, PictureBox2);
			ComboBox cb = (ComboBox)sender;
			int count = w_setup.ldwz.Count;
			w_setup.ldwz.Add(cb.Text);
			//有新增项时刷新下拉菜单
			if (count < w_setup.ldwz.Count) {
				comboBox_zwz.Items.Clear();
				comboBox_ywz.Items.Clear();
				foreach(string str in w_setup.ldwz){
					comboBox_zwz.Items.Add(str);
					comboBox_ywz.Items.Add(str);
				}
			}
		}
		#endregion
		
		#region 转换形状中相应的尺寸数值
		/// <summary>
		/// Converts the two comma parts of str into lengths. pj is split on '/' and a single spec
		/// is reused for both parts. A part with "D" multiplies its number by met.gjzj(spec): if
		/// that returns 12, "10D" gives 120. A part with "@" drops its last three characters and
		/// multiplies by met.mgcd. Any other part, such as "150", is parsed directly, and a parse
		/// failure throws to the caller.
		/// </summary>
		int[] DataChange(string str, string pj)
		{
			int[] num = new int[2];
			string[] s1 = str.Split(',');
			string[] s2 = pj.Split('/');
			string[] s3 = { s2[0], s2.Length > 1 ? s2[1] : s2[0] };
			for (int i = 0; i < 2; i++)
			{
				if (s1[i].Contains("D")) {
					num[i] = (int)(met.gjzj(s3[i]) * int.Parse(s1[i].Substring(0, s1[i].Length - 1)));
				} else
				if (s1[i].Contains("@"))
				{
					num[i] = (int)(met.mgcd(s3[i], w_setup.mgcs, 200) * float.Parse(s1[i].Substring(0, s1[i].Length - 3)));
				} else
				{
					num[i] = int.Parse(s1[i]);
				}
			}
			return num;
		}
		#endregion
		
		#region 绘制的线段类型
		/// <summary>
		/// Any nonzero hook length, negative included, counts as a hook; for example, cc1=0 and
		/// cc3=120 give 201.
		/// </summary>
		int LineSegment(int cc1, int cc3)
		{
			/* 类型
			 * 1.两端弯钩：311
			 * 2.仅起端弯钩：210
			 * 3.仅末端弯钩：201
			 * 4.两端无钩：100
			 */
			int num = 311;
			if (cc1 == 0 && cc3 == 0) num = 100; else
				if(cc1 != 0 && cc3 == 0)num = 210; else
					if(cc1 == 0 && cc3 != 0)num = 201;
			return num;
		}
		#endregion
		
		#region 判断绘制的线段是否相同
		/// <summary>
		/// The middle values must match, and the ends must match in order, swapped, or pairwise
		/// negated in either order. For example, (120,3000,0) against (0,3000,120) is true through
		/// the swap.
		/// </summary>
		bool Identical(int x1, int x2, int x3, int y1, int y2, int y3)
		{
			bool b = false;
			if (x2 == y2 && (x1 == y1 && x3 == y3 || x1 == y3 && x3 == y1 || x1 + y1 == 0 && x3 + y3 == 0 || x1 + y3 == 0 && x3 + y1 == 0))
			{
				b = true;
			}
			return b;
		}
		#endregion
		
		#region 绘制线段
		/// <summary>
		/// dd is a flat x,y list for DrawPolyLine. When xy=0 the bar runs along +x and its hooks
		/// drop by cc1 and cc3 in -y; when xy=1 it runs along +y and the hooks go to +x. For
		/// example, a horizontal bar from (0,0) with 120,3000,120 gives
		/// (0,-120),(0,0),(3000,0),(3000,-120).
		/// </summary>
		void DrawLine(double px, double py, int xy, int cc1, int cc2, int cc3)
		{
			int ls = LineSegment(cc1,cc3);
			double[] dd;
			if (ls == 311)
			{
				dd = new double[]{0,0,px,py,0,0,0,0};
				if(xy==0){
					dd[0]=px;dd[1]=py-cc1;
					dd[4]=px+cc2;dd[5]=py;
					dd[6]=dd[4];dd[7]=py-cc3;
				}else{
					dd[0]=px+cc1;dd[1]=py;
					dd[4]=px;dd[5]=py+cc2;
					dd[6]=px+cc3;dd[7]=dd[5];
				}
				cad.DrawPolyLine("", dd, g_setup.hxxk, -1, -1);
			}
			else if (ls == 100)
			{
				dd = new double[] { px, py, 0, 0 };
				if (xy == 0)
				{
					dd[2] = px + cc2;dd[3] = py;
				} else
				{
					dd[2] = px;dd[3] = py + cc2;
				}
				cad.DrawPolyLine("", dd, g_setup.hxxk, -1, -1);
			} else
			{
				// Three points: 210 starts with the hook, and 201 ends with it.
				dd = new double[6];
				if (ls == 201) {
					dd[0]=px;dd[1]=py;
					if(xy==0){
						dd[2]=px+cc2;dd[3]=py;
						dd[4]=dd[2];dd[5]=py-cc3;
					}else{
						dd[2]=px;dd[3]=py+cc2;
						dd[4]=px+cc3;dd[5]=dd[3];
					}
				}
				if (ls == 210) {
					dd[2]=px;dd[3]=py;
					if(xy==0){
						dd[0]=px;dd[1]=py-cc1;
						dd[4]=px+cc2;dd[5]=py;
					}else{
						dd[0]=px+cc1;dd[1]=py;
						dd[4]=px;dd[5]=py+cc2;
					}
				}
				cad.DrawPolyLine("", dd, g_setup.hxxk, -1, -1);
			}
		}
		#endregion
		
		#region 绘制U形钢筋
		/// <summary>
		/// Two legs of lengths cd1 and cd2 joined by a side of kd. For example, a horizontal U from
		/// the origin with 300,2800,200 gives (300,0),(0,0),(0,200),(2800,200). A vertical U
		/// mirrors toward -x.
		/// </summary>
		void DrawU(double px, double py, int xy, int cd1, int cd2, int kd)
		{
			double[] dd=new double[]{0,0,px,py,0,0,0,0};
			if (xy == 0)
			{
				dd[0]=px+cd1;dd[1]=py;
				dd[4]=px;dd[5]=py+kd;
				dd[6]=px+cd2;dd[7]=dd[5];
			} else
			{
				dd[0]=px;dd[1]=py+cd1;
				dd[4]=px-kd;dd[5]=py;
				dd[6]=dd[4];dd[7]=py+cd2;
			}
			cad.DrawPolyLine("", dd, g_setup.hxxk, -1, -1);
		}
		#endregion
		
		#region 绘制矩形钢筋
		/// <summary>
		/// Five points whose last point repeats the start, so the polyline closes: cd runs along
		/// the wall and kd across it, going +y when horizontal and -x when vertical.
		/// </summary>
		void DrawRectangle(double px, double py, int xy, int cd, int kd)
		{
			double[] dd=new double[]{0,0,0,0,0,0,0,0,px,py};
			dd[0]=px;dd[1]=py;
			if(xy==0){
				dd[2]=px;dd[3]=py+kd;
				dd[4]=px+cd;dd[5]=dd[3];
				dd[6]=dd[4];dd[7]=py;
			}else{
				dd[2]=px-kd;dd[3]=py;
				dd[4]=dd[2];dd[5]=py+cd;
				dd[6]=px;dd[7]=dd[5];
			}
			cad.DrawPolyLine("", dd, g_setup.hxxk, -1, -1);
		}
		#endregion

		
		#region 拾取数据
		/// <summary>
		/// Each pass of the outer loop handles one picked bar, up to 99 of them. A null first point
		/// ends picking. A later point that throws ends only the current polyline.
		/// </summary>
		void 拾取数据_Click(object sender, EventArgs e)
		{
			//检测输入框是否有空
			TextBox[] textBox = { textBox_cg, textBox_qh, textBox_sj, textBox_spj, textBox_lckj };
			string[] sa = { "层高", "墙长", "水平筋", "纵筋", "拉筋开距" };
			for (int i = 0; i < textBox.Length; i++) {
				if (textBox[i].Text == "") {
					MessageBox.Show(sa[i]+"数据不能为空","提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			if(!cad.ConnectCAD(g_setup))return;	//确保已经与cad连接
			BackColor = Color.Lime;			//窗体颜色以便隐藏
			cad.AddLayer("aq_wall",2);
			
			#region 拾取点操作
			double[] dd=new double[3];
			for (int i = 1; i < 100; i++) {
				var ls=new List<double>();
				dd = cad.ClickSelectPoint("选择第1次点");	// 循环选择一条线上的点
				if (dd == null) {	//点完一条后自己退出
					break;
				}
				ls.Add(dd[0]);ls.Add(dd[1]);
				for (int j = 2; j < 100; j++) {
					try {
						dd = cad.ClickSelectPoint(dd, "选择第"+j+"次点");	// 循环选择一条线上的点
						ls.Add(dd[0]);ls.Add(dd[1]);
					} catch {break;	//按鼠标右键退出
					}
				}
				string str = "";
				int xy = 1;	// 横向纵向判断
				// xy is 0 when the X span between the first and last point is larger, otherwise 1,
				// so a tie counts as vertical. For example, (0,0) to (3000,50) gives cd=3000,
				// kd=50 and xy=0.
				int cd = (int)Math.Abs(ls[0] - ls[ls.Count - 2]);	// 从第一个点减去最后一个点X值
				int kd = (int)Math.Abs(ls[1] - ls[ls.Count - 1]);	// 从第一个点减去最后一个点Y值
				if (cd > kd) xy = 0;	// 横向纵向判断
				// ls holds two values per point, so this needs at least four points and an even
				// count. Five points give 10/2%2=1, which ends the whole picking loop, not just
				// this bar.
				if (ls.Count < 8 || ls.Count / 2 % 2 != 0) {
					break;	// 话的线点数小于4
				}
				int[] intarray = new int[ls.Count/2-1];
				int qc = 0;	//起点点为0
				//计算每两个点的距离，向上取整至50
				//判断是否计算分段距离
				if (!checkBox_fzjq.Checked) {
					// ls[j+xy] takes X when horizontal and Y when vertical, so each entry is the
					// distance between neighbouring points along the wall. For example, x values
					// 0, 120 and 3120 give 120 and 3000 before met.ceiling.
					for (int j = 2; j < ls.Count; j += 2) {
						intarray[qc] = met.ceiling(Math.Abs(ls[j + xy] - ls[j + xy - 2]), 5);
						qc++;
					}
				} else {
					// Segmented mode uses the straight-line length from the truncated deltas:
					// a=300 and b=400 give 500.
					for (int j = 2; j < ls.Count-1; j += 2) {
						var a=(int)Math.Abs(ls[j] - ls[j - 2]);
						var b=(int)Math.Abs(ls[j+1] - ls[j - 1]);
						intarray[qc] = met.ceiling(Math.Sqrt(a*a+b*b), 5);
						qc++;
					}
				}
				//连接成字符
				str = string.Join("+",intarray);
				string xs15 = "";	//线状名称
				//拾取墙长
				if (checkBox_sqqh.Checked) {
					textBox_qh.Text = cad.MeasuringLength1("选择一条线", checkBox_fzjq.Checked).ToString();
				}
				//拾取配筋
				if (checkBox_sqpj.Checked) {
					textBox_sj.Text = cad.PickWallReinforcingBars("选择一条负筋标注的线", "钢筋符号请选择水平钢筋");
					textBox_spj.Text = cad.PickWallReinforcingBars("选择一条负筋标注的线", "钢筋符号请选择纵向钢筋");
				}
				double[] dis = new double[3];
				//不合长度
				if (!checkBox_hzjt.Checked) {
					//判断是否有相同的数据
					xs15 = IsEquality("1", str, "");
					if (xs15 == "") {
						//获取行号
						int[] hj = Row_Number();
						//命名
						xs15 = hj[1] + 1 + "J32";
						//记录至表格
						RecordToTable(hj[0], xs15, 1, str, "");
					}
					dis[0] = (ls[0] + ls[ls.Count - 2]) / 2;
					dis[1] = (ls[1] + ls[ls.Count - 1]) / 2;
					if (!checkBox_fzjq.Checked) {
						cad.DimensionText("", xs15, dis, g_setup.bzzg, 1.571 * xy);
					} else {
						double[] num1 = { ls[2], ls[3], 0 };
						double[] num2 = { ls[4], ls[5], 0 };
						double radian = cad.PointToRadian(num1,num2);
						cad.DimensionText("", xs15, dis, g_setup.bzzg, radian);
					}
				} else {
					//取左右长度
					int[] ccd = new int[6];
					int[] ccd1 = DataChange(comboBox_zwz.Text, textBox_spj.Text);
					int[] ccd2 = DataChange(comboBox_ywz.Text, textBox_spj.Text);
					int[] ccd3 = met.BothEndsDeduction_Hook(comboBox_ldkj.Text, textBox_spj.Text);
					ccd[0]=ccd1[0];
					//分段计算
					if(checkBox_fzjq.Checked)ccd[1]=(int)Math.Sqrt(cd*cd+kd*kd); else ccd[1] = Math.Max(cd,kd);
					ccd[2]=ccd2[0];
					ccd[3]=ccd1[1];
					ccd[4] = met.ceiling(ccd[1] - ccd3[1],5);
					ccd[5]=ccd2[1];
					ccd[1] =  met.ceiling(ccd[1] - ccd3[0],5);
					double[] dt = cad.ClickSelectPoint("选择标注的起始点");
					if (dt == null) {
						// A null start point ends the whole picking loop.
						break;
					}
					// Outside segmented mode, shifts the start along the wall by half of ccd3[0].
					double sz = ccd3[0] / 2;
					// For example, if met.gjzj returns 12 and bzzg is 350, the spacing is max(410,
					// 400) = 410.
					double jj = Math.Max(met.gjzj(textBox_spj.Text)*15*2+50, g_setup.bzzg+50);	//线之间的距离
					int LineMode = 1;
					if (radioButton_gj.Checked) LineMode = 16; else
						if (radioButton_ux.Checked) LineMode = 10; else
							if (radioButton_xs15.Checked) LineMode = 15;
					
					//判断横向纵向
					if (!checkBox_fzjq.Checked) {
						if(cd>kd)dt[0]+=sz;else dt[1]+=sz;
					}
					string d5 = "";
					double[] num = new double[3];
					// Draws the part-1 line and its length first, then steps one jj (up when
					// horizontal, left when vertical) and draws the part-0 line. The "/"-joined
					// second group is added to d5 only when Identical says the lines differ.
					if (LineMode == 1) {
						if (cd > kd) {num[0]=dt[0]+ccd[4] / 2 - g_setup.bzzg;num[1]=dt[1]+30;}
						else {num[0]=dt[0]-30;num[1]=dt[1]+ccd[4] / 2 - g_setup.bzzg;}
						DrawLine(dt[0],dt[1],xy,ccd[3],ccd[4],ccd[5]);
						cad.DimensionText("" , ccd[4].ToString(),num, g_setup.bzzg, 1.571 * xy);
						if(xy==0){dt[1]+=jj;num[1]+=jj;}else {dt[0]-=jj;num[0]-=jj;}
						DrawLine(dt[0],dt[1],xy,ccd[0],ccd[1],ccd[2]);
						cad.DimensionText("" , ccd[1].ToString(),num, g_setup.bzzg, 1.571 * xy);
						d5 = ccd[0] + "+" + ccd[1] + "+" + ccd[2];
						if(!Identical(ccd[0],ccd[1],ccd[2],ccd[3],ccd[4],ccd[5])){
							d5 = d5 + "/" + ccd[3] + "+" + ccd[4] + "+" + ccd[5];
						}
					}
					// Depth of the rectangle or U: a wall length of 300 minus a spacing of 50
					// gives 250. Text that is not a number throws here.
					var nm = int.Parse(textBox_qh.Text)-int.Parse(textBox_lckj.Text);
					if (LineMode == 16 || LineMode == 10) {
						if(xy==0){num[0]=dt[0]+ccd[1] / 2 - g_setup.bzzg;num[1]=dt[1]+nm+30;}
						else {num[0]=dt[0]-nm-30;num[1]=dt[1]+ccd[1] / 2 - g_setup.bzzg;}
						if (LineMode == 16) {
							DrawRectangle(dt[0],dt[1],xy,ccd[1],nm);
						} else {
							DrawU(dt[0],dt[1],xy,ccd[1],ccd[1],nm);
						}
						cad.DimensionText("" ,ccd[1].ToString(),num, g_setup.bzzg, 1.571 * xy);
					}
					// The long leg is ccd[1] minus the short leg plus the rounded mgcd×d1. For
					// example, 3000-200+600 gives 3400, and d5 becomes "200+1.4".
					if (LineMode == 15) {
						var d1 = float.Parse(comboBox_djxs1.Text);
						int value1 = int.Parse(comboBox_cd1.Text);
						int value2 = (int)ccd[1] - value1 + met.ceiling(met.mgcd(textBox_spj.Text,  w_setup.mgcs, 200) * d1, 5);
						DrawU(dt[0],dt[1],xy,value1,value2,nm);
						if(xy==0){num[0]=dt[0]+value1 / 2 - g_setup.bzzg;num[1]=dt[1]-(g_setup.bzzg+30);}
						else {num[0]=dt[0]+g_setup.bzzg+30;num[1]=dt[1]+value1 / 2 - g_setup.bzzg;}
						cad.DimensionText("" , value1.ToString(),num, g_setup.bzzg, 1.571 * xy);
						if(xy==0){num[0]=dt[0]+value2 / 2 - g_setup.bzzg;num[1]=dt[1]+nm+30;}
						else {num[0]=dt[0]-nm-30;num[1]=dt[1]+value2 / 2 - g_setup.bzzg;}
						cad.DimensionText("" , value2.ToString(),num, g_setup.bzzg, 1.571 * xy);
						d5 = value1 + "+" + d1;
					}
					// The shape mode is passed as text so it compares against the grid's form
					// column. Mode 1 with hooks and the plain case never match each other.
					xs15 = IsEquality(LineMode + "", str, d5);
					if (xs15 == "") {
						int[] hj = Row_Number();
						xs15 = hj[1]+1+"J32";
						RecordToTable(hj[0],xs15,LineMode,str,d5);
					}
					// Adds the two bar specs to the label and moves the label back to the start
					// along the wall.
					if (checkBox_bzpj.Checked) {
						if(xy==0)num[0]=dt[0];else num[1]=dt[1];
						xs15 = xs15 + "(" + textBox_sj.Text + "-" + textBox_spj.Text;
					}
					// Steps the final label one more jj away from the drawn shapes.
					if(xy==0)num[1]+=jj;else num[0]-=jj;
					cad.DimensionText("" , xs15, num, g_setup.bzzg, 1.571 * xy);
				}
			}
			#endregion

			BackColor = SystemColors.Control;	// 拾取完数据后恢复对话框颜色
			TopMost = true;	// 设置对话框最前置方便确认写入的数据
			
		}
		#endregion
		
		#region 判断DataGridView中有没有相同的数据
		/// <summary>
		/// Returns "" without searching unless hbspjsj is set. A row matches when columns 6, 7, 8
		/// and 10 equal the current form and inputs, column 9 equals xs15, met.szlj agrees for both
		/// segment strings and the second "+" parts are equal. qc therefore needs at least two
		/// parts. The first match gets column 16 raised by one and returns its column 0.
		/// </summary>
		string IsEquality(string xs, string qc, string xs15)
		{
			string lvbh = "";
			if(w_setup.hbspjsj){
				for (int i = 0; i < dgv.RowCount; i++)
				{
					if (dgv[1, i].Value != null && dgv[1, i].Value.ToString() != "")
					{
						if (dgv[6, i].Value != null && dgv[6, i].Value.ToString() == xs && dgv[7, i].Value != null && dgv[7, i].Value.ToString() == textBox_qh.Text && dgv[8, i].Value != null && dgv[8, i].Value.ToString() == textBox_cg.Text && dgv[10, i].Value != null && dgv[10, i].Value.ToString() == textBox_spj.Text)
						{
							if (dgv[9, i].Value == null && xs15 == "" || dgv[9, i].Value != null && dgv[9, i].Value.ToString() == xs15)
							{
								int qc1 = met.szlj(qc);int qc2 = met.szlj(dgv[1, i].Value.ToString());
								string[] str1 = qc.Split('+');string[] str2 = dgv[1, i].Value.ToString().Split('+');
								if (qc1 == qc2 && str1[1] == str2[1])
								{
									lvbh = dgv[0, i].Value.ToString();
									//相同的话让数量加一并跳出循环
									dgv[16, i].Value = int.Parse(dgv[16, i].Value.ToString())+1;
									break;
								}
							}
						}
					}
				}
			}
			return lvbh;
		}
		#endregion
		#region 获取有效行数和最大序号
		/// <summary>
		/// num[0] is the first row with an empty column 1, or 0 when there is none. num[1] comes
		/// from the nearest non-null column 0 above that row. When num[0] is 0 the upward loop is
		/// skipped, so the first name becomes "1J32".
		/// </summary>
		int[] Row_Number()
		{
			int[] num = new int[2];
			for (int i = 0; i < dgv.RowCount; i++) {
				//发现第一个空行退出循环记录行号
				if (dgv[1, i].Value == null || string.IsNullOrWhiteSpace(dgv[1, i].Value.ToString())) {
					num[0] = i;
					break;
				}
			}
			for (int i = num[0] - 1; i >= 0; i--) {
				if (dgv[0, i].Value != null) {
					string wenben = dgv[0, i].Value.ToString();
					//记录序号
					num[1] = (int)met.TextToNum(dgv[0, i].Value.ToString());
					//退出循环
					break;
				}
			}
			return num;
		}
		#endregion
	
		#region 记录至DataGridView表格
		/// <summary>
		/// Appends a row with Rows.Add, then writes to row newRow as found by Row_Number. Column
		/// indexes are fixed: columns 2, 3, 18 and 31–35 come from w_setup, and the rest come from
		/// the inputs and arguments.
		/// </summary>
		void RecordToTable(int newRow, string bzwb, int xs, string qc, string xs15)
		{
			// 生成新行
			dgv.Rows.Add();
			//序号
			dgv[0, newRow].Value = bzwb;
			//形式
			dgv[6, newRow].Value = xs;
			//数量
			dgv[16, newRow].Value = 1;
			//分段长度
			dgv[1, newRow].Value = qc;
			
			//线类型
			dgv[9, newRow].Value = xs15;
			//墙长
			dgv[7, newRow].Value = textBox_qh.Text;
			dgv[2, newRow].Value = w_setup.bw;
			//层高
			dgv[8, newRow].Value = textBox_cg.Text;
			dgv[18, newRow].Value = w_setup.lghbh;
			//水平筋
			dgv[14, newRow].Value = textBox_sj.Text;
			//纵筋
			dgv[10, newRow].Value = textBox_spj.Text;
			//拉勾
			dgv[3, newRow].Value = w_setup.lg;
			dgv[31, newRow].Value = w_setup.cjmw;
			dgv[32, newRow].Value = w_setup.jcncd;
			dgv[33, newRow].Value = w_setup.jd1;
			dgv[34, newRow].Value = w_setup.jd2;
			dgv[35, newRow].Value = w_setup.dmw;
			//拉筋开距
			dgv[17, newRow].Value = textBox_lckj.Text;
			//两端扣减
			dgv[36, newRow].Value = comboBox_ldkj.Text;
			dgv[dgv.ColumnCount - 1, newRow].Value = "√";
		}
		#endregion
	}
}
