using System;

namespace IS.Foundation
{
    /// <summary>
    /// One shared instance of T per process, created on first use (thread-safe); T's
    /// parameterless constructor may be non-public.
    /// </summary>
    public class Singleton<T> where T : class
    {
        #region Fields

        private static readonly Lazy<T> m_Instance = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true));

        #endregion

        #region Properties

        public static T Instance
        {
            get { return m_Instance.Value; }
        }

        #endregion
    }
}
