// Names the files use for classes that the project holds under other names.
global using Entity = Cherry.Entity;
global using GJBZ = Code.JiZhongBiaoZhu;
global using DataBuffer = Cherry.ZAN;
global using SegmentItem = Code.DaJie;
global using SettingKind = Seltetix.JB_ZJ;
global using Lpreview = Beam.Lpreview;
