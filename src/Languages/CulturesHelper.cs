/*
 * Finds which interface languages are available, picks one, and loads its XML strings into an
 * application-wide XmlDataProvider. The first constructed instance checks each known language for
 * an XML file under the working directory's Languages folder, then for an embedded resource. It
 * records each match as Extend or Built_in in a static dictionary. It then chooses the saved
 * language, else the OS culture, else en-US, and assigns it to SelectedLanguage. That assignment
 * calls ChangeLanguage, which reads the XML from the recorded source, swaps the provider's
 * document and saves the choice to user settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.IO;
using System.Xml;
using System.Windows.Resources;

namespace Norremex.Languages
{
    public class CulturesHelper : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public enum LanguageType
        {
            Built_in, Extend
        }
        /// <summary>
        /// 尋找到的語系XML基本檔名為JH2_Lang
        /// 實際使用檔名為 JH2_Lang.<InstalledLanguages>.xml
        /// </summary>
        private static bool _isFoundInstalledLanguage = false;
        /// <summary>
        /// Both lookups build names from these fields. For en-US, the file checked is
        /// &lt;CurrentDirectory&gt;\Languages\JH2_Lang.en-US.xml, and the relative resource is
        /// Languages\JH2_Lang.en-US.xml.
        /// </summary>
        private static string _resourcePrefix = "JH2_Lang";
        private static string _languageFolder = "Languages";

        /// <summary>
        /// Static, so every instance and the static ChangeLanguage share one set of found languages
        /// and their sources.
        /// </summary>
        private static Dictionary<LanguageInfo, LanguageType> _supportedLanguages = new Dictionary<LanguageInfo, LanguageType>();
        public static Dictionary<LanguageInfo, LanguageType> SupportedLanguages
        {
            get { return _supportedLanguages; }
        }

        LanguageInfo selectedLanguage;
        public LanguageInfo SelectedLanguage
        {
            get { return selectedLanguage; }
            // ChangeLanguage runs before PropertyChanged fires, so listeners see the new value
            // after its XML is loaded. A null or unsupported value is still stored, but no strings
            // are loaded.
            set
            {
                selectedLanguage = value;
                ChangeLanguage(selectedLanguage);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedLanguage"));
                }
            }
        }

        public CulturesHelper()
        {
            // The flag becomes true once any language is found. Later instances therefore skip
            // both the scan and the default selection and keep a null SelectedLanguage. If nothing
            // was found, the next instance scans again.
            if (_isFoundInstalledLanguage == false)
            {

                foreach (string language in LanguageInfo.SuportLanguages.Keys)
                {
                    try
                    {
                        //在目錄下尋找語系檔案
                        string local_filename = string.Format("{0}\\{1}\\{2}.{3}.xml",
                            Environment.CurrentDirectory, _languageFolder, _resourcePrefix, language);
                        Log.ToConsole(LogMsgType.Normal, local_filename);
                        // A loose file in the working directory takes precedence over the embedded
                        // resource of the same name.
                        if (File.Exists(local_filename))
                        {
                            _supportedLanguages.Add(LanguageInfo.GetLanguageInfo(language), LanguageType.Extend);
                            Log.ToConsole(LogMsgType.Normal, "找到擴充語系 " + language); 
             
                        }
                        else
                        {
                            //在內建資源中尋找語系檔案
                            string filename = String.Format("{0}\\{1}.{2}.xml", _languageFolder,
                                _resourcePrefix, language);
                            // The returned stream is discarded. The call serves only as an
                            // existence check, because a missing WPF resource makes
                            // GetResourceStream throw an IOException.
                            Application.GetResourceStream(new Uri(filename, UriKind.Relative));
                            _supportedLanguages.Add(LanguageInfo.GetLanguageInfo(language), LanguageType.Built_in);
                            Log.ToConsole(LogMsgType.Normal, "找到內建語系 " + language);

                        }
                        _isFoundInstalledLanguage = true;
                    }
                    catch (IOException)
                    {
                        // Only an IOException skips a language. Any other exception escapes the
                        // constructor.
                        Log.ToConsole(LogMsgType.Error, "找不到 " + language);
                        continue;
                    }
                   
                }
               
                    if (_supportedLanguages.Count > 0)
                    {
                        string lang;
                        lang = Norremex.Jupiter.JH2.Properties.Settings.Default.DefaultLanguage;
                        Log.ToConsole(LogMsgType.Normal, "紀錄語系:"+lang);
                        // An empty saved setting falls back to the OS culture name, such as zh-TW,
                        // before it is looked up.
                        if (lang == null || lang.Equals(""))
                        {
                            lang = System.Globalization.CultureInfo.CurrentCulture.Name;
                            Log.ToConsole(LogMsgType.Normal, "系統語系:"+lang);
                        }
                        LanguageInfo selectedLanguageInfo = LanguageInfo.GetLanguageInfo(lang);
                        // A name unknown to LanguageInfo, or a language that was not found on disk
                        // or in resources, falls back to en-US.
                        if (selectedLanguageInfo == null || !_supportedLanguages.ContainsKey(selectedLanguageInfo))
                        {
                            selectedLanguageInfo = LanguageInfo.GetLanguageInfo("en-US");
                            Log.ToConsole(LogMsgType.Normal, "找不到紀錄/語系檔案，改用語系:" + selectedLanguageInfo.Name);
                        }

                        if (_supportedLanguages.ContainsKey(selectedLanguageInfo))
                        {
                            SelectedLanguage = selectedLanguageInfo;
                        }
                        // The chosen name is saved so the next start takes the saved-language
                        // branch.
                        Norremex.Jupiter.JH2.Properties.Settings.Default.DefaultLanguage = SelectedLanguage.Name;
                        Norremex.Jupiter.JH2.Properties.Settings.Default.Save();
                    }
                }
            }

        

        static XmlDataProvider _xmlDataProvider;

        public static XmlDataProvider LanguageProvider
        {
            get
            {
                // The provider is looked up once under the key xmlLanguageProvider and then
                // cached. FindResource throws if no such resource exists.
                if (_xmlDataProvider == null)
                {
                    _xmlDataProvider = (XmlDataProvider)Application.Current.FindResource("xmlLanguageProvider");
                }
                return _xmlDataProvider;
            }
        }

        public static void ChangeLanguage(object obj)
        {
            // The cast happens before the try, so an argument of another type throws to the caller
            // instead of being logged.
            LanguageInfo langInfo = (LanguageInfo)obj;
            if (langInfo != null && _supportedLanguages.ContainsKey(langInfo))
            {
                try
                {

                    Stream stream;
                    if (_supportedLanguages[langInfo] == LanguageType.Built_in)
                    {
                        //內建語系的XML，在執行階段以Resource方式打入
                        string uriString = string.Format("{0}\\{1}.{2}.xml", _languageFolder, _resourcePrefix, langInfo.Name);
                        stream = Application.GetResourceStream(new Uri(uriString, UriKind.Relative)).Stream;
                        
                    }
                    else
                    {
                        //非內建語系的XML檔，在執行階段以檔案方式讀入
                        string uriString = string.Format("{0}\\{1}\\{2}.{3}.xml",
                            Environment.CurrentDirectory, _languageFolder, _resourcePrefix,
                            langInfo.Name);
                        // If the file has disappeared since the scan, this throws and the catch
                        // below logs the failure.
                        stream = new FileStream(uriString, FileMode.Open, FileAccess.Read);
                    }
                    Log.ToConsole(LogMsgType.Outgoing, "載入語系 : " + langInfo);

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities that the
                    // language file refers to.
                    xmlDoc.XmlResolver = null;
                    try
                    {
                        xmlDoc.Load(stream);
                    }
                    finally
                    {
                        // Dispose of stream, also when the XML does not load
                        stream.Dispose();
                    }
                    // Replacing the document updates every binding that reads from the provider.
                    // Refresh then asks it to re-query.
                    LanguageProvider.Document = xmlDoc;
                    Norremex.Jupiter.JH2.Properties.Settings.Default.DefaultLanguage = langInfo.Name;
                    Norremex.Jupiter.JH2.Properties.Settings.Default.Save();
                    LanguageProvider.Refresh();
                }
                catch (Exception e)
                {
                    // A failure while opening or parsing the file leaves the provider's previous
                    // document and the saved setting unchanged.
                    Log.ToConsole(LogMsgType.Error, "載入失敗 : " + e.Message);
                }
            }
        }
    }
}
