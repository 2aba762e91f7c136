/*
 * Sets every wall setting that the pick should copy, opens the pick form through the wall window's
 * handler, feeds it four points through Apption.Input, then reads the first grid row by column
 * name. The constructor empties the model space and the input queue and deletes the wall settings
 * file and the startup folder's 新建文件.wzg, so no earlier run can feed the pick. Dispose deletes
 * that .wzg file again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Publics;
using ToCAD;
using Wall;
using Xunit;

namespace Tests
{
    /// <summary>The wall pick, opened from the wall window's button, writes each setting under the column that names it.</summary>
    public class WallPickColumnTests : IDisposable
    {
        readonly WallForm wall;

        public WallPickColumnTests()
        {
            // Settings are read from and written to a temporary folder rather than the program's
            // own.
            EssInfo.dqszPath = Path.Combine(Path.GetTempPath(), "wall-tests") + "/";
            Directory.CreateDirectory(EssInfo.dqszPath);
            File.Delete(EssInfo.dqszPath + "Wz_Setup.byt");
            File.Delete(Application.StartupPath + "/新建文件.wzg");
            Document.ModelSpace.Clear();
            Apption.Input.Clear();
            wall = new WallForm { g_setup = new GlobalSetup() };
            wall.Show();
        }

        public void Dispose() { wall.Dispose(); File.Delete(Application.StartupPath + "/新建文件.wzg"); }

        /// <summary>
        /// Reads an instance field by name, public or not; it is used for the form's settings and
        /// grid.
        /// </summary>
        static object F(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        [Fact]
        public void Picked_wall_row_holds_the_dowel_settings_and_end_deduction_in_their_columns()
        {
            var w = (WallSetup)F(wall, "w_setup");
            w.zwz = w.ywz = "15D,15D";
            w.cg = "3000"; w.qh = "200"; w.sj = "C10@200"; w.spj = "C12@200"; w.lckj = "600"; w.ldkj = "50";
            w.sqpj = w.sqqh = w.hzjt = false;
            w.cjmw = "15d"; w.jcncd = "0.6"; w.jd1 = "500"; w.jd2 = "1000"; w.dmw = "12d";
            // Invoked with null sender and args; no dialog is expected, and the pick form is left
            // open.
            Assert.Empty(Modal.Closing(() => wall.GetType().GetMethod("tBoxButton_拾取数据_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wall, new object[] { null, null })));
            var pick = Application.OpenForms.OfType<WallPickData>().Single();
            // Four points 1500 apart along x, queued before the click that reads them.
            foreach (int x in new[] { 0, 1500, 3000, 4500 }) Apption.Input.Enqueue(new double[] { x, 0, 0 });
            pick.GetType().GetMethod("拾取数据_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pick, new object[] { null, null });
            var dgv = (DataGridView)F(wall, "dgv");
            // 两端扣减 takes ldkj; 备注 stays null.
            Assert.Equal(new object[] { "15d", "0.6", "500", "1000", "12d", "50", null },
                new[] { "插筋弯折", "基础内长度", "接点1", "接点2", "顶锚弯", "两端扣减", "备注" }.Select(c => dgv[c, 0].Value));
        }
    }
}
