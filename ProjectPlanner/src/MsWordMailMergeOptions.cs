namespace ProjectPlanner
{
    // ===============================================================================
    /// <summary>
    /// this class provides basic properties of interface functions to mail merge procedure
    /// </summary>
    internal class MsWordMailMergeOptions
    {
        // ===============================================================================
        /// <summary>
        /// This string holds information on source data structure
        /// </summary>
        public string DataHeaderString;


        // ===============================================================================
        /// <summary>
        /// This flag is true, if all rows of data base should be subject of mail merge
        /// </summary>
        public bool AllRows;


        // ===============================================================================
        /// <summary>
        /// This path shows the path on word template
        /// </summary>
        public string TemplateFileName;


        // ===============================================================================
        /// <summary>
        /// This enum describes the start options in MS Word interface
        /// </summary>
        public MsWordStartOptions StartOptions;


        // ===============================================================================
        /// <summary>
        /// This integer describes the number of rows of source base table
        /// </summary>
        public int RowCount;


        // ===============================================================================
        /// <summary>
        /// This integer shows the number of slected rows
        /// </summary>
        public int SelectedRowCount;


        // ===============================================================================
        /// <summary>
        /// This flag shows whether virtual mode is used
        /// </summary>
        public bool VirtualMode;

    }
} // endnamespace ProjectPlanner
