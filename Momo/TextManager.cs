/*
 * Loads localized UI strings from language assemblies in a "Lang" folder, falling back to built-in
 * English, and serves them by key. Each constructor calls preInit, which fills the shared static
 * table of languages and rebuilds the shared list of [key, display name] pairs. The constructor
 * then picks one language, whose table the instance reads through TEXT. Language indexes are
 * positions in that list, so they depend on which assemblies loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace Momo
{
    class TextManager
    {
        private void setLanguage() { }
        private int langID;
        private string[] currentLang;
        private static bool _inited = false;

        public static int _defLanguage = 0;

        /// <summary>
        /// Maps a language key (the DLL file name without folder and extension, or "en") to that
        /// language's key-to-string table, shared by all instances.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> _text;
        /// <summary>
        /// Holds one [key, display name] pair per entry of _text, in the order _text enumerates,
        /// with the "name" entry supplying the display name.
        /// </summary>
        private static List<String[]> langList = new List<String[]>();
        private Dictionary<string, string> _currentText;

        /// <summary>
        /// Only the first call, or a call after the fallback, rescans the folder; later calls keep
        /// _text but still rebuild langList.
        /// </summary>
        private static void preInit()
        {
            if (!_inited)
            {
                _text = new Dictionary<string, Dictionary<string,string>>();
                // Sorted, so the order (and language 0) is the same on every file system.
                foreach(string path in Directory.Exists("Lang") ? Directory.GetFiles("Lang","*.dll").OrderBy(p => p).ToArray() : new string[0]) {
                    try {
                        Assembly ass = Assembly.LoadFrom(path);
                        foreach (Type t in ass.GetExportedTypes()) {
                            // Each exported type needs a parameterless constructor and a GetText
                            // method returning a Dictionary<string, string>. Any failure skips the
                            // rest of that assembly, including a missing key below or a duplicate
                            // language key from a second type.
                            dynamic obj = Activator.CreateInstance(t);
                            dynamic text = obj.GetText();
                            text["upload_ex_title"] = "Momo - " + text["upload_ex_title"];
                            text["no_user_title"] = "Momo - " + text["no_user_title"];
                            text["noinettitle"] = "Momo - " + text["noinettitle"];
                            // For example, "Lang\\de.dll" becomes the key "de".
                            _text.Add(path.Replace(".dll", "").Replace("Lang/", "").Replace("Lang\\", ""), text);
                        }
                    }
                    catch (Exception) { }
            }
        }
            _inited = true;
            #region defaultLanguage {
            // If nothing loaded, _inited goes back to false, so the next call rescans the folder
            // and replaces this fallback table.
            if (_text.Count == 0)
            {
                _inited = false;
                Dictionary<string, string> lang = new Dictionary<string, string>();
                lang.Add("name", "English");
                lang.Add("auth_ex", "Authorization problems");
                lang.Add("login", "Login");
                lang.Add("password", "Password");
                lang.Add("signin", "Sign in");
                lang.Add("register", "Registration");
                lang.Add("exit", "Exit");
                lang.Add("signout", "Sign out");
                lang.Add("images", "My images");
                lang.Add("upload_ex", "Can't upload picture\nPlease check later");
                lang.Add("upload_ex_title", "Network problems");
                lang.Add("no_user", "Incorrect Login or Password");
                lang.Add("no_user_title", "Authorization problems");
                lang.Add("noperm", "Permissions problem, please run application with Administrators permissions");
                lang.Add("noinet", "Internet Connection Problem\nPlease check your connection");
                lang.Add("noinettitle", "Network problems");
                _text.Add("en",lang);
            }
            #endregion
            langList = new List<string[]>();
            foreach (var x in _text)
            {
                // Throws KeyNotFoundException if a loaded table lacks "name".
                langList.Add(new string[] { x.Key, x.Value["name"] });
            }
        }

        public TextManager()
        {
            preInit();
            // _defLanguage is an index into langList; a value outside it throws
            // ArgumentOutOfRangeException.
            langID = _defLanguage;
            currentLang = langList[langID];
            _currentText = _text[currentLang[0]];
        }

        public TextManager(int LangID)
        {
            preInit();
            langID = LangID;
            currentLang = langList[langID];
            _currentText = _text[currentLang[0]];
        }

        public TextManager(string LangName)
        {
            preInit();
            int id = 0;
            // Matches the display name, not the key. With duplicate names the last match wins, and
            // an unknown name selects index 0.
            foreach (string[] x in langList)
            {
                if (x[1] == LangName)
                {
                    id = langList.IndexOf(x);
                }
            }
            langID = id;
            currentLang = langList[langID];
            _currentText = _text[currentLang[0]];
        }

        public String[] getLangList()
        {
            List<string> result = new List<string>();
            foreach(string[] x in langList)
            {
                result.Add(x[1]);
            }
            return result.ToArray();
        }

        public String TEXT(string x)
        {
            string text;
            if (_currentText.TryGetValue(x, out text))
                return text;
            // A missing key yields an empty string rather than an exception.
            return "";
        }

        public String[] getLang()
        {
            // Returns the shared [key, display name] array itself, so a caller's changes to it
            // also show in langList and this instance.
            return currentLang;
        }
    }
}
