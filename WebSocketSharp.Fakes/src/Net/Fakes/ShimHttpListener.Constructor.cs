namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using System;
    
    
    /// <summary>
    /// Shim type for <see cref="T:WebSocketSharp.Net.HttpListener" />.
    /// </summary>
    public partial class ShimHttpListener
    {
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.#ctor" />.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> Constructor
        {
            // Flags 20: the instance constructor is public and is shimmed as a void instance
            // method named .ctor.
            [ShimMethod(".ctor", 20)]
            set
            {
                // A null instance means this runs in place of the constructor for every new
                // HttpListener. The delegate receives the new object, which the real constructor
                // never initialized.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, ".ctor", typeof(void));
            }
        }
    }
}
