namespace IS.Gantt.Extensions
{
	/// <summary>
	/// A tristate value allows to unset a value. If unset the value can be derived from a base value (like a template).
	/// </summary>
	public enum TriStateValue
	{
		/// <summary>
		/// The value is unset. A value must be derived from a base.
		/// </summary>
		NotSet,
		/// <summary>
		/// A set value of 'false', regardless of any base value.
		/// </summary>
		False,
		/// <summary>
		/// A set value of 'true', regardless of any base value.
		/// </summary>
		True
	}
}
