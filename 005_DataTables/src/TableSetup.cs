/*
 * Holds the program's table and print settings as one object that is saved to and loaded from an
 * XML file, plus a few static flags and a copy buffer shared by the whole process. XmlSerialize
 * writes every public instance property marked XmlElement through XmlSerializer, while
 * XmlDeserialize reads the file back element by element and parses each known name into its
 * property. The list and Hashtable properties are marked XmlIgnore: the lists travel as JSON
 * strings, and gangjinzhongliang rebuilds the six lookup tables from the JSON row table kept in
 * Llzl. When no usable file or row table exists, SetValue supplies a built-in table of 19 rows, so
 * every object that XmlDeserialize returns has its tables filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Web.Script.Serialization;


namespace DataTables
{
    /// <summary>
    /// XmlRoot fixes the root element name to TableSetup, which is the exact name XmlDeserialize
    /// selects, so renaming either one stops files from loading.
    /// </summary>
    [Serializable()]
    [XmlRoot("TableSetup")]
    public class TableSetup
    {
        /// <summary>
        /// Static members belong to the type, not to a settings object: XmlSerializer writes only
        /// instance members, so none of these reach the file. Their values last only for the life
        /// of the process and are shared by every caller.
        /// </summary>
        public static String dqszPath;
        public static bool ygdbwg;
        public static bool bool_save;
        public static bool bool_checked = false;
        public static bool yishangchuan = false;
        public static String chazhao = "";
        public static String tihuan = "";
        public static bool bool_lock;
        public static String bh = "";
        /// <summary>
        /// Created once per process and shared; it is a non-generic ArrayList, so it accepts any
        /// object type and readers must cast what they take out.
        /// </summary>
        public static ArrayList copyRow = new ArrayList();

        /// <summary>
        /// Each private field below carries its default value. XmlDeserialize starts from a new
        /// instance, so any element missing from the file leaves that default in place.
        /// </summary>
        private String open_path = "";
        [XmlElement("open_path")]
        public String Open_path
        {
            get { return open_path; }
            set { this.open_path = value; }
        }
        private String lb_fmbz = "/";
        [XmlElement("lb_fmbz")]
        public String Lb_fmbz 
        { 
            get { return lb_fmbz; }
            set { this.lb_fmbz = value; }
        }
        /// <summary>
        /// Integer settings are written as plain numbers and read back with int.Parse, so text in
        /// the file that is not a valid integer throws and ends the load at that element.
        /// </summary>
        private int lb_hg = 45;
        [XmlElement("lb_hg")]
        public int Lb_hg 
        {
            get { return lb_hg; }
            set { this.lb_hg = value; }
        }
        private int jtsy = 1;
        [XmlElement("jtsy")]
        public int Jtsy 
        {
            get { return jtsy; }
            set { this.jtsy = value; }
        }
        private String fmdwmc = "";
        [XmlElement("fmdwmc")]
        public String Fmdwmc 
        {
            get { return fmdwmc; }
            set { this.fmdwmc = value; }
        }
        private String fmdwmcStr = "";
        [XmlElement("fmdwmcStr")]
        public String FmdwmcStr
        {
            get { return fmdwmcStr; }
            set { this.fmdwmcStr = value; }
        }
        /// <summary>
        /// Computed from Application.StartupPath each time an instance is constructed, so the
        /// default follows the folder the program runs from. A saved file overrides it with the
        /// stored path, even if the program later runs from somewhere else.
        /// </summary>
        private String yctm_logoPath = Application.StartupPath + @"\images\logo.jpg";
        [XmlElement("yctm_logoPath")]
        public String Yctm_logoPath
        {
            get { return yctm_logoPath; }
            set { this.yctm_logoPath = value; }
        }
        private String yctm_xmmc = "工程项目名称";
        [XmlElement("yctm_xmmc")]
        public String Yctm_xmmc
        {
            get { return yctm_xmmc; }
            set { this.yctm_xmmc = value; }
        }
        private String yctm_btmc = "母线槽(铜母线)";
        [XmlElement("yctm_btmc")]
        public String Yctm_btmc
        {
            get { return yctm_btmc; }
            set { this.yctm_btmc = value; }
        }
        private String yctm_bhqz = "工程顺序号-garnelin-2014-QDL-0033-xyz";
        [XmlElement("yctm_bhqz")]
        public String Yctm_bhqz
        {
            get { return yctm_bhqz; }
            set { this.yctm_bhqz = value; }
        }
        private String yctm_qzbh = "garnelin-2014-QDL-序号-楼层位置-xyz";
        [XmlElement("yctm_qzbh")]
        public String Yctm_qzbh
        {
            get { return yctm_qzbh; }
            set { this.yctm_qzbh = value; }
        }
        private String mrxm = "";
        [XmlElement("mrxm")]
        public String Mrxm
        {
            get { return mrxm; }
            set { this.mrxm = value; }
        }
        private String hsx_tpdq = "";
        [XmlElement("hsx_tpdq")]
        public String Hsx_tpdq
        {
            get { return hsx_tpdq; }
            set { this.hsx_tpdq = value; }
        }
        private int hsx_ztdx = 14;
        [XmlElement("hsx_ztdx")]
        public int Hsx_ztdx
        {
            get { return hsx_ztdx; }
            set { this.hsx_ztdx = value; }
        }
        private String hsx_wzdq = "";
        [XmlElement("hsx_wzdq")]
        public String Hsx_wzdq
        {
            get { return hsx_wzdq; }
            set { this.hsx_wzdq = value; }
        }
        private String lb_bt = "garnelin-2014-QDL-序号-楼层位置-xyz";
        [XmlElement("lb_bt")]
        public String Lb_bt
        {
            get { return lb_bt; }
            set { this.lb_bt = value; }
        }
        private String lb_yj = "garnelin-2014-QDL-序号-楼层位置-xyz";
        [XmlElement("lb_yj")]
        public String Lb_yj
        {
            get { return lb_yj; }
            set { this.lb_yj = value; }
        }
        private String lb_lpyj = "garnelin-2014-QDL-序号-楼层位置-xyz";
        [XmlElement("lb_lpyj")]
        public String Lb_lpyj
        {
            get { return lb_lpyj; }
            set { this.lb_lpyj = value; }
        }
        private String lb_lpys = "garnelin-2014-QDL-序号-楼层位置-张三";
        [XmlElement("lb_lpys")]
        public String Lb_lpys
        {
            get { return lb_lpys; }
            set { this.lb_lpys = value; }
        }
        private String lb_cddw = "mm";
        [XmlElement("lb_cddw")]
        public String Lb_cddw
        {
            get { return lb_cddw; }
            set { this.lb_cddw = value; }
        }
        private int lb_cddwxs = 1;
        [XmlElement("lb_cddwxs")]
        public int Lb_cddwxs
        {
            get { return lb_cddwxs; }
            set { this.lb_cddwxs = value; }
        }
        private int lb_jtcdqz = 5;
        [XmlElement("lb_jtcdqz")]
        public int Lb_jtcdqz
        {
            get { return lb_jtcdqz; }
            set { this.lb_jtcdqz = value; }
        }
        private int lb_xlcdqz = 10;
        [XmlElement("lb_xlcdqz")]
        public int Lb_xlcdqz
        {
            get { return lb_xlcdqz; }
            set { this.lb_xlcdqz = value; }
        }
        /// <summary>
        /// Kept as text rather than a number, so a default such as "30-50" is stored and loaded
        /// verbatim with no parsing.
        /// </summary>
        private String kzdj = "80";
        [XmlElement("kzdj")]
        public String Kzdj
        {
            get { return kzdj; }
            set { this.kzdj = value; }
        }
        private String tqd = "30-50";
        [XmlElement("tqd")]
        public String Tqd
        {
            get { return tqd; }
            set { this.tqd = value; }
        }
        private String mgcs = "3米定尺";
        [XmlElement("mgcs")]
        public String Mgcs
        {
            get { return mgcs; }
            set { this.mgcs = value; }
        }
        /// <summary>
        /// XmlSerializer writes floats in culture-independent form. XmlDeserialize reads this value
        /// with InvariantCulture for the same reason, so 1.4 stays 1.4 on a machine whose decimal
        /// separator is a comma.
        /// </summary>
        private float djxs = 1.4f;
        [XmlElement("djxs")]
        public float Djxs
        {
            get { return djxs; }
            set { this.djxs = value; }
        }
        private String gujin = "";
        [XmlElement("gujin")]
        public String Gujin
        {
            get { return gujin; }
            set { this.gujin = value; }
        }
        private String yanshenlv = "";
        [XmlElement("yanshenlv")]
        public String Yanshenlv
        {
            get { return yanshenlv; }
            set { this.yanshenlv = value; }
        }
        /// <summary>
        /// Booleans are stored as "true" or "false" and read back with bool.Parse. That call
        /// accepts either word in any letter case but throws on anything else.
        /// </summary>
        private Boolean kqyybb = true;
        [XmlElement("kqyybb")]
        public Boolean Kqyybb
        {
            get { return kqyybb; }
            set { this.kqyybb = value; }
        }
        private Boolean xsjtbh = true;
        [XmlElement("xsjtbh")]
        public Boolean Xsjtbh
        {
            get { return xsjtbh; }
            set { this.xsjtbh = value; }
        }
        private Boolean xszgs = true;
        [XmlElement("xszgs")]
        public Boolean Xszgs
        {
            get { return xszgs; }
            set { this.xszgs = value; }
        }
        private Boolean xsxh = false;
        [XmlElement("xsxh")]
        public Boolean Xsxh
        {
            get { return xsxh; }
            set { this.xsxh = value; }
        }
        private Boolean xszl = true;
        [XmlElement("xszl")]
        public Boolean Xszl
        {
            get { return xszl; }
            set { this.xszl = value; }
        }
        private Boolean myybt = true;
        [XmlElement("myybt")]
        public Boolean Myybt
        {
            get { return myybt; }
            set { this.myybt = value; }
        }
        private Boolean dyfm = true;
        [XmlElement("dyfm")]
        public Boolean Dyfm
        {
            get { return dyfm; }
            set { this.dyfm = value; }
        }
        private Boolean dygmz = true;
        [XmlElement("dygmz")]
        public Boolean Dygmz
        {
            get { return dygmz; }
            set { this.dygmz = value; }
        }
        private Boolean dyzl = true;
        [XmlElement("dyzl")]
        public Boolean Dyzl
        {
            get { return dyzl; }
            set { this.dyzl = value; }
        }
        private Boolean dysj = true;
        [XmlElement("dysj")]
        public Boolean Dysj
        {
            get { return dysj; }
            set { this.dysj = value; }
        }
        private int lb_ymsbj = 10;
        [XmlElement("lb_ymsbj")]
        public int Lb_ymsbj
        {
            get { return lb_ymsbj; }
            set { this.lb_ymsbj = value; }
        }
        private int lb_ymxbj = 10;
        [XmlElement("lb_ymxbj")]
        public int Lb_ymxbj
        {
            get { return lb_ymxbj; }
            set { this.lb_ymxbj = value; }
        }
        private int lb_ymzbj = 10;
        [XmlElement("lb_ymzbj")]
        public int Lb_ymzbj
        {
            get { return lb_ymzbj; }
            set { this.lb_ymzbj = value; }
        }
        private int lb_ymybj = 10;
        [XmlElement("lb_ymybj")]
        public int Lb_ymybj
        {
            get { return lb_ymybj; }
            set { this.lb_ymybj = value; }
        }
        private bool spjz = true;
        [XmlElement("spjz")]
        public bool Spjz
        {
            get { return spjz; }
            set { this.spjz = value; }
        }
        /// <summary>
        /// Not written to XML; the file carries Lb_lmpl_str instead, and XmlDeserialize fills this
        /// list by decoding that string as JSON. A change made to the list alone is therefore not
        /// saved unless Lb_lmpl_str is updated to match. The list stays null when the file has no
        /// lb_lmpl_str element.
        /// </summary>
        private List<String> lb_lmpl;
        [XmlIgnore]
        public List<String> Lb_lmpl
        {
            get { return lb_lmpl; }
            set { this.lb_lmpl = value; }
        }
        /// <summary>
        /// JSON array of strings and the persisted form of Lb_lmpl. It is null by default, and
        /// XmlSerializer omits null strings, so an unset value leaves no element in the file.
        /// </summary>
        private String lb_lmpl_str;
        [XmlElement("lb_lmpl_str")]
        public String Lb_lmpl_str
        {
            get { return lb_lmpl_str; }
            set { this.lb_lmpl_str = value; }
        }
        /// <summary>
        /// Not serialized; rebuilt on load from Lb_lk_str, which holds it as a JSON array of
        /// integers, with the same save rule as Lb_lmpl.
        /// </summary>
        private List<int> lb_lk;
        [XmlIgnore]
        public List<int> Lb_lk
        {
            get { return lb_lk; }
            set { this.lb_lk = value; }
        }
        private String lb_lk_str;
        [XmlElement("lb_lk_str")]
        public String Lb_lk_str
        {
            get { return lb_lk_str; }
            set { this.lb_lk_str = value; }
        }
        private Boolean fzblgg = true;
        [XmlElement("fzblgg")]
        public Boolean Fzblgg
        {
            get { return fzblgg; }
            set { this.fzblgg = value; }
        }
        private Boolean fzblgs = true;
        [XmlElement("fzblgs")]
        public Boolean Fzblgs
        {
            get { return fzblgs; }
            set { this.fzblgs = value; }
        }
        private Boolean blfmbz = true;
        [XmlElement("blfmbz")]
        public Boolean Blfmbz
        {
            get { return blfmbz; }
            set { this.blfmbz = value; }
        }
        private bool hbxtfd = true;
        [XmlElement("hbxtfd")]
        public bool Hbxtfd
        {
            get { return hbxtfd; }
            set { this.hbxtfd = value; }
        }
        private bool xhmcybz = true;
        [XmlElement("xhmcybz")]
        public bool Xhmcybz
        {
            get { return xhmcybz; }
            set { this.xhmcybz = value; }
        }
        /// <summary>
        /// Has no initializer, so it starts null and is left out of the file when saved in that
        /// state; loading such a file keeps it null rather than empty.
        /// </summary>
        private String lb_bjys;
        [XmlElement("lb_bjys")]
        public String Lb_bjys
        {
            get { return lb_bjys; }
            set { this.lb_bjys = value; }
        }
        private String dyhfgx = "/";
        [XmlElement("dyhfgx")]
        public String Dyhfgx
        {
            get { return dyhfgx; }
            set { this.dyhfgx = value; }
        }
        private bool dysjcsj = true;
        [XmlElement("dysjcsj")]
        public bool Dysjcsj
        {
            get { return dysjcsj; }
            set { this.dysjcsj = value; }
        }
        private int dgjzxzj = 14;
        [XmlElement("dgjzxzj")]
        public int Dgjzxzj
        {
            get { return dgjzxzj; }
            set { this.dgjzxzj = value; }
        }
        private int dgjzdcd = 12000;
        [XmlElement("dgjzdcd")]
        public int Dgjzdcd
        {
            get { return dgjzdcd; }
            set { this.dgjzdcd = value; }
        }
        private int dgjzxcd = 1000;
        [XmlElement("dgjzxcd")]
        public int Dgjzxcd
        {
            get { return dgjzxcd; }
            set { this.dgjzxcd = value; }
        }
        private int dgjzdgs = 99;
        [XmlElement("dgjzdgs")]
        public int Dgjzdgs
        {
            get { return dgjzdgs; }
            set { this.dgjzdgs = value; }
        }
        private int xgjzdgs = 500;
        [XmlElement("xgjzdgs")]
        public int Xgjzdgs
        {
            get { return xgjzdgs; }
            set { this.xgjzdgs = value; }
        }
        private String jtxs = "";
        [XmlElement("jtxs")]
        public String Jtxs
        {
            get { return jtxs; }
            set { this.jtxs = value; }
        }
        /// <summary>
        /// JSON text of the row table: an array of seven-string arrays whose first entry is the row
        /// key. It is the only persisted source of the six Hashtables below, and XmlDeserialize
        /// treats it as unusable when it is null or shorter than 100 characters.
        /// </summary>
        private String llzl;
        [XmlElement("llzl")]
        public String Llzl
        {
            get { return llzl; }
            set { this.llzl = value; }
        }
        /// <summary>
        /// Six lookup tables keyed by a row's first column, one table for each remaining column of
        /// the Llzl rows. They are not serialized and stay null until gangjinzhongliang runs.
        /// Values are stored as strings, so readers must cast and parse them.
        /// </summary>
        private Hashtable has_gjzl;
        [XmlIgnore]
        public Hashtable Has_gjzl
        {
            get { return has_gjzl; }
            set { this.has_gjzl = value; }
        }
        private Hashtable has_gkcd;
        [XmlIgnore]
        public Hashtable Has_gkcd
        {
            get { return has_gkcd; }
            set { this.has_gkcd = value; }
        }
        private Hashtable has_lgwg;
        [XmlIgnore]
        public Hashtable Has_lgwg
        {
            get { return has_lgwg; }
            set { this.has_lgwg = value; }
        }
        private Hashtable has_bjwg;
        [XmlIgnore]
        public Hashtable Has_bjwg
        {
            get { return has_bjwg; }
            set { this.has_bjwg = value; }
        }
        private Hashtable has_jsdkj;
        [XmlIgnore]
        public Hashtable Has_jsdkj
        {
            get { return has_jsdkj; }
            set { this.has_jsdkj = value; }
        }
        private Hashtable has_gjsh;
        [XmlIgnore]
        public Hashtable Has_gjsh
        {
            get { return has_gjsh; }
            set { this.has_gjsh = value; }
        }

        /// <summary>
        /// Loads the built-in row table into the given object, not into this instance. setup.Llzl
        /// gets the JSON text and the six tables are rebuilt from the same rows, so both forms
        /// agree. Each row has seven columns and a unique first entry, as gangjinzhongliang
        /// requires.
        /// </summary>
        public void SetValue(TableSetup setup) {
            List<String[]> lis = new List<String[]>();
            lis.Add(new String[] { "14x100", "0.271", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "16x100", "0.321", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "18x100", "0.361", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "14x120", "0.325", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "16x120", "0.385", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "18x120", "0.433", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "14x140", "0.379", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "16x140", "0.449", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "18x140", "0.505", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "14x160", "0.433", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "16x160", "0.513", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "18x160", "0.577", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "14x180", "0.487", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "16x180", "0.577", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "18x180", "0.649", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "14x200", "0.541", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "16x200", "0.641", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "18x200", "0.721", "-", "-", "-", "2.5", "-" });
            lis.Add(new String[] { "14x220", "0.595", "-", "-", "-", "2.5", "-" });
            // MaxJsonLength is raised to int.MaxValue so that serializing a large table does not
            // hit JavaScriptSerializer's default length limit, which would otherwise throw.
            JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
            // The output is an array of arrays; the first row becomes
            // ["14x100","0.271","-","-","-","2.5","-"], which is 40 characters. The 19 rows total
            // 780 characters, well above the 100 that XmlDeserialize requires.
            setup.Llzl = serializer.Serialize(lis);
            gangjinzhongliang(setup,lis);
        }

        /// <summary>
        /// Rebuilds all six lookup tables on setup from the rows and replaces any previous contents
        /// with new Hashtables. Column 0 is the key; columns 1 to 6 go to Has_gjzl, Has_gkcd,
        /// Has_lgwg, Has_bjwg, Has_jsdkj and Has_gjsh, in that order.
        /// </summary>
        public void gangjinzhongliang(TableSetup setup,List<String[]> lis) {
            setup.Has_gjzl = new Hashtable();
            setup.Has_gkcd = new Hashtable();
            setup.Has_lgwg = new Hashtable();
            setup.Has_bjwg = new Hashtable();
            setup.Has_jsdkj = new Hashtable();
            setup.Has_gjsh = new Hashtable();
            // Each row needs at least seven entries, or indexing throws IndexOutOfRangeException.
            // An empty list leaves six empty tables.
            for (int i = 0; i < lis.Count; i++)
            {
                String[] str = lis[i];
                // Hashtable.Add throws ArgumentException on a key already present. A second row
                // with the same first column therefore throws at this line and stops the rebuild,
                // and the tables hold only the rows before it. A null key throws as well.
                setup.Has_gjzl.Add(str[0], str[1]);
                setup.Has_gkcd.Add(str[0], str[2]);
                setup.Has_lgwg.Add(str[0], str[3]);
                setup.Has_bjwg.Add(str[0], str[4]);
                setup.Has_jsdkj.Add(str[0], str[5]);
                // Only a blank or whitespace-only last column is replaced by "1". The "-" in the
                // built-in rows is not blank, so for key "14x100" Has_gjsh holds "-". A null entry
                // throws NullReferenceException at Trim.
                setup.Has_gjsh.Add(str[0], str[6].Trim() == "" ? "1" : str[6]);
            }
        }

        /// <summary>
        /// 保存设置文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="setup"></param>
        public void XmlSerialize(String path, TableSetup setup)
        {
            // Declared outside the try so it can be closed after the catch. It stays null if the
            // FileStream constructor itself fails.
            Stream stream = null;
            try
            {
                // FileMode.Create replaces an existing file and empties it before anything is
                // written, so a failure during serialization leaves only the part written before
                // it.
                stream = new FileStream(path, FileMode.Create);
                // Writes each public instance property not marked XmlIgnore under its XmlElement
                // name, inside a TableSetup root element. Statics, the two lists and the
                // Hashtables are skipped.
                XmlSerializer serializer = new XmlSerializer(typeof(TableSetup));
                serializer.Serialize(stream, setup);
            }
            catch (Exception ex)
            {
                // The error is shown to the user in a dialog and not rethrown, so the caller
                // cannot tell whether the save succeeded.
                MessageBox.Show(ex.Message);
            }
            if (stream != null) stream.Close();
        }

        /// <summary>
        /// 查询设置文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public TableSetup XmlDeserialize(String path)
        {
            // Stays null when the file is missing or unreadable, which sends control to the
            // default-building branch below.
            TableSetup setup = null;
            // One serializer decodes both list strings and Llzl, with the same raised length limit
            // that SetValue uses.
            JavaScriptSerializer js = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
            try
            {
                // A missing file is not an error: the try block does nothing and setup stays null.
                if (File.Exists(path))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    // A null XmlResolver stops the document from fetching external DTDs or
                    // entities while it loads.
                    xmldoc.XmlResolver = null;
                    // Malformed XML throws XmlException here; the exception is caught below while
                    // setup is still null.
                    xmldoc.Load(path);
                    // Selects the root TableSetup element. If the root has another name, xe is
                    // null and the foreach throws NullReferenceException after setup has been
                    // created. That object's Llzl is null, so it falls back to defaults.
                    XmlElement xe = (XmlElement)xmldoc.SelectNodes("TableSetup")[0];
                    setup = new TableSetup();
                    // Walks the child nodes in file order. Names not matched below are ignored,
                    // and properties with no element keep their constructor defaults.
                    foreach (XmlNode node in xe)
                    {
                        // A parse failure from int.Parse, bool.Parse, float.Parse or JSON decoding
                        // ends the loop at that element through the empty catch. Properties read
                        // before it keep their file values and the rest keep defaults. If llzl had
                        // not yet been read, the branch below discards everything; if it had, the
                        // partly loaded object is returned.
                        if (node.Name == "llzl") setup.Llzl = node.InnerText;
                        else if (node.Name == "lb_lmpl_str") { setup.Lb_lmpl_str = node.InnerText; setup.Lb_lmpl = js.Deserialize<List<String>>(setup.Lb_lmpl_str); }
                        else if (node.Name == "lb_lk_str") { setup.Lb_lk_str = node.InnerText; setup.Lb_lk = js.Deserialize<List<int>>(setup.Lb_lk_str); }
                        else if (node.Name == "open_path") setup.Open_path = node.InnerText;
                        else if (node.Name == "lb_fmbz") setup.Lb_fmbz = node.InnerText;
                        else if (node.Name == "lb_hg") setup.Lb_hg = int.Parse(node.InnerText);
                        else if (node.Name == "jtsy") setup.Jtsy = int.Parse(node.InnerText);
                        else if (node.Name == "fmdwmc") setup.Fmdwmc = node.InnerText;
                        else if (node.Name == "fmdwmcStr") setup.FmdwmcStr = node.InnerText;
                        else if (node.Name == "yctm_logoPath") setup.Yctm_logoPath = node.InnerText;
                        else if (node.Name == "yctm_xmmc") setup.Yctm_xmmc = node.InnerText;
                        else if (node.Name == "yctm_btmc") setup.Yctm_btmc = node.InnerText;
                        else if (node.Name == "yctm_bhqz") setup.Yctm_bhqz = node.InnerText;
                        else if (node.Name == "yctm_qzbh") setup.Yctm_qzbh = node.InnerText;
                        else if (node.Name == "mrxm") setup.Mrxm = node.InnerText;
                        else if (node.Name == "hsx_tpdq") setup.Hsx_tpdq = node.InnerText;
                        else if (node.Name == "hsx_ztdx") setup.Hsx_ztdx = int.Parse(node.InnerText);
                        else if (node.Name == "hsx_wzdq") setup.Hsx_wzdq = node.InnerText;
                        else if (node.Name == "lb_bt") setup.Lb_bt = node.InnerText;
                        else if (node.Name == "lb_yj") setup.Lb_yj = node.InnerText;
                        else if (node.Name == "lb_lpyj") setup.Lb_lpyj = node.InnerText;
                        else if (node.Name == "lb_lpys") setup.Lb_lpys = node.InnerText;
                        else if (node.Name == "lb_cddw") setup.Lb_cddw = node.InnerText;
                        else if (node.Name == "lb_cddwxs") setup.Lb_cddwxs = int.Parse(node.InnerText);
                        else if (node.Name == "lb_jtcdqz") setup.Lb_jtcdqz = int.Parse(node.InnerText);
                        else if (node.Name == "lb_xlcdqz") setup.Lb_xlcdqz = int.Parse(node.InnerText);
                        else if (node.Name == "kzdj") setup.Kzdj = node.InnerText;
                        else if (node.Name == "tqd") setup.Tqd = node.InnerText;
                        else if (node.Name == "mgcs") setup.Mgcs = node.InnerText;
                        else if (node.Name == "djxs") setup.Djxs = float.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        else if (node.Name == "gujin") setup.Gujin = node.InnerText;
                        else if (node.Name == "yanshenlv") setup.Yanshenlv = node.InnerText;
                        else if (node.Name == "kqyybb") setup.Kqyybb = bool.Parse(node.InnerText);
                        else if (node.Name == "xsjtbh") setup.Xsjtbh = bool.Parse(node.InnerText);
                        else if (node.Name == "xszgs") setup.Xszgs = bool.Parse(node.InnerText);
                        else if (node.Name == "xsxh") setup.Xsxh = bool.Parse(node.InnerText);
                        else if (node.Name == "xszl") setup.Xszl = bool.Parse(node.InnerText);
                        else if (node.Name == "myybt") setup.Myybt = bool.Parse(node.InnerText);
                        else if (node.Name == "dyfm") setup.Dyfm = bool.Parse(node.InnerText);
                        else if (node.Name == "dygmz") setup.Dygmz = bool.Parse(node.InnerText);
                        else if (node.Name == "dyzl") setup.Dyzl = bool.Parse(node.InnerText);
                        else if (node.Name == "dysj") setup.Dysj = bool.Parse(node.InnerText);
                        else if (node.Name == "spjz") setup.Spjz = bool.Parse(node.InnerText);
                        else if (node.Name == "lb_ymsbj") setup.Lb_ymsbj = int.Parse(node.InnerText);
                        else if (node.Name == "lb_ymxbj") setup.Lb_ymxbj = int.Parse(node.InnerText);
                        else if (node.Name == "lb_ymzbj") setup.Lb_ymzbj = int.Parse(node.InnerText);
                        else if (node.Name == "lb_ymybj") setup.Lb_ymybj = int.Parse(node.InnerText);
                        else if (node.Name == "fzblgg") setup.Fzblgg = bool.Parse(node.InnerText);
                        else if (node.Name == "fzblgs") setup.Fzblgs = bool.Parse(node.InnerText);
                        else if (node.Name == "blfmbz") setup.Blfmbz = bool.Parse(node.InnerText);
                        else if (node.Name == "hbxtfd") setup.Hbxtfd = bool.Parse(node.InnerText);
                        else if (node.Name == "xhmcybz") setup.Xhmcybz = bool.Parse(node.InnerText);
                        else if (node.Name == "lb_bjys") setup.Lb_bjys = node.InnerText;
                        else if (node.Name == "dyhfgx") setup.Dyhfgx = node.InnerText;
                        else if (node.Name == "dysjcsj") setup.Dysjcsj = bool.Parse(node.InnerText);
                        else if (node.Name == "dgjzxzj") setup.Dgjzxzj = int.Parse(node.InnerText);
                        else if (node.Name == "dgjzdcd") setup.Dgjzdcd = int.Parse(node.InnerText);
                        else if (node.Name == "dgjzxcd") setup.Dgjzxcd = int.Parse(node.InnerText);
                        else if (node.Name == "dgjzdgs") setup.Dgjzdgs = int.Parse(node.InnerText);
                        else if (node.Name == "xgjzdgs") setup.Xgjzdgs = int.Parse(node.InnerText);
                        else if (node.Name == "jtxs") setup.Jtxs = node.InnerText;
                    }
                }
            }
            catch { }
            // An object is kept only if its row table has at least 100 characters; the built-in
            // table serializes to 780, while null, empty or tiny text fails. A failing object is
            // replaced whole, so every other value just read from the file is dropped too.
            if (setup == null || setup.Llzl == null || setup.Llzl.Length < 100)
            {
                setup = new TableSetup();
                // SetValue fills both Llzl and the six tables of the new object, so this return
                // path needs no further step.
                this.SetValue(setup);
                return setup;
            }
            // This decode sits outside the try, so llzl text of 100 or more characters that is not
            // a JSON array of string arrays throws to the caller.
            List<String[]> lis = js.Deserialize<List<String[]>>(setup.Llzl);
            // The Hashtables are never read from the file, so they are rebuilt here. A row shorter
            // than seven entries or a repeated key also throws to the caller at this point.
            gangjinzhongliang(setup,lis);
            return setup;
        }
    }
}
