namespace ProgressDisk
{
	/// <summary>
	/// allows to select a certain block size.
	/// default: medium
	/// </summary>
	public enum BlockSize
	{
		/// <summary>
		/// Order runs from smallest to largest; Medium is the documented default, not the zero
		/// value.
		/// </summary>
		XSmall,
		Small,
		Medium,
		Large,
		XLarge,
		XXLarge
	}
}
