/*
 * Holds process-wide static state shared by windows and data classes. An example is the current
 * log record, which MainWindow reads for its title and passes to the log tab, so it must be set
 * before that window loads.
 */
using DiplomaGRA.Data.EF;
using System;
using System.Threading;

namespace DiplomaGRA.Classi
{
    static class DiplomaGRAGlobalFields
    {
        public static int _Anno;
        /// <summary>
        /// Both separator values are read once, from the culture of the thread that initializes
        /// this type, so later culture changes are not reflected.
        /// </summary>
        public static string _separatoreDecimale = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static string _TimeSeparatore = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator;
        public static EFLog _Log;
        public static Version _VersioneSW;
        public static DateTime _DataOggiNormale;

        /// <summary>
        /// These two values come from Glasp40 WMI helpers and are computed once during type
        /// initialization.
        /// </summary>
        public static string _SMacchina = Glasp40.SysInfo.WMI.GetHDDSerialNumber();
        public static string _SMacchina2 = Glasp40.SysInfo.WMI.GetMACAddress();

        public static string _NomeDb;
        public static Mutex _Mutex;
    }
}
