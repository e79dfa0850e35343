namespace Serilog.Core.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    /// <summary>
    /// Shim for MessageTemplateFormatMethodAttribute.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of MessageTemplateFormatMethodAttribute")]
    [ShimClass(typeof(MessageTemplateFormatMethodAttribute))]
    public class ShimMessageTemplateFormatMethodAttribute : ShimBase<MessageTemplateFormatMethodAttribute>
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimMessageTemplateFormatMethodAttribute"/> class.
        /// </summary>
        public ShimMessageTemplateFormatMethodAttribute()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimMessageTemplateFormatMethodAttribute"/> class.
        /// </summary>
        /// <param name="instance">The instance to shim.</param>
        public ShimMessageTemplateFormatMethodAttribute(MessageTemplateFormatMethodAttribute instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Sets the behavior to the proxy.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Members without their own delegate are then handled by ShimBehaviors.CurrentProxy.
            Behavior = ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Sets the behavior to not implemented.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this, calling an attribute member that has no delegate fails instead of
            // running any code.
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Sets the shim behavior.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // This is attached to the type, so every MessageTemplateFormatMethodAttribute is
                // affected, not only the wrapped one.
                ShimBehaviors.AttachToType(typeof(MessageTemplateFormatMethodAttribute), value);
            }
        }
        
        /// <summary>
        /// Gets or sets the shimmed constructor (Serilog.Core.MessageTemplateFormatMethodAttribute::.ctor) body.
        /// </summary>
        public static FakesDelegates.Action<MessageTemplateFormatMethodAttribute, string> ConstructorString
        {
            // This is static because the object does not exist before construction. The delegate
            // gets the new attribute as its first argument.
            [ShimMethod(".ctor", 20)]
            set
            {
				// The single string parameter type picks this constructor overload. Any other
				// constructor signature is left unshimmed.
				System.Type[] types = new System.Type[] { typeof(string) };
                // The null instance makes the replacement body apply to every construction of the
                // attribute.
                ShimRuntime.SetShimPublicInstance(value, typeof(MessageTemplateFormatMethodAttribute), null, ".ctor", typeof(void), types);
            }
        }
        
        /// <summary>
        /// Gets or sets the shimmed getter, MessageTemplateParameterName.
        /// </summary>
		public FakesDelegates.Func<string> MessageTemplateParameterNameGet
        {
            [ShimMethod("get_MessageTemplateParameterName", 20)]
            set
            {
                // The delegate has no instance parameter, so it is adapted to take the attribute
                // first before registration.
                var curried = value.Uncurrify<MessageTemplateFormatMethodAttribute, string>();
                // Only the wrapped instance is affected, because this.Instance is passed rather
                // than null.
                ShimRuntime.SetShimPublicInstance(curried, typeof(MessageTemplateFormatMethodAttribute), this.Instance, "get_MessageTemplateParameterName", typeof(string));
            }
        }
        
        /// <summary>
        /// Gets or sets the shimmed private setter, MessageTemplateParameterName.
        /// </summary>
		public FakesDelegates.Action<string> MessageTemplateParameterNameSetString
        {
            // This setter is private, so below it goes through SetShimNonPublicInstance, unlike
            // the getter, which goes through the public call.
            [ShimMethod("set_MessageTemplateParameterName", 36)]
            set
            {
                var curried = value.Uncurrify<MessageTemplateFormatMethodAttribute, string>();
                var types = new[] { typeof(string) };
                // The string parameter and void return must both be given for the private setter's
                // signature to match.
                ShimRuntime.SetShimNonPublicInstance(curried, typeof(MessageTemplateFormatMethodAttribute), this.Instance, "set_MessageTemplateParameterName", typeof(void), types);
            }
        }

        /// <summary>
        /// All Instances member overrides for ShimMessageTemplateFormatMethodAttribute.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Instances")]
        public static class AllInstances
        {
            
            /// <summary>
            /// Gets or sets the shimmed getter (mscorlib::System.String) Serilog.Core.MessageTemplateFormatMethodAttribute.MessageTemplateParameterName.
            /// </summary>
            public static FakesDelegates.Func<MessageTemplateFormatMethodAttribute, string> MessageTemplateParameterNameGet
            {
                [ShimMethod("get_MessageTemplateParameterName", 20)]
                set
                {
                    // A null instance shims the getter for every attribute. The delegate receives
                    // the attribute as its first argument.
                    ShimRuntime.SetShimPublicInstance(value, typeof(MessageTemplateFormatMethodAttribute), null, "get_MessageTemplateParameterName", typeof(string));
                }
            }
            
            /// <summary>
            /// Gets or sets the shimmed private setter (mscorlib::System.String) (value) Serilog.Core.MessageTemplateFormatMethodAttribute.MessageTemplateParameterName.
            /// </summary>
			public static FakesDelegates.Action<MessageTemplateFormatMethodAttribute, string> MessageTemplateParameterNameSetString
            {
                [ShimMethod("set_MessageTemplateParameterName", 36)]
                set
                {
					System.Type[] types = new System.Type[] { typeof(string) };
                    // This uses the non-public call because the setter is private. The null
                    // instance applies the delegate to every attribute.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(MessageTemplateFormatMethodAttribute), null, "set_MessageTemplateParameterName", typeof(void), types);
                }
            }
        }

    }
}
