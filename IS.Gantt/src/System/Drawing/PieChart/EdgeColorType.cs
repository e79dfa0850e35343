namespace System.Drawing.PieChart
{
	/// <summary>
	/// Choose the edge color type.
	/// </summary>
	///	<remarks>
	///	Hints for enum extension:
	///	- make sure not to reorganize the old sequence or the serialisation might fail badly.
	///	</remarks>
	public enum EdgeColorType
	{
		/// <summary>
		/// Values are stored by position, so new entries go only at the end.
		/// </summary>
		NoEdge,
		SystemColor,
		SurfaceColor,
		DarkerThanSurface,
		DarkerDarkerThanSurface,
		LighterThanSurface,
		LighterLighterThanSurface,
		Contrast,
		EnhancedContrast,
		FullContrast
	}
}
