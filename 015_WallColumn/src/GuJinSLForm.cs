/*
 * Shows the shared WallData.GuJinTaoZengData table in a three-column grid and writes the edited
 * values back into it. Load copies each entry's key and its two integers into one row. The first
 * button copies the grid back by row index and closes with OK. The second button closes with No
 * and leaves the table as it was.
 */
using Cherry; using Bamboo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WallColumn
{
	public class GuJinSLForm : Form
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GuJinSLForm()
		{
			global::WallColumn.ModuleInit.Loader.Run();
			this.components = null;
			this.InitializeComponent();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GuJinSLForm_Load(object sender, EventArgs e)
		{
			int num = 0;
			// Adds one row per entry, in the table's own sorted order. The write-back in
			// button1_Click depends on row i still matching entry i.
			while (num < WallData.GuJinTaoZengData.Count)
			{
				this.dataGridView1.Rows.Add(new object[]
				{
					WallData.GuJinTaoZengData[num],
					WallData.GuJinTaoZengData[num, 0],
					WallData.GuJinTaoZengData[num, 1]
				});
				num++;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.RowCount > 0)
			{
				for (int i = 0; i < this.dataGridView1.RowCount; i++)
				{
					int num = 0;
					// A cleared cell reads as DBNull and is stored as 0. Other text goes through
					// ZAN.CDbl and the int cast truncates the result, so 3.7 becomes 3.
					if (!(this.dataGridView1[1, i].Value is DBNull))
					{
						string @string = this.dataGridView1[1, i].Value.ToString();
						num = (int)ZAN.CDbl(@string);
					}
					int num2 = 0;
					if (!(this.dataGridView1[2, i].Value is DBNull))
					{
						string string2 = this.dataGridView1[2, i].Value.ToString();
						num2 = (int)ZAN.CDbl(string2);
					}
					// Row order can't drift from entry order, because InitializeComponent stops
					// users from adding, deleting or sorting rows.
					WallData.GuJinTaoZengData[i, 0] = num;
					WallData.GuJinTaoZengData[i, 1] = num2;
				}
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void button2_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			base.Close();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			this.dataGridView1 = new DataGridView();
			this.Column1 = new DataGridViewTextBoxColumn();
			this.Column2 = new DataGridViewTextBoxColumn();
			this.Column3 = new DataGridViewTextBoxColumn();
			this.button1 = new Button();
			this.button2 = new Button();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			base.SuspendLayout();
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = Color.White;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new System.Drawing.Font(global::WallColumn.StringStore.Strings.Get(3366), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column1,
				this.Column2,
				this.Column3
			});
			this.dataGridView1.Location = new Point(12, 10);
			this.dataGridView1.Name = global::WallColumn.StringStore.Strings.Get(3374);
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font(global::WallColumn.StringStore.Strings.Get(3404), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new Size(427, 219);
			this.dataGridView1.TabIndex = 0;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column1.HeaderText = global::WallColumn.StringStore.Strings.Get(3412);
			this.Column1.Name = global::WallColumn.StringStore.Strings.Get(3424);
			this.Column1.ReadOnly = true;
			this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = global::WallColumn.StringStore.Strings.Get(3442);
			dataGridViewCellStyle4.NullValue = null;
			dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
			this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
			this.Column2.HeaderText = global::WallColumn.StringStore.Strings.Get(3450);
			this.Column2.Name = global::WallColumn.StringStore.Strings.Get(3462);
			this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.Format = global::WallColumn.StringStore.Strings.Get(3480);
			dataGridViewCellStyle5.NullValue = null;
			dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
			this.Column3.HeaderText = global::WallColumn.StringStore.Strings.Get(3488);
			this.Column3.Name = global::WallColumn.StringStore.Strings.Get(3500);
			this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.button1.Location = new Point(283, 235);
			this.button1.Name = global::WallColumn.StringStore.Strings.Get(3518);
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = global::WallColumn.StringStore.Strings.Get(3536);
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.Location = new Point(364, 235);
			this.button2.Name = global::WallColumn.StringStore.Strings.Get(3544);
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = global::WallColumn.StringStore.Strings.Get(3562);
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(455, 269);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.dataGridView1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = global::WallColumn.StringStore.Strings.Get(3570);
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = global::WallColumn.StringStore.Strings.Get(3596);
			base.Load += new EventHandler(this.GuJinSLForm_Load);
			((ISupportInitialize)this.dataGridView1).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private DataGridView dataGridView1;

		private DataGridViewTextBoxColumn Column1;

		private DataGridViewTextBoxColumn Column2;

		private DataGridViewTextBoxColumn Column3;

		private Button button1;

		private Button button2;
	}
}
