using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

using IS.Foundation;
namespace IS.Gantt
{
    /// <summary>
    /// Project report configuration
    /// </summary>
    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
    public class clsProject : ProjectSettings
	{
		/// <summary>
		/// Project's constructor    
		/// </summary>  
		public clsProject() { }
		/// <summary>
		/// Project's constructor    
		/// </summary>  
		public clsProject(IModelContext context):base(context) { }
   
        #region · Serialization ·
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		public clsProject(SerializationInfo info, StreamingContext context) : base(info,context) {}

        #endregion

	}
}
