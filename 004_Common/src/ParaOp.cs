/*
 * Saves and loads the outParStru parameter object with BinaryFormatter and supplies the built-in
 * size presets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Models;

namespace Common
{
    /// <summary>参数文件读写（outParStru 以二进制序列化保存）。</summary>
    public class ParaOp
    {
        /// <summary>读参数文件；文件不存在或读不出时用默认参数。返回值及其 AdjPar、replacePar 都不为 null。</summary>
        public outParStru ReadOutUiPar(string path)
        {
            outParStru par = null;
            try
            {
                // A missing file, bad data or another stored type all leave par null: exceptions
                // are swallowed, and as yields null for a wrong type.
                using (FileStream fs = File.OpenRead(path))
                    par = new BinaryFormatter().Deserialize(fs) as outParStru;
            }
            catch (Exception)
            {
            }
            // 双线切图按头高（mm）取框：默认输出 800x1400 像素、300 dpi 约高 118 mm，头高取其一半左右。
            if (par == null)
                par = new outParStru { HeadHeight = 60f };
            // Filling these also covers a readable file saved with them null, so callers never
            // null-check AdjPar or replacePar.
            if (par.AdjPar == null)
                par.AdjPar = new ColorAdjPar();
            if (par.replacePar == null)
                par.replacePar = new ReplacePar();
            return par;
        }

        /// <summary>保存参数文件，成功返回 true。</summary>
        public bool WriteOption(outParStru par, string path)
        {
            try
            {
                using (FileStream fs = File.Create(path))
                    new BinaryFormatter().Serialize(fs, par);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>预设尺寸："宽x高(名称),宽像素,高像素"，宽高单位 mm，像素按 300 dpi。</summary>
        public List<string> ReadDefaultSizeList()
        {
            // Pixels are mm / 25.4 * 300 rounded: 35 mm gives 413.39, so 413, and 32 mm gives
            // 377.95, so 378; each entry splits on commas into three fields.
            return new List<string>
            {
                "22x32(小一寸),260,378",
                "25x35(一寸),295,413",
                "33x48(大一寸),390,567",
                "35x45(小二寸),413,531",
                "35x49(二寸),413,579",
                "35x53(大二寸),413,626",
            };
        }
    }
}
