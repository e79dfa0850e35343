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
        /// Sets the static implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IsSupported" />.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsSupportedGet
        {
            // 24 is Public (16) plus Static (8): IsSupported is a static property, so no listener
            // instance is involved.
            [ShimMethod("get_IsSupported", 24)]
            set
            {
                // The static setter takes no instance argument, so the replacement always applies
                // to the whole type.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(HttpListener), "get_IsSupported", typeof(bool));
            }
        }
        
        /// <summary>
        /// Makes all instances of ShimHttpListener behave as the current proxy.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Same as assigning ShimBehaviors.CurrentProxy through the Behavior setter below.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Makes all instances of ShimHttpListener throw for members that are not shimmed.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Tests using this must shim every member the code under test touches on a shimmed
            // instance.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Sets the current behavior of all instances of ShimHttpListener.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // The property has a setter only. A test that changes the behavior cannot read back
            // the previous one and must track it itself.
            set
            {
                // The behavior is attached to the HttpListener type, so it applies to all shimmed
                // instances, not to this shim object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(HttpListener), value);
            }
        }
    }
}
