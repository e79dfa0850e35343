namespace IS.Gantt.Search
{
	/// <summary>
	/// Allows to select search options.
	/// </summary>
	///	<remarks>
	///	These enum can contain bitwise combinations for fine-controlled behaviour.
	///	
	///	Hints for enum extension:
	///	- must be powers of 2, i.e. 2^0 = 1, 2^1 = 2, 2^2 = 4, 2^3 = 8, 2^4 = 16, etc.
	///	</remarks>
	public enum SearchOptions
	{
		/// <summary>
		/// Partly is zero and so cannot be tested as a flag; it means neither Beginning nor
		/// WholeWord is set.
		/// </summary>
		Partly = 0,
		Beginning = 1,
		WholeWord = 2
	}
}
