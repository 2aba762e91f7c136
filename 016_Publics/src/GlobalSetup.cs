/*
 * Holds program settings as public fields, fills them with defaults in the constructor, and moves
 * them to and from an XML file. XmlSerialize writes a given instance with XmlSerializer, while
 * XmlDeserialize reads the file back by hand with XmlDocument, matching each child element name of
 * the GlobalSetup root to a field. Because the loader starts from a freshly constructed object,
 * any element absent from the file keeps its constructor default. Both methods report failures in
 * a message box instead of throwing. The two static tables are shared by all instances and are
 * neither written nor read by these methods.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;

namespace Publics
{
    [Serializable()]   //序列化
    [XmlRoot("GlobalSetup")]  //根元素名为GlobalSetup
    public class GlobalSetup
    {
        /// <summary>
        /// Static, so XmlSerializer skips it and it is shared by every GlobalSetup rather than
        /// stored in the settings file.
        /// </summary>
        public static DataTable jiantu0;
        public static DataTable jiantu1;

        /// <summary>
        /// Each element name here must match the string compared in XmlDeserialize; renaming only
        /// one side makes that field fall back to its default on load.
        /// </summary>
        [XmlElement("tjbb")]          //注意大小写(Tab)
        public string tjbb;           //检查板筋时，检查管筋或板筋钢筋的级别及规格。
        /// <summary>
        /// XmlSerializer writes floats in invariant format, such as 0.35, which is why the loader
        /// parses this and the other float fields with InvariantCulture.
        /// </summary>
        [XmlElement("gssrsz")]
        public float gssrsz;
        [XmlElement("gjbbfbl")]
        public string gjbbfbl;
        [XmlElement("dszdbc")]
        public string dszdbc;
        /// <summary>
        /// XmlSerializer writes "true" or "false", which bool.Parse accepts; any other text throws
        /// and ends the load at this element.
        /// </summary>
        [XmlElement("ygdbwg")]
        public bool ygdbwg;           //是否优先底板弯钩水平段
        [XmlElement("yytsbz")]        //输入任意过丝扣表示，正则表达式匹配
        public string yytsbz;         //形如<C,A><C,W>表达式
        [XmlElement("kqyyts")]        //孔径自动匹配过虑丝扣
        public bool kqyyts;
        [XmlElement("xtyyts")]        //箍筋箍10d选项框中算丝扣
        public bool xtyyts;
        [XmlElement("yjgfh")]         //中间“-”会显示钢筋级别分割线，一级钢筋列表
        public string yjgfh;
        [XmlElement("ejgfh")]         //中间“-”会显示钢筋级别分割线，二级钢筋列表
        public string ejgfh;
        [XmlElement("sjgfh")]         //中间“-”会显示钢筋级别分割线，三级钢筋列表，暂不使用
        public string sjgfh;
        [XmlElement("sijgfh")]        //中间“-”会显示钢筋级别分割线，四级钢筋列表，暂不使用
        public string sijgfh;
        [XmlElement("bzys")]
        public string bzys;
        [XmlElement("bzzg")]          //标准层梁筋竖直直锚固长度
        public float bzzg;
        [XmlElement("bzzk")]          //标准层梁筋竖直弯锚固长度
        public float bzzk;
        [XmlElement("hxxk")]          //框架节点斜锚长度要求
        public float hxxk;
        /// <summary>
        /// Loaded with int.Parse and not checked against the 0 to 2 range, so any integer in the
        /// file is accepted.
        /// </summary>
        [XmlElement("sqhwzys")]       // 0,无变化；1,外伸式节点变化（框左边用端部做锚固）；2,折线式节点变化（框左边用端部锚固）
        public int sqhwzys;
        [XmlElement("gldydx")]        //梁钢筋长度小于多少单独一行
        public int gldydx;
        [XmlElement("tcgl")]          //插墙洞口属性向导界面墙垂直钢筋列表
        public string tcgl;
        [XmlElement("toolStrip_location")]
        public int toolStrip_location; //0左侧，1顶部
        [XmlElement("fgkkd")]          //分割线属性向导界面量边框宽度
        public int fgkkd;
        [XmlElement("jxh_lpys")]     //剪力墙拉筋颜色
        public string jxh_lpys;
        [XmlElement("jxh_yccd")]     //剪力墙拉筋延参长度
        public string jxh_yccd;
        [XmlElement("jxh_cdqz")]     //剪力墙拉筋弯勾长度
        public string jxh_cdqz;
        [XmlElement("jxh_zxcd")]     //现浇梁主筋直长度
        public string jxh_zxcd;
        [XmlElement("jxh_bcyjsdgg")]  //生成预甲素底规格
        public string jxh_bcyjsdgg;

        #region ====XML序列化方法=
        /// <summary>
        /// Serializes an object to XML and writes it to file.
        /// 序列化对象为Xml文件
        /// </summary>
        /// <param name="path">The path to write the serialized object to. XML文件写入的路径</param>
        /// <param name="setup">The object to be serialized in file. 待写入文件的对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void XmlSerialize(string path, GlobalSetup setup)
        { System.IO.Stream stream = null;
            try {
                // FileMode.Create truncates an existing file before writing, so a failure inside
                // Serialize leaves the file empty or partly written.
                stream = new System.IO.FileStream(path, System.IO.FileMode.Create);
                XmlSerializer serializer = new XmlSerializer(typeof(GlobalSetup));
                // Serializes the setup argument, not this instance; the method reads no state of
                // its own.
                serializer.Serialize(stream, setup);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message);
            }
            // Closing after the catch releases the stream whether or not serialization threw; if
            // the FileStream constructor itself failed, stream is still null and nothing is
            // closed.
            if (stream != null) stream.Close();
        }

        /// <summary>
        /// Deserializes XML file into object.
        /// 反序列化Xml文件到对象
        /// </summary>
        /// <param name="path">XML文件的路径</param>
        /// <returns>GlobalSetup对象的引用</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlobalSetup XmlDeserialize(string path)
        { GlobalSetup setup = null;
            try {
                // A missing file skips everything and returns null with no message, so callers
                // must handle null as well as a loaded object.
                if (System.IO.File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, DTDs and external entities referenced by the file are not
                    // fetched during Load.
                    doc.XmlResolver = null;
                    doc.Load(path);
                    // Selecting from the document matches only a root element named GlobalSetup,
                    // the name set by XmlRoot; any other root yields null here, the foreach then
                    // throws, and the method returns null because setup is not yet assigned.
                    XmlElement root = (XmlElement)doc.SelectNodes("GlobalSetup")[0];  //获取根节点/GlobalSetup(可直接定位)
                    // Running the default constructor means every field starts at its default and
                    // only elements present in the file overwrite it.
                    setup = new GlobalSetup();

                    // Child nodes whose names match no branch, such as comments or unknown
                    // elements, fall through the chain and are ignored.
                    foreach (XmlNode node in root)  //遍历根节点下所有子节点/GlobalSetup/x
                    {   //InnerText属性获取节点的值
                        // Names compare case-sensitively. If a later Parse throws, for example
                        // gssrsz holding "abc", the loop stops, the catch shows the message, and
                        // the partly filled object is still returned with the remaining fields at
                        // their defaults.
                        if (node.Name == "tjbb")
                            setup.tjbb = node.InnerText;//输入检查板筋钢筋级别规格表达式
                        else if (node.Name == "gssrsz")
                            setup.gssrsz = float.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        else if (node.Name == "gjbbfbl")
                            setup.gjbbfbl = node.InnerText;
                        else if (node.Name == "dszdbc")
                            setup.dszdbc = node.InnerText;
                        else if (node.Name == "ygdbwg")
                            setup.ygdbwg = bool.Parse(node.InnerText);
                        else if (node.Name == "yytsbz")
                            setup.yytsbz = node.InnerText;
                        else if (node.Name == "kqyyts")
                            setup.kqyyts = bool.Parse(node.InnerText);
                        else if (node.Name == "xtyyts")
                            setup.xtyyts = bool.Parse(node.InnerText);
                        else if (node.Name == "yjgfh")
                            setup.yjgfh = node.InnerText;
                        else if (node.Name == "ejgfh")
                            setup.ejgfh = node.InnerText;
                        else if (node.Name == "sjgfh")
                            setup.sjgfh = node.InnerText;
                        else if (node.Name == "sijgfh")
                            setup.sijgfh = node.InnerText;
                        else if (node.Name == "bzys")
                            setup.bzys = node.InnerText;
                        else if (node.Name == "bzzg")
                            setup.bzzg = float.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        else if (node.Name == "bzzk")
                            setup.bzzk = float.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        else if (node.Name == "hxxk")
                            setup.hxxk = float.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        else if (node.Name == "sqhwzys")
                            setup.sqhwzys = int.Parse(node.InnerText);
                        else if (node.Name == "gldydx")
                            setup.gldydx = int.Parse(node.InnerText);
                        else if (node.Name == "tcgl")
                            setup.tcgl = node.InnerText;
                        else if (node.Name == "toolStrip_location")
                            setup.toolStrip_location = int.Parse(node.InnerText);
                        else if (node.Name == "fgkkd")
                            setup.fgkkd = int.Parse(node.InnerText);
                        else if (node.Name == "jxh_lpys")
                            setup.jxh_lpys = node.InnerText;
                        else if (node.Name == "jxh_yccd")
                            setup.jxh_yccd = node.InnerText;
                        else if (node.Name == "jxh_cdqz")
                            setup.jxh_cdqz = node.InnerText;
                        else if (node.Name == "jxh_zxcd")
                            setup.jxh_zxcd = node.InnerText;
                        else if (node.Name == "jxh_bcyjsdgg")
                            setup.jxh_bcyjsdgg = node.InnerText;
                    }
                }
            }catch(Exception ex)
            {
                // Shows the exception text with the title for Config.xml; the method then
                // continues to the return instead of rethrowing.
                MessageBox.Show(ex.Message, @"加载Config.xml", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Null when the file is missing or the root lookup fails; otherwise an object that may
            // be only partly loaded.
            return setup;
        }
        #endregion ====

        /// <summary>
        /// default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlobalSetup()
        {
            // These defaults apply to every new object, including the loader's starting object;
            // XmlSerializer also requires a public parameterless constructor like this one to
            // build its serializer.
            tjbb = "<B,Q,12><B,Q,14><R><C>";
            // The cast is needed because 0.35 is a double literal and C# has no implicit
            // double-to-float conversion.
            gssrsz = (float)0.35;
            gjbbfbl = "<C6,9,11><C8,7,5><C10,9><C12,6><C14,11><C16,7><C18,5><C20,10><C22,8><C25,9>";
            dszdbc = "<1F-C,20d><2F-C,25d><3F-C,30d><4F-C,35d><5F-C,40d>";
            ygdbwg = false;
            yytsbz = "<A><B><C><D><V><W>";
            kqyyts = true;
            xtyyts = false;
            yjgfh = "R";                //一级钢筋级别代号，中间分隔线
            ejgfh = "B,Q,C";            //二级钢筋级别代号，中间分隔线
            sjgfh = "A";                //三级钢筋级别代号，中间分割线(暂不使用)
            sijgfh = "D,V,W";           //四级钢筋级别代号，中间分割线(暂不使用)
            bzys = "<B,E,F,36><B,E,F,38><B,E,F,40><B,E,F,400>";
            bzzg = (float)300;            //标准层梁筋竖直直锚固长度
            bzzk = (float)(0.7);          //标准层梁筋竖直弯锚固长度
            hxxk = (float)40;             //框架节点斜锚长度要求
            sqhwzys = 0;                  //0,无变化；1,外伸式节点变化（框左边用端部做锚固）；2,折线式节点变化（框左边用端部锚固）
            gldydx = 100;                 //梁钢筋长度小于多少单独一行
            // Empty string rather than null, so XmlSerializer writes an empty element and the
            // loader reads it back as an empty string through InnerText.
            tcgl = "";                    //插墙洞口属性向导界面默认保存的墙垂直钢筋列表
            toolStrip_location=1;         //工具栏位置，0，左侧，1，顶部
            fgkkd = 260;                  //分割线属性向导界面量边框宽度
            jxh_lpys = "12<E>";           //剪力墙拉筋颜色
            jxh_yccd = "6L";              //剪力墙拉筋延参长度
            jxh_cdqz = "75";              //剪力墙拉筋弯勾长度
            jxh_zxcd = "4M";              //现浇梁主筋直长度
            // Also empty rather than null, so this field round-trips through save and load as an
            // empty string.
            jxh_bcyjsdgg = "";
        }
    }
}
