using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;

namespace Momo
{
    /// <summary>
    /// The user's settings, kept between runs under HKEY_CURRENT_USER\Software\Momo, and facts about
    /// this machine that go with each upload.
    /// </summary>
    static class Init
    {
        private const String KEY = @"Software\Momo";

        private static String Get(String Name)
        {
            using (RegistryKey Key = Registry.CurrentUser.CreateSubKey(KEY))
            {
                return (String)Key.GetValue(Name, "");
            }
        }
        private static void Set(String Name, String Value)
        {
            using (RegistryKey Key = Registry.CurrentUser.CreateSubKey(KEY))
            {
                Key.SetValue(Name, Value);
            }
        }
        /// <summary>
        /// True while nothing is stored yet; it then stores a new anonymous session id and an empty
        /// login, access code and language.
        /// </summary>
        public static bool firstRun()
        {
            if (GetSID() != "")
            {
                return false;
            }
            Set("SID", Guid.NewGuid().ToString("N"));
            SetUser("");
            SetAccode("");
            SetLang("");
            return true;
        }
        public static String GetUser() { return Get("LOGIN"); }
        public static void SetUser(String Login) { Set("LOGIN", Login); }
        public static String GetAccode() { return Get("ACCODE"); }
        public static void SetAccode(String Accode) { Set("ACCODE", Accode); }
        /// <summary>
        /// The display name of the chosen language, as MainForm.SetLanguage stores it.
        /// </summary>
        public static String GetLang() { return Get("LANG"); }
        public static void SetLang(String Lang) { Set("LANG", Lang); }
        public static String GetSID() { return Get("SID"); }
        public static String GetOS() { return Environment.OSVersion.ToString(); }
        public static String GetIP()
        {
            foreach (IPAddress Address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return Address.ToString();
                }
            }
            return IPAddress.Loopback.ToString();
        }
        public static String GetLocation() { return RegionInfo.CurrentRegion.Name; }
    }
}
