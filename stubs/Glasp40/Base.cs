// Stand-in for the Glasp40 library (Glasp40.Base): only the members that the program calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Glasp40.Base
{
    public static class GlobalField
    {
        public static bool _Demo;
    }

    public static class GlobalConstants
    {
        /// <summary>
        /// Folder of the licence file below the program's folder; it ends with a separator.
        /// </summary>
        public static readonly string CartellaLicenza = "Licenza" + Path.DirectorySeparatorChar;
        public static readonly string NomeFileLicenza = "Licenza.lic";
    }

    public static class FileHelper
    {
        /// <summary>
        /// Settings file of the user: [ApplicationData]/pApp/pName.config
        /// </summary>
        public static string CreateUsrConfigFileName(string pApp, string pName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), pApp, pName + ".config");
        }

        /// <summary>
        /// Settings file of the workstation: [CommonApplicationData]/pApp/pApp.config
        /// </summary>
        public static string CreateAppConfigFileName(string pApp)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), pApp, pApp + ".config");
        }
    }

    /// <summary>
    /// One instance of T for each ID, for as long as the ID is registered.
    /// </summary>
    public static class ExclusiveObjectList<T> where T : new()
    {
        private static readonly Dictionary<string, T> mIstanze = new Dictionary<string, T>();

        public static T GetIstance(string pID)
        {
            T istanza;
            if (!mIstanze.TryGetValue(pID, out istanza))
            {
                istanza = new T();
                mIstanze.Add(pID, istanza);
            }
            return istanza;
        }

        public static void RemoveIstance(string pID)
        {
            mIstanze.Remove(pID);
        }
    }
}

namespace Glasp40.Base.Logger
{
    public static class EventLogger
    {
        /// <summary>
        /// Appends the error to [LocalApplicationData]/Glasp40/Glasp40.log; a failure to write is
        /// not reported, so the caller's own error handling goes on.
        /// </summary>
        public static void SendMsg(Exception pEx)
        {
            try
            {
                string cartella = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Glasp40");
                Directory.CreateDirectory(cartella);
                File.AppendAllText(Path.Combine(cartella, "Glasp40.log"), DateTime.Now.ToString("s") + " " + pEx + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
