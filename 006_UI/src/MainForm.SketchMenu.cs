using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

using Publics;
using System.Data.SqlClient;
using DataTables;
#if OTHER_COPY // 010_UI's plain-string copy of these builds (010_UI/src/MainForm.SketchMenu.cs)
using StringLookup;
#endif

namespace UI
{
	/// <summary>
	/// 主窗体菜单主界面
	/// </summary>
	public partial class MainForm : Form
	{
#if OTHER_COPY // 010_UI's plain-string copy of these builds (010_UI/src/MainForm.SketchMenu.cs)
		#region 界面5-datagridview  右键菜单事件
		[MethodImpl(MethodImplOptions.NoInlining)]
		void contextMenuStrip5_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			contextMenuStrip5.Close();
			string curText = e.ClickedItem.Text;
			if (curCol == -1)
			{
				if (curText == StringLookup.StringLookup.GetString(7564))
				{
					copyDgvData = DetailGrid.dgvCopySelectedRows(SketchGrid);
				}
				else if (curText == StringLookup.StringLookup.GetString(7572) && copyDgvData.Count > 0)
				{
					// This inserts blank rows at curRow and then fills them. Each copied ArrayList
					// needs at least ColumnCount items.
					SketchGrid.Rows.Insert(curRow, copyDgvData.Count);
					for (int i = 0; i < copyDgvData.Count; i++)
					{
						System.Collections.ArrayList ar1 = (System.Collections.ArrayList)copyDgvData[i];
						for (int j = 0; j < SketchGrid.ColumnCount; j++) SketchGrid[j, i + curRow].Value = ar1[j];
					}
				}
				else if (curText == StringLookup.StringLookup.GetString(7586))
				{
					foreach (DataGridViewRow dr in SketchGrid.SelectedRows)
					{
						// The last row is never removed. If it is the grid's new-row placeholder,
						// removing it would throw.
						if (dr.Index == SketchGrid.RowCount - 1) continue;
						else if (comboBox_jtfl.Text == StringLookup.StringLookup.GetString(7600))
						{
							SketchGrid.Rows.Remove(dr);
						}

						else if (comboBox_jtfl.Text == StringLookup.StringLookup.GetString(7612))
						{
							string dlTuH = string.Concat(SketchGrid[StringLookup.StringLookup.GetString(7624), dr.Index].Value);
							// 只有编号不小于 90000 的简图才允许删除
							if (DetailGrid.TextToInt(dlTuH) >= 90000)
							{
								// 想要在对话框添加的字符串
								DialogResult result = MessageBox.Show(StringLookup.StringLookup.GetString(7642) + dlTuH + StringLookup.StringLookup.GetString(7664), StringLookup.StringLookup.GetString(7684), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
								if (result == DialogResult.Yes)
								{
									//删除磁盘图片文件 CAD简图的
									string jtPath = Application.StartupPath + StringLookup.StringLookup.GetString(7696) + dlTuH + StringLookup.StringLookup.GetString(7712);
									try
									{
										if (System.IO.File.Exists(jtPath)) Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(jtPath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
									}
									catch (OperationCanceledException)
									{
										continue;
									}
									// The row is removed only after the image file delete call
									// returns.
									SketchGrid.Rows.Remove(dr);
								}
							}
							else
							{
								MessageBox.Show(StringLookup.StringLookup.GetString(7722), StringLookup.StringLookup.GetString(7744), MessageBoxButtons.OK, MessageBoxIcon.Information);
								// This stops at the first protected sketch. Rows removed before it
								// stay removed.
								break;
							}
						}
						else
						{
							MessageBox.Show(StringLookup.StringLookup.GetString(7752), StringLookup.StringLookup.GetString(7780), MessageBoxButtons.OK, MessageBoxIcon.Information);
							break;
						}
					}
				}
			}
		}
		#endregion

		#region 界面5-datagridview  保存为常用简图
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 保存常用简图_Click(object sender, EventArgs e)
		{
			if (comboBox_jtqx.Text == StringLookup.StringLookup.GetString(7788) && comboBox_jtfl.Text != StringLookup.StringLookup.GetString(7800))
			{
				// 保存时 判断jiantu1是否为空
				if (GlobalSetup.jiantu1 == null && newTable.Rows.Count > 0)
				{
					GlobalSetup.jiantu1 = newTable.Copy();
				}
				else
				{
					//2 将新增的行合并 
					foreach (DataRow NewRow in newTable.Rows)
					{
						GlobalSetup.jiantu1.ImportRow(NewRow);
					}
				}
			}
			if (comboBox_jtfl.Text == StringLookup.StringLookup.GetString(7812))
			{
				// This overwrites jiantu1 with the whole grid, replacing any merge above.
				GlobalSetup.jiantu1 = Helper.DataGridViewToDataTable(SketchGrid);
			}
			if (GlobalSetup.jiantu1 != null)
			{
				// 先压缩字段
				DataTable dttest = GlobalSetup.jiantu1.DefaultView.ToTable();
				for (int i = 0; i < dttest.Rows.Count; i++)
				{
					dttest.Rows[i][StringLookup.StringLookup.GetString(7824)] = Helper.GZipCompressString(string.Concat(dttest.Rows[i][StringLookup.StringLookup.GetString(7854)]));
				}
				Helper.BinarySerialize(setPath + StringLookup.StringLookup.GetString(7884), dttest);
				MessageBox.Show(StringLookup.StringLookup.GetString(7924));
				// Pending rows are cleared after saving so they are not merged again next time.
				if (newTable != null) newTable.Rows.Clear();
			}
		}
		#endregion

		#region 界面5-datagridview  发送到CAD
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ToCad()
		{
			// On a failed connection the method returns before the clear, so list_ToCad keeps its
			// items.
			Acad aa = new Acad(); if (!aa.ConnectCAD(null)) return;
			double[] point = aa.ClickSelectPoint(StringLookup.StringLookup.GetString(7950));
			for (int i = 0; i < list_ToCad.Count; i++)
			{
				// Segments are split on '+' and values on ','. Any value that is not an integer
				// makes int.Parse throw.
				string[] ss = list_ToCad[i][1].Split('+');
				foreach (string chang in ss)
				{
					string[] gao = chang.Split(',');
					double[] t1 = new double[gao.Length];
					for (int j = 0; j < gao.Length; j++)
					{
						// Values alternate x, y and are scaled by 50. For "10,45" with sketch
						// index 1, x = point x + 500 and y = point y - 0 - 2250, so each sketch
						// sits 2250 units below the previous one.
						if (j % 2 == 0) t1[j] = point[0] + int.Parse(gao[j]) * 50;
						else t1[j] = point[1] + (int.Parse(gao[j]) - 45) * -50 - (2250 * i);
					}
					// The first field must be an integer. For 90012 the width argument is 20 +
					// 90012 / 10000 = 29.0012.
					float t2 = (float)(int.Parse(list_ToCad[i][0]));
					aa.DrawPolyLine("", t1, 20 + t2 / 10000, 4, (int)t2);
				}
			}
			list_ToCad.Clear();
		}
		#endregion
#endif

		#region 自动计算
		[MethodImpl(MethodImplOptions.NoInlining)]
		void label17_MouseClick(object sender, MouseEventArgs e)
		{
		}
		#endregion

		#region BFL界面
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void label8_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void label1_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
		}
		#endregion

		#region 释放 
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
