/*
 * Routes the shimmed listener's IDisposable members to another object's implementation and returns
 * the same shim, so further setters can be chained onto the call.
 */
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
        /// Binds shim to the target.
        /// </summary>
        public ShimHttpListener Bind(System.IDisposable target)
        {
            // A null target is refused before anything is registered with the runtime.
            if ((target == null))
            {
                throw new ArgumentNullException("target");
            }
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<HttpListener, ShimHttpListener, System.IDisposable>(this, target);
            return this;
        }
    }
}
