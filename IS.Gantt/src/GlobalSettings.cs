using System.Reflection;

namespace IS.Gantt
{
    /// <summary>
    /// Static class for global gantt settings whose change will affect all gantt instances
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// Title that will be used for message boxes (like warnings or errors)
        /// </summary>
        public static string DialogTitle = "IS-Gantt";

        /// <summary>
        /// Determines if MsgPack is used for the memento serialization
        /// </summary>
        public static bool UseMsgPackForMemento = true;

        /// <summary>
        /// If true, then the Tiff-Export uses the LibTiff.NET library
        /// </summary>
        public static bool UseTiffLib = true;

        //======================= Licensing ==========================================================
        
        /// <summary>
        /// Assembly that holds the license resource
        /// Default = null; the embedded assembly resource is used 
        /// </summary>
        public static Assembly LicenseResourceAssembly = null;

    }
}
