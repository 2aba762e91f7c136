/*
 * Loads and saves the program's document state as XML text, optionally gzip-compressed and
 * Base64-encoded. OpenFile reads a file, tries to decompress it and, when the first 50 characters
 * lack a pooled marker, passes it through ECode.Decrypto. It then deserializes it through
 * XMLReadLiang, and ResetAll copies the result into the static fields of LiangGC. XMLWriteLiang
 * serializes a freshly filled XLiang, and the two SaveFile overloads write that text either plain
 * to a fixed file or compressed to a chosen path. Both XML paths register the same seven extra
 * types, so the reader understands what the writer emits.
 */
using Bamboo;
using Cherry;
using Seltetix;
using eTx3cVImML9DIa6P9h;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ToCAD;


namespace Code
{
    public static class FileEdit
    {
        static string dir;
        static string filename;
        /// <summary>
        /// Builds the fixed save location once: the directory is under the application startup path
        /// and the file name is derived from LiangGC.Lname, each joined with a pooled string.
        /// </summary>
        static FileEdit()
    {
      FileEdit.dir = Application.StartupPath + StringPool.ejmAsiCMZ(13152);
      FileEdit.filename = LiangGC.Lname + StringPool.ejmAsiCMZ(13170);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XLiang OpenFile(string path)
    {
      string Txt = "";
      if (File.Exists(path))
      {
        StreamReader SR = File.OpenText(path);
        string S = SR.ReadLine();
        while (S != null)
        {
          Txt = Txt + S + StringPool.ejmAsiCMZ(13066);
          S = SR.ReadLine();
        }
        SR.Close();
      }
      try
      {
        Txt = FileEdit.GZipDecompressString(Txt);
        if (!Txt.Substring(0, 50).Contains(StringPool.ejmAsiCMZ(13072)))
          Txt = new ECode().Decrypto(Txt);
      }
      catch
      {
      }
      return FileEdit.SetLiang(Txt);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XLiang SetLiang(string txt)
    {
      if (txt == "")
        return null;
      XLiang tj = FileEdit.XMLReadLiang(txt);
      if (tj != null)
        FileEdit.ResetAll(tj);
      return tj;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetAll(XLiang xml)
    {
      LiangGC.Liang = xml.LD;
      LiangGC.osetting = xml.setting;
      LiangGC.IsHengXiang = xml.IsHengXiang;
      LiangGC.ListGJ = xml.ListGJ;
      LiangGC.ListGujin = xml.ListGujin;
      LiangGC.LiangView = new LiangJiHe(LiangGC.Liang);
      bool flag = xml.isZhu;
      KuaData kuaData = xml.KC.FirstOrDefault<KuaData>();
      ZhuData zhuData = xml.ZC.FirstOrDefault<ZhuData>();
      while (kuaData != null || zhuData != null)
      {
        if (flag)
        {
          LiangGC.Liang.Add((lzCommon) zhuData);
          xml.ZC.Remove(zhuData);
          zhuData = xml.ZC.Count <= 0 ? (ZhuData) null : xml.ZC.First<ZhuData>();
        }
        else
        {
          LiangGC.Liang.Add((lzCommon) kuaData);
          xml.KC.Remove(kuaData);
          // Fills in a missing count for each LiangKou that is not IsDajie and still has
          // Sl_fujiagu 0. A spacing is taken from the GuJin entry at Num - 1 (Num is 1-based) and
          // the absolute position kuaData.X + liangKou.X, then turned into a count by
          // GetDiaojinGJGS.
          if (kuaData.LiangKou != null && kuaData.LiangKou.Count > 0)
          {
            for (int i = 0; i < kuaData.LiangKou.Count; ++i)
            {
              LiangKou liangKou = kuaData.LiangKou[i];
              if (!liangKou.IsDajie && liangKou.Sl_fujiagu == 0)
              {
                int _juli = OutLiaoBiaoClass.GetJianju(LiangGC.ListGujin[(int) kuaData.Num - 1], kuaData.X + liangKou.X);
                liangKou.Sl_fujiagu = LSettingFunc.GetDiaojinGJGS(_juli);
                // Written back into the list so the change is kept even if LiangKou is a value
                // type.
                kuaData.LiangKou[i] = liangKou;
              }
            }
          }
          kuaData = xml.KC.Count <= 0 ? (KuaData) null : xml.KC.First<KuaData>();
        }
        flag = !flag;
      }
      // ListFGX is replaced rather than cleared, so entities from an earlier load do not remain.
      LiangGC.ListFGX = new List<Entity>();
      FGX fgx = xml.FGX;
      if (!string.IsNullOrEmpty(fgx.ls))
      {
        // Segments are separated by '@' and fields by '|'. A segment containing the pooled marker
        // becomes a LiangLine from its first three fields, with a leading 'c' stripped from the
        // first; "c10|20|30" gives 10, 20 and 30. Any other segment becomes a polyline with one
        // Point2D per non-empty field.
        string[] strArray = fgx.ls.Split('@');
        foreach (string _ls in strArray)
        {
          if (!string.IsNullOrEmpty(_ls))
          {
            string[] strArray1 = _ls.Split('|');
            if (_ls.Contains(StringPool.ejmAsiCMZ(13100)))
            {
              LiangLine liangLine = new LiangLine(double.Parse(strArray1[0].TrimStart(new char[1]
              {
                'c'
              })), double.Parse(strArray1[1]), double.Parse(strArray1[2]));
              liangLine.Layer = StringPool.ejmAsiCMZ(13106);
              LiangGC.ListFGX.Add((Entity) liangLine);
            }
            else
            {
              Cherry.Polyline polyline = new Cherry.Polyline();
              polyline.Layer = StringPool.ejmAsiCMZ(13116);
              foreach (string str in strArray1)
              {
                if (!string.IsNullOrEmpty(str))
                  polyline.AddPoint(new Bamboo.Point2D(str));
              }
              LiangGC.ListFGX.Add((Entity) polyline);
            }
          }
        }
      }
      LiangGC.setting.lsl = xml.setting.lsl;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetAll_copy(XLiang xml)
    {
      LiangGC.Liang = xml.LD;
      LiangGC.osetting = xml.setting;
      LiangGC.IsHengXiang = xml.IsHengXiang;
      LiangGC.ListGJ = xml.ListGJ;
      LiangGC.ListGujin = xml.ListGujin;
      LiangGC.LiangView = new LiangJiHe(LiangGC.Liang);
      bool flag = xml.isZhu;
      KuaData kuaData = xml.KC.FirstOrDefault<KuaData>();
      ZhuData zhuData = xml.ZC.FirstOrDefault<ZhuData>();
      while (kuaData != null || zhuData != null)
      {
        if (flag)
        {
          LiangGC.Liang.Add((lzCommon) zhuData);
          xml.ZC.Remove(zhuData);
          zhuData = xml.ZC.Count <= 0 ? (ZhuData) null : xml.ZC.First<ZhuData>();
        }
        else
        {
          LiangGC.Liang.Add((lzCommon) kuaData);
          xml.KC.Remove(kuaData);
          kuaData = xml.KC.Count <= 0 ? (KuaData) null : xml.KC.First<KuaData>();
        }
        flag = !flag;
      }
      LiangGC.ListFGX = new List<Entity>();
      FGX fgx = xml.FGX;
      if (!string.IsNullOrEmpty(fgx.ls))
      {
        string[] strArray = fgx.ls.Split('@');
        foreach (string _ls in strArray)
        {
          if (!string.IsNullOrEmpty(_ls))
          {
            string[] strArray1 = _ls.Split('|');
            if (_ls.Contains(StringPool.ejmAsiCMZ(13126)))
            {
              LiangLine liangLine = new LiangLine(double.Parse(strArray1[0].TrimStart(new char[1]
              {
                'c'
              })), double.Parse(strArray1[1]), double.Parse(strArray1[2]));
              liangLine.Layer = StringPool.ejmAsiCMZ(13132);
              LiangGC.ListFGX.Add((Entity) liangLine);
            }
            else
            {
              Cherry.Polyline polyline = new Cherry.Polyline();
              polyline.Layer = StringPool.ejmAsiCMZ(13142);
              foreach (string str in strArray1)
              {
                if (!string.IsNullOrEmpty(str))
                  polyline.AddPoint(new Bamboo.Point2D(str));
              }
              LiangGC.ListFGX.Add((Entity) polyline);
            }
          }
        }
      }
      LiangGC.setting.lsl = xml.setting.lsl;
      CommonClass.LiangView.ZoomNum = xml.Zoom;
      LiangGC.ViewType = xml.ViewType;
      CommonClass.LiangView.Camera.Matrax = xml.MX3D;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool SaveFile(string txt)
    {
      if (!Directory.Exists(FileEdit.dir))
        Directory.CreateDirectory(FileEdit.dir);
      try
      {
        StreamWriter streamWriter = new StreamWriter(FileEdit.dir + FileEdit.filename);
        streamWriter.Write(txt);
        streamWriter.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return false;
      }
      return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool SaveFile(string txt, string path)
    {
      FileInfo fileInfo = new FileInfo(path);
      if (!fileInfo.Directory.Exists)
        fileInfo.Directory.Create();
      try
      {
        StreamWriter streamWriter = new StreamWriter(path);
        string txt1 = FileEdit.GZipCompressString(txt);
        streamWriter.Write(txt1);
        streamWriter.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return false;
      }
      return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string XMLWriteLiang()
    {
      string s = "";
      XLiang _set = new XLiang();
      // GetValue is called on the new XLiang before serializing, and that object is what gets
      // written.
      _set.GetValue();
      try
      {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = Encoding.UTF8;
        // This list of extra types must stay the same as the one in XMLReadLiang, or saved files
        // will not read back.
        Type[] types = new Type[7]
        {
          typeof (LiangData),
          typeof (KuaData),
          typeof (ZhuData),
          typeof (FGX),
          typeof (List<GangJin>),
          typeof (List<GuJin>),
          typeof (SaveLSettingData)
        };
        XmlSerializer xmlSerializer = new XmlSerializer(typeof (XLiang), types);
        XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
        MemoryStream memoryStream = new MemoryStream();
        xmlSerializer.Serialize((Stream) memoryStream, (object) _set, namespaces);
        s = Encoding.UTF8.GetString(memoryStream.ToArray());
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
      // An empty string is returned when serialization fails, after the error is shown.
      return s;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XLiang XMLReadLiang(string str)
    {
      XLiang xliang = (XLiang) null;
      try
      {
        Stream stream = (Stream) new MemoryStream(Encoding.UTF8.GetBytes(str));
        Type[] types = new Type[7]
        {
          typeof (LiangData),
          typeof (KuaData),
          typeof (ZhuData),
          typeof (FGX),
          typeof (List<GangJin>),
          typeof (List<GuJin>),
          typeof (SaveLSettingData)
        };
        XmlReaderSettings readerSettings = new XmlReaderSettings();
        // DTD processing is prohibited and no resolver is set, so the XML cannot pull in external
        // entities.
        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
        readerSettings.XmlResolver = null;
        XmlReader reader = XmlReader.Create(stream, readerSettings);
        xliang = new XmlSerializer(typeof (XLiang), types).Deserialize(reader) as XLiang;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
      // Null on any parse failure, after the message has been shown.
      return xliang;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GZipCompressString(string rawString)
    {
      // Null or empty input gives "". Otherwise the UTF-8 bytes are gzipped and Base64-encoded, so
      // the result is plain text for StreamWriter.
      if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
        return "";
      return Convert.ToBase64String(FileEdit.Compress(Encoding.UTF8.GetBytes(rawString.ToString())));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static byte[] Compress(byte[] rawData)
    {
      MemoryStream memoryStream = new MemoryStream();
      // leaveOpen is true so the MemoryStream can still be read after Close flushes the gzip
      // footer; ToArray must come after Close to include it.
      GZipStream gzipStream = new GZipStream((Stream) memoryStream, CompressionMode.Compress, true);
      gzipStream.Write(rawData, 0, rawData.Length);
      gzipStream.Close();
      return memoryStream.ToArray();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GZipDecompressString(string zippedString)
    {
      // Any failure, such as input that is not Base64 or not gzip, returns the input unchanged.
      // That is what lets OpenFile read uncompressed files written by SaveFile(string).
      if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
        return "";
      try
      {
        return Encoding.UTF8.GetString(FileEdit.Decompress(Convert.FromBase64String(zippedString.ToString())));
      }
      catch
      {
        return zippedString;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static byte[] Decompress(byte[] zippedData)
    {
      MemoryStream memoryStream = new MemoryStream(zippedData);
      GZipStream gzipStream = new GZipStream((Stream) memoryStream, CompressionMode.Decompress);
      MemoryStream memoryStream1 = new MemoryStream();
      byte[] sourceArray = new byte[1024];
      // Reads the decompressed bytes in 1024-byte chunks until Read returns 0, since the output
      // length is not known in advance.
      while (true)
      {
        int count = gzipStream.Read(sourceArray, 0, sourceArray.Length);
        if (count > 0)
          memoryStream1.Write(sourceArray, 0, count);
        else
          break;
      }
      gzipStream.Close();
      return memoryStream1.ToArray();
    }
  }
}
