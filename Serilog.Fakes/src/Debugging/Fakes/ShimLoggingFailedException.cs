using Microsoft.QualityTools.Testing.Fakes.Shims;
using Serilog.Debugging;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Serilog.Debugging.Fakes
{
    /// <summary>Shim type for Serilog.Debugging.LoggingFailedException.</summary>
    [ShimClass(typeof(LoggingFailedException))]
    [DebuggerDisplay("Shim of LoggingFailedException")]
    [DebuggerNonUserCode]
    public class ShimLoggingFailedException : ShimBase<LoggingFailedException>
    {
        /// <summary>
        /// Creates a shim that is not yet tied to any exception instance.
        /// </summary>
        public ShimLoggingFailedException()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimLoggingFailedException"/> class.</summary>
        /// <param name="instance">The instance of Serilog.Debugging.LoggingFailedException to be shimmed.</param>
        public ShimLoggingFailedException(LoggingFailedException instance) : base(instance)
        {

        }

        /// <summary>Sets the behavior of the shim type to <see cref = "IShimBehavior.CurrentProxy"/>.</summary>
        public static void BehaveAsCurrent()
        {
            // Applies to every shimmed member of the type that has no delegate of its own.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the behavior of the shim type to <see cref = "IShimBehavior.NotImplemented"/>.</summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Gets or sets the behavior of the shim type.</summary>
        public static IShimBehavior Behavior
        {
            // Write-only, and it attaches to the type rather than to one instance, so it affects
            // all LoggingFailedException instances.
            set
            {
                ShimBehaviors.AttachToType(typeof(LoggingFailedException), value);
            }
        }

        /// <summary>Binds the shim to the specified target.</summary>
        /// <param name="target">The target to be shimmed.</param>
        /// <returns>
        /// The shim instance.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">target</exception>
        public ShimLoggingFailedException Bind(ISerializable target)
        {
            // The null check comes before binding, so a null target fails here instead of reaching
            // the shim runtime.
            if(target == null)
            {
                throw new ArgumentNullException("target");
            }

            // The target is typed as ISerializable, so any object implementing that interface can
            // be passed.
            ShimRuntime.Bind<LoggingFailedException, ShimLoggingFailedException, ISerializable>(this, target);
            // Returns the same shim, so calls can be chained.
            return this;
        }

        /// <summary>Sets the shim delegate for Serilog.Debugging.LoggingFailedException.LoggingFailedException(String message).</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LoggingFailedException, string> ConstructorString
        {
            [ShimMethod(".ctor",20)]
            set
            {
                // The single String entry in the Type[] selects the message constructor; the
                // delegate then runs for every construction through that overload.
                ShimRuntime.SetShimPublicInstance(value, typeof(LoggingFailedException), null, ".ctor", typeof(void), new Type[]
				{
					typeof(String)
				});
            }
        }
    }
}
