/*
 * Holds the state of a text search: the search string with an upper-cased copy, the case and
 * match-mode options, flags for which fields to search, and a row cursor starting at -1.
 * CheckString tests one candidate string against the current string and mode, so SearchString and
 * the options must be set before calling it. LastSearches and SearchInPropertiesFilterKeys are
 * exposed as live collections that callers fill directly.
 */
namespace IS.Gantt.Search;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IS.Foundation;

public class SearchSettings
{
    private bool m_CaseSensitive = false;
    private bool m_SearchInDescription = false;
    private bool m_SearchInProperties = false;
    /// <summary>
    /// -1 means no row recorded yet; Reset and ResetLastRowIndex both return it to this value.
    /// </summary>
    private int m_LastRowIndex = -1;
    private string m_SearchString = "";
    /// <summary>
    /// Written together with m_SearchString by the SearchString setter, so case-insensitive checks
    /// only need to upper-case the candidate.
    /// </summary>
    private string m_SearchStringUpper = "";
    private SearchOptions m_SearchOptions;
    private AutoCompleteStringCollection m_LastSearches = [];
    private List<string> m_SearchInPropertiesFilterKeys = [];
    private bool m_SearchInName = true;

    #region properties

    public int LastRowIndex
    {
        get => m_LastRowIndex;
        set => m_LastRowIndex = value;
    }

    public string SearchString
    {
        get => m_SearchString;
        set
        {
            // Null is stored as an empty string. An empty search string makes Partly and Beginning
            // match any non-empty candidate, since IndexOf of an empty string returns 0.
            if (value == null)
            {
                value = "";
            }

            m_SearchString = value;
            m_SearchStringUpper = value.ToUpper();
        }
    }

    public AutoCompleteStringCollection LastSearches => m_LastSearches;

    public List<string> SearchInPropertiesFilterKeys => m_SearchInPropertiesFilterKeys;

    public bool CaseSensitive
    {
        get => m_CaseSensitive;
        set => m_CaseSensitive = value;
    }

    public bool SearchInName
    {
        get => m_SearchInName;
        set => m_SearchInName = value;
    }

    public bool SearchInDescription
    {
        get => m_SearchInDescription;
        set => m_SearchInDescription = value;
    }

    public bool SearchInProperties
    {
        get => m_SearchInProperties;
        set => m_SearchInProperties = value;
    }

    public SearchOptions SearchOptions
    {
        get => m_SearchOptions;
        set => m_SearchOptions = value;
    }

    #endregion

    #region methods

    /// <summary>
    /// Search-in flags and both collections keep their values.
    /// </summary>
    public void Reset()
    {
        m_LastRowIndex = -1;
        m_SearchString = "";
        m_CaseSensitive = false;
        m_SearchOptions = SearchOptions.Partly;
    }

    public void ResetLastRowIndex()
    {
        m_LastRowIndex = -1;
    }

    public bool CheckString(string strCheck)
    {
        // A null or empty candidate never matches, whatever the mode.
        if (!string.IsNullOrEmpty(strCheck))
        {
            switch (m_SearchOptions)
            {
                case SearchOptions.Partly:
                    if (m_CaseSensitive)
                    {
                        // Example: candidate "Plan A" with search "an" gives index 2, so Partly
                        // matches here while Beginning, which needs index 0, does not.
                        if (strCheck.IndexOf(m_SearchString) >= 0)
                        {
                            return true;
                        }
                    }
                    else if (strCheck.ToUpper().IndexOf(m_SearchStringUpper) >= 0)
                    {
                        return true;
                    }

                    break;

                case SearchOptions.Beginning:
                    if (m_CaseSensitive)
                    {
                        if (strCheck.IndexOf(m_SearchString) == 0)
                        {
                            return true;
                        }
                    }
                    else if (strCheck.ToUpper().IndexOf(m_SearchStringUpper) == 0)
                    {
                        return true;
                    }

                    break;

                // Equality of the whole candidate: "Plan A" does not match "Plan".
                case SearchOptions.WholeWord:
                    if (m_CaseSensitive)
                    {
                        if (strCheck == m_SearchString)
                        {
                            return true;
                        }
                    }
                    else if (strCheck.ToUpper() == m_SearchStringUpper)
                    {
                        return true;
                    }

                    break;
            }
        }

        return false;
    }

    #endregion
}
