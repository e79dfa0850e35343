/*
 * Declares three plain data holders for CSV export: a column definition that pairs a key with a
 * position and a type name, a caption and key pair, and a set of export settings. No logic runs
 * here beyond the constructors and ToString overrides; all fields are public and mutable and are
 * filled in by callers.
 */
using System;
using System.Windows.Forms;
using System.Text;
using IS.Foundation;

namespace ProjectPlanner
{
    #region class CSVExportColumnDefinition

    class CSVExportColumnDefinition
    {
        public int Index  = 0;
        public string Key = "";
        public string TypeName = "";
       
        public CSVExportColumnDefinition(string key, int index, string typeName)
        {
            Key = key;
            Index = index;
            TypeName = typeName;
        }

        /// <summary>
        /// Returns Key, not Index or TypeName, so any control or string conversion that shows the
        /// object through ToString shows its key.
        /// </summary>
        public override string ToString()
        {
            return Key;
        }

    }

    #endregion

    #region class CSVExportColumnItem

    class CSVExportColumnItem
    {
        public string Caption = "";
        public string Key = "";
        public CSVExportColumnItem(string strCaption, string strKey)
        {
            Caption = strCaption;
            Key = strKey;
        }
        /// <summary>
        /// Returns Caption rather than Key, so display text and lookup key can differ; Key stays
        /// available for matching.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }

    #endregion

    #region class CSVExportOptions

    class CSVExportOptions
    {

        public string DataHeaderString;
        public string Delimiter;
        public string Quote;
        public string DoubleQuote;
        public bool bASCII; 
        public bool bInvariantCulture;
        public Encoding Enc;   
        public bool AllRows;   
        
        public string ExportFileName;
        public int RowCount;
        public int SelectedRowCount;

        public bool VirtualMode;

    }
    #endregion


}
