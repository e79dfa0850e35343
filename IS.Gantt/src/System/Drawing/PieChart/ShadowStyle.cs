namespace System.Drawing.PieChart
{
	/// <summary>
	/// Choose the shadow style.
	/// </summary>
	///	<remarks>
	///	Hints for enum extension:
	///	- make sure not to reorganize the old sequence or the serialisation might fail badly.
	///	</remarks>
	public enum ShadowStyle
	{
		/// <summary>
		/// NoShadow is the zero value, so an unset style means no shadow.
		/// </summary>
		NoShadow,
		UniformShadow,
		GradualShadow
	}
}
