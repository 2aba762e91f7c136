/*
 * Part of the detail-table grid class: it writes the grid and its settings to disk, builds a
 * bar-label string for CAD from a group of rows, and paints a Code 39 barcode. SaveDataGridView
 * copies the grid JSON, the header text boxes and t_setup values into an E_Table, then serializes
 * it as the main .3xs file under DataBase or as a time-stamped .mxb copy under BaoCun. TableToCAD
 * reads grid cells and asks Ediagram.List_diagram for lengths and joint codes by bianhao.
 * DrawCode39 draws only on the Graphics it is given and changes no fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Data.SqlClient;

namespace DataTables
{
    /// <summary>
    /// 明细表表格功能
    /// </summary>
    public partial class MingXiBiao : E_dgv
 {
  #region 保存Grid ***
  /// <summary>
  /// 明细表使用,保存明细表
  /// </summary>
  /// <param name="dgv">表格名</param>
  /// <param name="open_path">保存路径</param>
  /// <param name="bc_bf">是保存还是备份</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SaveDataGridView(DataGridView dgv, string open_path, string bc_bf)
  {
   // Nothing is written for a null grid, a grid with no columns or an empty path; a null open_path
   // passes this check, throws at the Split below and is reported by the catch.
   if (dgv == null || dgv.ColumnCount == 0 || open_path == "")
    return;

   try
   {
    string full_path = string.Format(Application.StartupPath + @"\DataBase\" + open_path);
    // open_path is relative to DataBase and must contain a backslash: for "proj\beam1", file_name
    // is "beam1" and dirName "proj"; without one, LastIndexOf gives -1 and Substring throws into
    // the catch.
    string[] sArray = open_path.Split('\\');  //分离出文件名
    string file_name = sArray[sArray.Length - 1];
    string dirName = open_path.Substring(0, open_path.LastIndexOf('\\'));  //分离出目录名

    // An empty bc_bf means a save into an existing DataBase folder; any other value is an
    // auto-save or backup, which creates its own folder below.
    if (bc_bf == "" && !Directory.Exists(Application.StartupPath + @"\DataBase\" + dirName)) //如果是保存,目录必须存在
    {
     MessageBox.Show("保存错误，该目录" + Application.StartupPath + @"\DataBase\" + dirName + "不存在!\r\n\r\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
     return;
    }

    var table = new E_Table();
    table.Biao = DataGridViewToJson_mxb(dgv);
    // An empty JSON result from DataGridViewToJson_mxb ends the method before any file is touched.
    if (table.Biao == "") return;

    table.Biaoming = open_path;
    table.Bianhao = textBox_ldbh.Text;
    table.Xiangtong = textBox_xtcs.Text;
    table.Yidayin = textBox_ydy.Text;
    table.Yishangchuan = TableSetup.yishangchuan;
    table.Locks = checkBox_lock.Checked;
    table.Shouhang = dgv.FirstDisplayedScrollingRowIndex;
    table.Dengji = t_setup.Kzdj;
    table.Qiangdu = t_setup.Tqd;
    table.Maogu = t_setup.Mgcs;
    table.Lb_cddw = t_setup.Lb_cddw;
    table.Lb_jtcdqz = t_setup.Lb_jtcdqz;
    table.Lb_xlcdqz = t_setup.Lb_xlcdqz;
    table.Gujin = t_setup.Gujin;
    table.Yanshenlv = t_setup.Yanshenlv;
    table.Fmbz = t_setup.Lb_fmbz;
    // The save time is stored as text in a sortable 24-hour format.
    table.Rq = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    table.Llzl = t_setup.Llzl;
    table.BH = TableSetup.bh;
    
    if (bc_bf == "")  // 保存文件
    {
     //保存明细表、保存明细表设置
     if (XmlSerializeTable(full_path + ".3xs", table))
     {
      // The settings file and the cleanup run only when the table write reports success, so a
      // failed write leaves the .mxb.BCBF and .old1 files as they were.
      t_setup.XmlSerialize(TableSetup.dqszPath + @"\mxbsz.xml", t_setup);
      if (File.Exists(full_path + ".mxb.BCBF"))
      {
       File.Delete(full_path + ".mxb.BCBF");
      }
      // An earlier .old1 copy, if any, becomes .old2.
      if (File.Exists(full_path + ".old1")) { File.Delete(full_path + ".old2"); File.Move(full_path + ".old1", full_path + ".old2"); }
     }
    }
    else // 自动保存或备份 
    {
     // Copies mirror the DataBase subfolder layout under BaoCun, creating the folder when needed.
     string bf_dir = Application.StartupPath + @"\BaoCun\" + dirName;  //自动保存或备份时，分离出目录到子目录
     if (!Directory.Exists(bf_dir))
     {
      Directory.CreateDirectory(bf_dir);
     }

     // The name is the file name, the current time in the @yyyy-MM-dd@HH-mm-ss@ pattern, then
     // .mxb; copies made within the same second share one path.
     string full_path_bf = bf_dir + @"\" + sArray[sArray.Length - 1] +
             DateTime.Now.ToString(@"@yyyy-MM-dd@HH-mm-ss@") + ".mxb";

     XmlSerializeTable(full_path_bf, table);
     // Only the value "备份" shows a confirmation; other non-empty bc_bf values write the copy
     // silently.
     if (bc_bf == "备份")
      MessageBox.Show(file_name + "已备份!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
   }
   catch (Exception ex)
   {
    // Any exception from the steps above ends the method with its message shown; files already
    // written stay on disk.
    MessageBox.Show(ex.Message);
   }
  }
  #endregion
  /// <summary>
  /// Returns the joined label text for the row group starting at curRow, or an empty string when no
  /// row in it has both a size and a tu_hao.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string TableToCAD(DataGridView dgv, int curRow)
  {
   string tableInfo = "";
   // The scan starts at curRow and stops before the grid's last row. It also stops at the next row
   // whose zhouhao is filled, so one group becomes one label.
   for (int i = curRow; i < dgv.RowCount - 1; i++)
   {
    // The start row may itself carry a zhouhao; only later rows end the group.
    if (i > curRow && dgv["zhouhao", i].Value + "" != "") break;
    // Rows with no bar size, and rows with a size but no tu_hao value, add nothing.
    if (dgv["guige", i].Value + "" != "")
    {
     if (dgv["tu_hao", i].Value + "" == "")
     {
      continue;
     }
     string lb = dgv["tu_hao", i].Value + "";
     string zjjg = dgv["guige", i].Value + "";
     // GetAllCdu must return at least one length for the row's bianhao, since ghs[0] is read
     // below.
     string[] ghs = Ediagram.List_diagram.GetAllCdu(dgv["bianhao", i].Value + "");
     List<string> ljtous = Ediagram.List_diagram.GetAllJtou(dgv["bianhao", i].Value + "");
     string ljs = String.Join("", ljtous);

     string content = dgv["shuliang", i].Value + "";
     string[] cs = content.Split('*');
     // Only the count before the first '*' is kept: "4*2" gives "4", and text with no '*' is used
     // whole.
     string cs_arr = cs[0];
     // The detail table keeps no lb_nsl_ or lb_scms_ value: both read as empty.
     string nsl = "", scms = "";

     string ljstr = "";
     if (ljs != "" || nsl != "")
     {
      if (ljs != "") ljs = "/" + ljs;
      // With nsl empty, a joint list "AB" makes ljstr "//AB)".
      ljstr = "/" + nsl + ljs + ")";
     }

     int oldLen = tableInfo.Length;

     // With scms empty, the first branch builds the piece: count "4", size "C20" and length "3500"
     // give "(4C20,3500".
     if (scms == "")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0];
     }
     else if (scms == "STirrop")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1];
     }
     else if (lb == "3-4边筋" || lb == "1-2边筋" || lb == "箍筋")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0];
     }
     else if (lb == "1st侧" || lb == "2nd侧" || lb == "3rd侧" || lb == "4th侧" || lb == "5th侧" || lb == "6th侧")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1];
     }
     else if (lb == "面筋" || lb == "Mianjin")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1];
     }
     else if (lb == "面侧" || lb == "底侧" || lb == "Mian侧" || lb == "Di侧")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1];
     }
     else if (lb == "底筋" || lb == "Dijin")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1];
     }
     else if (lb == "2.4侧2.4侧" || lb == "1.3侧2.4侧")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1] + "," + ghs[2];
     }
     else if (lb == "1.3edge" || lb == "2.4edge")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1] + "," + ghs[2];
     }
     else if (lb == "箍筋_左" || lb == "箍筋_右" || lb == "STirrup_L" || lb == "STirrup_R")
     {
      tableInfo += "(" + cs_arr + zjjg + "," + ghs[0] + "," + ghs[1] + "," + ghs[2];
     }
     // The joint suffix is added only when this row appended more than five characters and ljstr
     // is longer than four: "//A)" (length 4) is dropped, "//AB)" is kept.
     if (tableInfo.Length > oldLen + 5)
     {
      tableInfo += ljstr.Length > 4 ? ljstr : "";
     }
    }
   }
   return tableInfo;
  }
  /// <summary>
  /// 绘制条码
  /// </summary>
  /// <param name="g"></param>
  /// <param name="strSource">绘制字符</param>
  /// <param name="x">X</param>
  /// <param name="y">Y</param>
  /// <param name="BarCodeHeight">高度</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void DrawCode39(Graphics g, string strSource, int x, int y, int BarCodeHeight = 30)
  {
   // x0 keeps the left edge for the caption, because x moves right as modules are drawn.
   int x0 = x;
   // One module: a narrow bar or space is one module wide, a wide one two.
   int narrowLineWidth = 1;
   // The length is taken before the ToUpper below and bounds the loop over the uppercased text.
   int strSourceLength = strSource.Length;

   //存储每个字符的条纹码
   string strCodeResource = "";
   //Code 39 国际标准，43个合法字符
   string code39fromChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
   //Code 39 国际标准每个合法字符表示方法
   string[] codes = {
          "101001101101",
          "110100101011",
          "101100101011",
          "110110010101",
          "101001101011",
          "110100110101",
          "101100110101",
          "101001011011",
          "110100101101",
          "101100101101",
          "110101001011",
          "101101001011",
          "110110100101",
          "101011001011",
          "110101100101",
          "101101100101",
          "101010011011",
          "110101001101",
          "101101001101",
          "101011001101",
          "110101010011",
          "101101010011",
          "110110101001",
          "101011010011",
          "110101101001",
          "101101101001",
          "101010110011",
          "110101011001",
          "101101011001",
          "101011011001",
          "110010101011",
          "100110101011",
          "110011010101",
          "100101101011",
          "110010110101",
          "100110110101",
          "100101011011",
          "110010101101",
          "100110101101",
          "100100101001",
          "100100100101",
          "100101001001",
          "101001001001",
          "100101101101" };
   strSource = strSource.ToUpper();
   for (int i = 0; i < strSourceLength; i++)
   {
    // A character outside code39fromChar, or a '*' inside the data, stops drawing with a red
    // message and no bars.
    if (code39fromChar.IndexOf(strSource.ElementAt(i)) == -1 || strSource[i] == '*')
    {
     g.DrawString("超出合法字符范围", SystemFonts.DefaultFont, Brushes.Red, x, y);
     return;
    }
    else
    {
     // Each character's pattern is chosen by its index in code39fromChar and followed by a "0"
     // narrow gap.
     strCodeResource = string.Format("{0}{1}0", strCodeResource, codes[code39fromChar.IndexOf(strSource[i])]);
    }
   }
   // The '*' pattern is placed before and after all data characters; a '0' (narrow space)
   // follows every character but the last.
   strCodeResource = string.Format("{0}0{1}{2}", codes[code39fromChar.IndexOf('*')], strCodeResource, codes[code39fromChar.IndexOf('*')]);

   // Width in modules is 12 per pattern plus one gap after the start code and after each data
   // character: three characters give 12 + 1 + 3×13 + 12 = 64 pixels, an empty string 25.
   int strCodeResourceLength = strCodeResource.Length;
   for (int i = 0; i < strCodeResourceLength; i++)
   {
    // Each digit of the pattern is one module, '1' black and '0' white, so a wide bar or
    // space is two equal digits side by side.
    g.FillRectangle((strCodeResource[i] == '1') ? Brushes.Black : Brushes.White, x, y, narrowLineWidth, BarCodeHeight);
    x += narrowLineWidth;
   }
   // The uppercased text is written 5 pixels right of the left edge and 28 pixels below y.
   g.DrawString(strSource, new Font("宋体", 17, FontStyle.Regular), Brushes.Black, new PointF(x0 + 5, y + 28));
  }
 }
}
