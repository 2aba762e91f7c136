/*
 * Holds a record that is written to and read back from an XML file, together with static values
 * shared across the program. The instance fields carry XmlElement names and are what XmlSerialize
 * writes; XmlDeserialize reads the same element names back by hand. XmlSerializer does not write
 * static fields, so the statics, the state set through Cal, and the layer names and prompts exist
 * only in memory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Publics.FW1;

namespace Publics
{
    [Serializable]
    [XmlRoot("EssInfo")]
    public class EssInfo
    {
        /// <summary>
        /// The default file location comes from the process's current directory when the type is
        /// initialised, so it depends on where the program was started.
        /// </summary>
        public static string dqszPath = Environment.CurrentDirectory + "\\essposition.xml";

        [XmlElement("dqsz")]
        public string dqsz;//当前路径
        [XmlElement("l")]
        public int l;//次数
        [XmlElement("time")]
        public float time;//总时间
        [XmlElement("update")]
        public double update;//最后一次更新时间
        [XmlElement("recordDate")]
        public double recordDate;//最近一次计算时间

        [XmlElement("rea")]
        public string rea;
        [XmlElement("ful")]
        public string ful;

        [XmlElement("liang_xx")]
        public string liang_xx;
        [XmlElement("ban_xx")]
        public string ban_xx;
        [XmlElement("jichu_xx")]
        public string jichu_xx;
        [XmlElement("zhu_xx")]
        public string zhu_xx;
        [XmlElement("CAD_xx")]
        public string CAD_xx;

        public static float maxTime = 0f;
        public static int num = 0;//最多使用用户个数
        public static string sh = "";//授权序列号
        public static string upInfo = "";//更新时间
        public static string upVer = "";//最大版本号
        public static string minVer = "";//最小版本号
        public static string dm = "";//注册码
        public static string[] sh32 = null;//授权三十二位码
        public static string requir = "";//当前版本
        public static string exeVer = "";//执行版本
        public static string equal = "";//对比版本
        public static string non = "";//其他情况

        //更新状态
        private static int _state = 0;
        public static int state { get { return _state; } }
        /// <summary>
        /// state is read-only from outside, and Cal is the only way to change it.
        /// </summary>
        public static void Cal(int i)
        {
            _state = i;
        }

        [NonSerialized]
        public static EJService ser = new EJService();
        [NonSerialized]
        public static EHeader header = new EHeader();

        public static float xtxsbl = 1f;

        //分段筋图层名与提示
        public static string tchb = "分段筋横向", tchh = "分段筋纵向";
        public static string fsfdjhbco = "分段筋符号横向", fsfdjvbco = "分段筋符号纵向";
        public static string jsxhb = "跨数橡皮筋", jsxbj = "分段竖向钢筋", jshbj = "分段横向钢筋";
        public static string fenjiexian = "分界线";
        public static string qzblzbs = "请选择布置区域的起点和终点";
        public static string erorr = "错误";

        /// <summary>
        /// Fields not set here start as null or 0. XmlDeserialize keeps these defaults for any
        /// element missing from the file.
        /// </summary>
        public EssInfo()
        {
            l = 0;
            time = 0f;
            rea = "";
            ful = "";
        }

        /// <summary>
        /// FileMode.Create replaces any existing file at path, and the object written is the setup
        /// argument, not necessarily this instance. Errors are shown in a message box instead of
        /// being thrown, and the stream is closed afterwards in either case.
        /// </summary>
        public void XmlSerialize(string path, EssInfo setup)
        {
            Stream fs = null;
            try
            {
                // Creates a new file
                fs = new FileStream(path, FileMode.Create);

                // Creates an XmlSerializer object
                XmlSerializer xmlFormat = new XmlSerializer(typeof(EssInfo));

                // Serializes the object
                xmlFormat.Serialize(fs, setup);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (fs != null)
                fs.Close();
        }

        /// <summary>
        /// Returns null when the file does not exist. Children of the first EssInfo element are
        /// matched by name, unknown names are ignored, and numbers are parsed with the current
        /// culture. On any error a message box is shown and the method returns null, or the object
        /// with the fields read so far if it was already created.
        /// </summary>
        public EssInfo XmlDeserialize(string path)
        {
            EssInfo setup = null;
            try
            {
                if (File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs or entities referenced in the file are not
                    // fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(path);
                    XmlElement root = (XmlElement)doc.SelectNodes("//EssInfo")[0];
                    setup = new EssInfo();
                    foreach (XmlNode node in root)
                    {
                        if (node.Name == "l")
                            setup.l = int.Parse(node.InnerText);
                        else if (node.Name == "dqsz")
                            setup.dqsz = node.InnerText;
                        else if (node.Name == "time")
                            setup.time = float.Parse(node.InnerText);
                        else if (node.Name == "update")
                            setup.update = double.Parse(node.InnerText);
                        else if (node.Name == "recordDate")
                            setup.recordDate = double.Parse(node.InnerText);
                        else if (node.Name == "rea")
                            setup.rea = node.InnerText;
                        else if (node.Name == "ful")
                            setup.ful = node.InnerText;
                        else if (node.Name == "liang_xx")
                            setup.liang_xx = node.InnerText;
                        else if (node.Name == "ban_xx")
                            setup.ban_xx = node.InnerText;
                        else if (node.Name == "zhu_xx")
                            setup.zhu_xx = node.InnerText;
                        else if (node.Name == "CAD_xx")
                            setup.CAD_xx = node.InnerText;
                        else if(node.Name=="jichu_xx")
                            setup.jichu_xx = node.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return setup;
        }
    }
}
