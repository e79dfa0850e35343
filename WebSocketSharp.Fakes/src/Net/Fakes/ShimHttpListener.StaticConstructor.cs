namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    /// <summary>
    /// Shim type for <see cref="T:WebSocketSharp.Net.HttpListener" />.
    /// </summary>
    public partial class ShimHttpListener
    {
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.#cctor" />.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor
        {
            // 40 is NonPublic (32) plus Static (8); a type initializer is always private and
            // static.
            [ShimMethod(".cctor", 40)]
            set
            {
                // The type initializer runs at most once per application domain, so this only
                // takes effect if set before HttpListener is first used.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(HttpListener), ".cctor", typeof(void));
            }
        }
    }
}
