/*
 * Builds a fixed catalogue of 25 language codes when constructed, keeping them both in an ordered
 * list and in a dictionary from each code to a display name. The two collections share the same
 * keys and are filled only in the constructor. Each instance builds its own copies.
 */
using System.Collections.Generic;
using IS.Foundation;

namespace ProjectPlanner
{
    public class clsLanguageSelection
    {

        List<string> m_LanguageCodes = new List<string>();
        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds or removes codes changes this
        /// instance's list. Its alphabetical order is the order to present, because dictionary
        /// enumeration order is not guaranteed.
        /// </summary>
        public List<string> LanguageCodes
        {
            get { return m_LanguageCodes; }
        }
        Dictionary<string,string> m_LanguageNames = new Dictionary<string,string>();
        /// <summary>
        /// Also the live dictionary. Look names up with a code taken from LanguageCodes; for
        /// example, LanguageNames["de"] gives "deutsch".
        /// </summary>
        public Dictionary<string, string> LanguageNames
        {
            get { return m_LanguageNames; }
        }

        public clsLanguageSelection()
        {

            // Each code added here needs a matching key in LanguageNames below, or indexing the
            // dictionary with that code throws KeyNotFoundException.
            m_LanguageCodes.Add("cs");
            m_LanguageCodes.Add("da");
            m_LanguageCodes.Add("de");
            m_LanguageCodes.Add("el");
            m_LanguageCodes.Add("en");
            m_LanguageCodes.Add("es");
            m_LanguageCodes.Add("et");
            m_LanguageCodes.Add("fi");
            m_LanguageCodes.Add("fr");
            m_LanguageCodes.Add("hi");
            m_LanguageCodes.Add("hr");
            m_LanguageCodes.Add("hu");
            m_LanguageCodes.Add("is");
            m_LanguageCodes.Add("it");
            m_LanguageCodes.Add("ja"); 
            m_LanguageCodes.Add("nl");
            m_LanguageCodes.Add("no");
            m_LanguageCodes.Add("pt");
            m_LanguageCodes.Add("ru");
            m_LanguageCodes.Add("sk");
            m_LanguageCodes.Add("sl");  
            m_LanguageCodes.Add("sv");
            m_LanguageCodes.Add("th");  
            m_LanguageCodes.Add("tr");
            m_LanguageCodes.Add("zh-CHS");

            // Dictionary.Add throws ArgumentException on a repeated key, so a code entered twice
            // here makes the constructor fail.
            m_LanguageNames.Add("cs", "český");
            m_LanguageNames.Add("da", "danske");
            m_LanguageNames.Add("de", "deutsch");
            m_LanguageNames.Add("el", "ελληνικά");
            m_LanguageNames.Add("en", "english");
            m_LanguageNames.Add("es", "español");
            m_LanguageNames.Add("et", "eesti");
            m_LanguageNames.Add("fi", "suomalainen");
            m_LanguageNames.Add("fr", "français");
            m_LanguageNames.Add("hi", "हिंदी");
            m_LanguageNames.Add("hr", "hrvatski");
            m_LanguageNames.Add("hu", "magyar");
            m_LanguageNames.Add("is", "Icelandic");
            m_LanguageNames.Add("it", "italiano");
            m_LanguageNames.Add("ja", "日本人");
            m_LanguageNames.Add("nl", "Nederlands");
            m_LanguageNames.Add("no", "norsk");
            m_LanguageNames.Add("pt", "português");
            m_LanguageNames.Add("ru", "русский");
            m_LanguageNames.Add("sk", "slovenský");
            m_LanguageNames.Add("sl", "slovenščina");
            m_LanguageNames.Add("sv", "svenska");
            m_LanguageNames.Add("th", "ภาษาไทย");
            m_LanguageNames.Add("tr", "Türkçe");
            m_LanguageNames.Add("zh-CHS", "中国的");

        }

    }

}
