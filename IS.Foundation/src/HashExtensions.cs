namespace IS.Foundation
{
    public static class HashExtensions
    {
        #region Methods

        /// <summary>
        /// Folds <paramref name="value"/> into <paramref name="hash"/> (hash * 31 + value), so the
        /// order of the combined values matters.
        /// </summary>
        public static int CombineHash(int hash, int value)
        {
            unchecked
            {
                return hash * 31 + value;
            }
        }

        #endregion
    }
}
