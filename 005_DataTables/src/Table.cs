/*
 * Two serializable settings classes each take defaults from their constructors, are written to a
 * file with XmlSerializer, and are read back with XmlDocument by walking the root element's
 * children and copying each recognised element name into a fresh instance. Table reading skips
 * empty elements and lets exceptions reach the caller. MB_Setup reading swallows exceptions. It
 * also parses a JSON integer list into the static Lb_lk, which every MB_Setup instance shares.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace DataTables
{
    [Serializable]
    [XmlRoot("Table")]
    public class Table
    {
        public string Biao;
        public string Bianhao;
        public string Xiangtong;
        public int Shouhang;
        public string Rq;
        public string BH;
        /// <summary>
        /// Every field gets a non-null default, so an element left out of the file or left empty on
        /// reading keeps these values.
        /// </summary>
        public Table()
        {
            Biao = "";
            Bianhao = "";
            Xiangtong = "";
            Shouhang = 0;
            Rq = "";
            BH = "";
        }
        /// <summary>
        /// Serializes the table argument, not this instance. It returns true only when Serialize
        /// finishes, and a failure shows a message box and returns false.
        /// </summary>
        public bool XmlSerializeTable(string path, Table table)
        {
            bool re = false;
            Stream ws = null;
            try
            {
                // FileMode.Create truncates an existing file, so a failed write can leave it empty
                // or partly written.
                ws = new FileStream(path,FileMode.Create);
                XmlSerializer xmlser = new XmlSerializer(typeof(Table));
                xmlser.Serialize(ws, table);
                re = true;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            // Closing after the catch releases the file on both success and failure. A null ws
            // means the FileStream constructor itself threw.
            if (ws != null)
                ws.Close();
            return re;
        }
        public Table XmlDeserializeTable(string path)
        {
            Table table;
            table = new Table();
            XmlDocument xml = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xml.XmlResolver = null;
            xml.Load(path);
            // If the document has no Table root, the indexer yields null and the foreach below
            // throws.
            XmlElement xe = (XmlElement)xml.SelectNodes("/Table")[0];
            // Element names must match the field names exactly, with matching case. Unknown
            // elements are ignored, and a repeated element overwrites the earlier value.
            foreach (XmlNode xn in xe)
            {
                // An empty element keeps the constructor default, so int.Parse never sees an empty
                // Shouhang. Non-numeric text still throws FormatException.
                if (xn.InnerText != "")
                {
                    if (xn.Name == "Biao")
                        table.Biao = xn.InnerText;
                    else if (xn.Name == "Bianhao")
                        table.Bianhao = xn.InnerText;
                    else if (xn.Name == "Xiangtong")
                        table.Xiangtong = xn.InnerText;
                    else if (xn.Name == "Shouhang")
                        table.Shouhang = int.Parse(xn.InnerText);
                    else if (xn.Name == "BH")
                        table.BH = xn.InnerText;
                    else if (xn.Name == "Rq")
                        table.Rq = xn.InnerText;
                }
            }
            return table;
        }
    }


    [Serializable]
    [XmlRoot("MB_Setup")]
    public class MB_Setup
    {
        public static float xtxsbl = 1f;
        public string Open_path;
        public int Lb_hg;
        public string Hsx_tpdq;
        public int Hsx_ztdx;
        public string Hsx_wzdq;
        public int Fgkkd;
        public string Lb_bt;
        public string Lb_yj;
        public bool Myybt;
        public bool Dysj;
        public int Lb_ymsbj;
        public int Lb_ymxbj;
        public int Lb_ymzbj;
        public int Lb_ymybj;
        public bool Spjz;
        public bool Hxdy;
        public string Lb_bjys;
        /// <summary>
        /// XmlSerializer skips static fields, so this list is never written. Lb_lk_str carries its
        /// text form in the file, and reading refills this shared list.
        /// </summary>
        public static List<int> Lb_lk;
        public string Lb_lk_str;
        public MB_Setup()
        {
            Open_path = "";
            Lb_hg = 30;
            Hsx_tpdq = "标本名";
            Hsx_ztdx = 14;
            Hsx_wzdq = "标本名";
            Fgkkd = 200;
            Lb_bt = "-1,0,0";
            Lb_yj = "255,255,0";
            Myybt = true;
            Dysj = true;
            Lb_ymsbj = 10;
            Lb_ymxbj = 10;
            Lb_ymzbj = 10;
            Lb_ymybj = 10;
            Spjz = true;
            Hxdy = true;
            Lb_bjys = "";
            Lb_lk_str = "";
        }
        public void XmlSerialize(string path, MB_Setup setup)
        {
            Stream ws = null;
            try
            {
                ws = new FileStream(path, FileMode.Create);
                XmlSerializer xmlser = new XmlSerializer(typeof(MB_Setup));
                xmlser.Serialize(ws, setup);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            if (ws != null)
                ws.Close();
        }
        /// <summary>
        /// Returns null when the file does not exist or when loading fails before the instance is
        /// created. A parse error on a later element leaves a partly filled instance with defaults
        /// for the rest.
        /// </summary>
        public MB_Setup XmlDeserialize(string path)
        {
            MB_Setup setup = null;
            if (File.Exists(path))
            {
                System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Int32.MaxValue lifts the serializer's default length limit, so a long list
                // string is not rejected.
                jsSerializer.MaxJsonLength = Int32.MaxValue;
                try
                {
                    if (File.Exists(path))
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.XmlResolver = null;
                        xml.Load(path);
                        XmlElement xe = (XmlElement)xml.SelectNodes("/MB_Setup")[0];
                        setup = new MB_Setup();
                        foreach (XmlNode xn in xe)
                        {
                            // An element named either Lb_lk or Lb_lk_str is stored as text and
                            // parsed as a JSON array such as "[10,20]" into the static list.
                            // Reading any file therefore replaces the list for every instance.
                            if (xn.Name == "Lb_lk" || xn.Name == "Lb_lk_str")
                            {
                                setup.Lb_lk_str = xn.InnerText;
                                Lb_lk = jsSerializer.Deserialize<List<int>>(setup.Lb_lk_str);
                                
                            }
                            else if (xn.Name == "Open_path")
                                setup.Open_path = xn.InnerText;
                            else if (xn.Name == "Lb_hg")
                                setup.Lb_hg = int.Parse(xn.InnerText);
                            else if (xn.Name == "Hsx_tpdq")
                                setup.Hsx_tpdq = xn.InnerText;
                            else if (xn.Name == "Hsx_ztdx")
                                setup.Hsx_ztdx = int.Parse(xn.InnerText);
                            else if (xn.Name == "Hsx_wzdq")
                                setup.Hsx_wzdq = xn.InnerText;
                            else if (xn.Name == "Fgkkd")
                                setup.Fgkkd = int.Parse(xn.InnerText);
                            else if (xn.Name == "Lb_bt")
                                setup.Lb_bt = xn.InnerText;
                            else if (xn.Name == "Lb_yj")
                                setup.Lb_yj = xn.InnerText;
                            else if (xn.Name == "Myybt")
                                setup.Myybt = bool.Parse(xn.InnerText);
                            else if (xn.Name == "Dysj")
                                setup.Dysj = bool.Parse(xn.InnerText);
                            else if (xn.Name == "Spjz")
                                setup.Spjz = bool.Parse(xn.InnerText);
                            else if (xn.Name == "Hxdy")
                                setup.Hxdy = bool.Parse(xn.InnerText);
                            else if (xn.Name == "Lb_ymsbj")
                                setup.Lb_ymsbj = int.Parse(xn.InnerText);
                            else if (xn.Name == "Lb_ymxbj")
                                setup.Lb_ymxbj = int.Parse(xn.InnerText);
                            else if (xn.Name == "Lb_ymzbj")
                                setup.Lb_ymzbj = int.Parse(xn.InnerText);
                            else if (xn.Name == "Lb_ymybj")
                                setup.Lb_ymybj = int.Parse(xn.InnerText);
                            else if (xn.Name == "Lb_bjys")
                                setup.Lb_bjys = xn.InnerText;
                        }
                    }
                }
                catch { }
            }
            return setup;
        }
    }
}
