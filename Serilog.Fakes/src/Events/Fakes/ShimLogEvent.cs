using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Serilog.Debugging;
using Serilog.Events;

namespace Serilog.Events.Fakes
{
    /// <summary>Shim type for Serilog.Events.LogEvent</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LogEvent")]
    [ShimClass(typeof(LogEvent))]
    public class ShimLogEvent : ShimBase<LogEvent>
    {
        #region Constructors
        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimLogEvent class.</summary>
        public ShimLogEvent()
        {
        }

        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimLogEvent class bound to the provided instance.</summary>
        /// <param name="instance">The instance of Serilog.Events.LogEvent that is shimmed.</param>
        public ShimLogEvent(LogEvent instance)
            : base(instance)
        {
        }
        #endregion
        #region Behaviors
        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LogEvent to current by clearing all shim behaviors set by setting Behavior.</summary>
        public static void BehaveAsCurrent()
        {
            // Clears the type-wide shim behaviors set through Behavior, which undoes an earlier
            // BehaveAsNotImplemented.
            ShimLogEvent.Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LogEvent to not implemented by setting Behavior to ShimBehaviors.NotImplemented.</summary>
        public static void BehaveAsNotImplemented()
        {
            // LogEvent members with no delegate of their own then count as not implemented instead
            // of running the real code.
            ShimLogEvent.Behavior = ShimBehaviors.NotImplemented;
        }
        #endregion

        #region Static Behavior
        /// <summary>Sets the static behavior of the type Serilog.Events.LogEvent</summary>
        public static IShimBehavior Behavior
        { 
            // Write-only: the previous behavior cannot be read back, so a test has to know what to
            // restore afterwards.
            set
            {
                ShimBehaviors.AttachToType((typeof(LogEvent)), value);
            }
        }
        #endregion

        #region AddOrUpdatePropertyLogEventProperty
        /// <summary>Sets the shim behaviors of method Serilog.Events.LogEvent.AddOrUpdateProperty(LogEventProperty)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Events.LogEventProperty> AddOrUpdatePropertyLogEventProperty
        {
            [ShimMethod("AddOrUpdateProperty", 20)]
            set
            {
                // Uncurrify turns this delegate, which has no instance parameter, into the
                // instance-first form. base.Instance limits the replacement to the bound LogEvent.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, Serilog.Events.LogEventProperty>(value), typeof(LogEvent), base.Instance, "AddOrUpdateProperty",  typeof(void), new Type[] {typeof(Serilog.Events.LogEventProperty)});
            }
        }        
        #endregion

        #region AddPropertyIfAbsentLogEventProperty
        /// <summary>Sets the shim behaviors of method Serilog.Events.LogEvent.AddPropertyIfAbsent(LogEventProperty)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Events.LogEventProperty> AddPropertyIfAbsentLogEventProperty
        {
            [ShimMethod("AddPropertyIfAbsent", 20)]
            set
            {
                // This is a separate shim from AddOrUpdateProperty; setting one leaves the other
                // running the real code.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, Serilog.Events.LogEventProperty>(value), typeof(LogEvent), base.Instance, "AddPropertyIfAbsent",  typeof(void), new Type[] {typeof(Serilog.Events.LogEventProperty)});
            }
        }        
        #endregion

        #region ConstructorDateTimeOffsetLogEventLevelExceptionMessageTemplateIEnumerableOfLogEventProperty
        /// <summary>Sets the behaviors for the constructor shim of Serilog.Events.LogEvent.LogEvent</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Events.LogEvent, System.DateTimeOffset, Serilog.Events.LogEventLevel, System.Exception, Serilog.Events.MessageTemplate, System.Collections.Generic.IEnumerable<Serilog.Events.LogEventProperty>> ConstructorDateTimeOffsetLogEventLevelExceptionMessageTemplateIEnumerableOfLogEventProperty
        {
            // This is static and registered with a null instance. While it is set, every LogEvent
            // built through this five-argument constructor runs the delegate instead. The delegate
            // receives the new object first, then timestamp, level, exception, template and
            // properties.
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(LogEvent), null , ".ctor",  typeof(void), new Type[] {typeof(System.DateTimeOffset), typeof(Serilog.Events.LogEventLevel), typeof(System.Exception), typeof(Serilog.Events.MessageTemplate), typeof(System.Collections.Generic.IEnumerable<Serilog.Events.LogEventProperty>)});
            }
        }        
        #endregion

        #region ExceptionGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Exception</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Exception> ExceptionGet
        {
            [ShimMethod("get_Exception", 20)]
            set
            {
                // Only this getter of the bound instance is replaced. Every read returns whatever
                // the delegate yields, including null.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, System.Exception>(value), typeof(LogEvent), base.Instance, "get_Exception",  typeof(System.Exception), new Type[] {});
            }
        }
        #endregion

        #region LevelGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Level</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Serilog.Events.LogEventLevel> LevelGet
        {
            [ShimMethod("get_Level", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, Serilog.Events.LogEventLevel>(value), typeof(LogEvent), base.Instance, "get_Level",  typeof(Serilog.Events.LogEventLevel), new Type[] {});
            }
        }
        #endregion

        #region MessageTemplateGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.MessageTemplate</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Serilog.Events.MessageTemplate> MessageTemplateGet
        {
            [ShimMethod("get_MessageTemplate", 20)]
            set
            {
                // The returned template is what the bound instance reports. The real Timestamp,
                // Level and other getters stay unshimmed unless set too.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, Serilog.Events.MessageTemplate>(value), typeof(LogEvent), base.Instance, "get_MessageTemplate",  typeof(Serilog.Events.MessageTemplate), new Type[] {});
            }
        }
        #endregion

        #region PropertiesGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Properties</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.IReadOnlyDictionary<System.String, Serilog.Events.LogEventPropertyValue>> PropertiesGet
        {
            [ShimMethod("get_Properties", 20)]
            set
            {
                // Reads on the bound LogEvent return the delegate's dictionary, not the properties
                // stored in the object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, System.Collections.Generic.IReadOnlyDictionary<System.String, Serilog.Events.LogEventPropertyValue>>(value), typeof(LogEvent), base.Instance, "get_Properties",  typeof(System.Collections.Generic.IReadOnlyDictionary<System.String, Serilog.Events.LogEventPropertyValue>), new Type[] {});
            }
        }
        #endregion

        #region RemovePropertyIfPresentString
        /// <summary>Sets the shim behaviors of method Serilog.Events.LogEvent.RemovePropertyIfPresent(String)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> RemovePropertyIfPresentString
        {
            [ShimMethod("RemovePropertyIfPresent", 20)]
            set
            {
                // The delegate receives the property name passed to RemovePropertyIfPresent.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, System.String>(value), typeof(LogEvent), base.Instance, "RemovePropertyIfPresent",  typeof(void), new Type[] {typeof(System.String)});
            }
        }        
        #endregion

        #region RenderMessageIFormatProvider
        /// <summary>Sets the shim behaviors of method Serilog.Events.LogEvent.RenderMessage(IFormatProvider)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.IFormatProvider, System.String> RenderMessageIFormatProvider
        {
            [ShimMethod("RenderMessage", 20)]
            set
            {
                // RenderMessage has two overloads. This one is identified by its single
                // IFormatProvider parameter and String return type.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, System.IFormatProvider, System.String>(value), typeof(LogEvent), base.Instance, "RenderMessage",  typeof(System.String), new Type[] {typeof(System.IFormatProvider)});
            }
        }        
        #endregion

        #region RenderMessageTextWriterIFormatProvider
        /// <summary>Sets the shim behaviors of method Serilog.Events.LogEvent.RenderMessage(TextWriter, IFormatProvider)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.IO.TextWriter, System.IFormatProvider> RenderMessageTextWriterIFormatProvider
        {
            [ShimMethod("RenderMessage", 20)]
            set
            {
                // This replaces only the TextWriter overload. Setting one RenderMessage shim
                // leaves the other running the real code.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, System.IO.TextWriter, System.IFormatProvider>(value), typeof(LogEvent), base.Instance, "RenderMessage",  typeof(void), new Type[] {typeof(System.IO.TextWriter), typeof(System.IFormatProvider)});
            }
        }        
        #endregion

        #region TimestampGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Timestamp</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.DateTimeOffset> TimestampGet
        {
            [ShimMethod("get_Timestamp", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEvent, System.DateTimeOffset>(value), typeof(LogEvent), base.Instance, "get_Timestamp",  typeof(System.DateTimeOffset), new Type[] {});
            }
        }
        #endregion
        /// <summary>
        /// These setters pass a null instance, so each delegate applies to every LogEvent. The
        /// delegate takes the LogEvent as its first argument.
        /// </summary>
        public static class AllInstances
        {        
            #region AddOrUpdatePropertyLogEventProperty
            /// <summary>Sets the behavior for the method AddOrUpdatePropertyLogEventProperty applying to all instances of Serilog.Events.LogEvent</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, Serilog.Events.LogEventProperty> AddOrUpdatePropertyLogEventProperty
            {
                [ShimMethod("AddOrUpdateProperty", 20)]
                set
                {
                    // The delegate already takes the LogEvent first, so it is registered directly
                    // without Uncurrify.
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "AddOrUpdateProperty",  typeof(void), new Type[] {typeof(Serilog.Events.LogEventProperty)});
                }
            }
            #endregion

            #region AddPropertyIfAbsentLogEventProperty
            /// <summary>Sets the behavior for the method AddPropertyIfAbsentLogEventProperty applying to all instances of Serilog.Events.LogEvent</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, Serilog.Events.LogEventProperty> AddPropertyIfAbsentLogEventProperty
            {
                [ShimMethod("AddPropertyIfAbsent", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "AddPropertyIfAbsent",  typeof(void), new Type[] {typeof(Serilog.Events.LogEventProperty)});
                }
            }
            #endregion

            #region ExceptionGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Exception</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEvent, System.Exception> ExceptionGet
            {
                [ShimMethod("get_Exception", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "get_Exception",  typeof(System.Exception), new Type[] {});
                }
            }
            #endregion

            #region LevelGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Level</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEvent, Serilog.Events.LogEventLevel> LevelGet
            {
                [ShimMethod("get_Level", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "get_Level",  typeof(Serilog.Events.LogEventLevel), new Type[] {});
                }
            }
            #endregion

            #region MessageTemplateGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.MessageTemplate</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEvent, Serilog.Events.MessageTemplate> MessageTemplateGet
            {
                [ShimMethod("get_MessageTemplate", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "get_MessageTemplate",  typeof(Serilog.Events.MessageTemplate), new Type[] {});
                }
            }
            #endregion

            #region PropertiesGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Properties</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEvent, System.Collections.Generic.IReadOnlyDictionary<System.String, Serilog.Events.LogEventPropertyValue>> PropertiesGet
            {
                [ShimMethod("get_Properties", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "get_Properties",  typeof(System.Collections.Generic.IReadOnlyDictionary<System.String, Serilog.Events.LogEventPropertyValue>), new Type[] {});
                }
            }
            #endregion

            #region RemovePropertyIfPresentString
            /// <summary>Sets the behavior for the method RemovePropertyIfPresentString applying to all instances of Serilog.Events.LogEvent</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, System.String> RemovePropertyIfPresentString
            {
                [ShimMethod("RemovePropertyIfPresent", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "RemovePropertyIfPresent",  typeof(void), new Type[] {typeof(System.String)});
                }
            }
            #endregion

            #region RenderMessageIFormatProvider
            /// <summary>Sets the behavior for the method RenderMessageIFormatProvider applying to all instances of Serilog.Events.LogEvent</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEvent, System.IFormatProvider, System.String> RenderMessageIFormatProvider
            {
                [ShimMethod("RenderMessage", 20)]
                set
                {
                    // Both RenderMessage delegates share a name but differ in parameter array and
                    // return type, so each can be set independently.
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "RenderMessage",  typeof(System.String), new Type[] {typeof(System.IFormatProvider)});
                }
            }
            #endregion

            #region RenderMessageTextWriterIFormatProvider
            /// <summary>Sets the behavior for the method RenderMessageTextWriterIFormatProvider applying to all instances of Serilog.Events.LogEvent</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, System.IO.TextWriter, System.IFormatProvider> RenderMessageTextWriterIFormatProvider
            {
                [ShimMethod("RenderMessage", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "RenderMessage",  typeof(void), new Type[] {typeof(System.IO.TextWriter), typeof(System.IFormatProvider)});
                }
            }
            #endregion

            #region TimestampGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEvent.Timestamp</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEvent, System.DateTimeOffset> TimestampGet
            {
                [ShimMethod("get_Timestamp", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEvent), (object)null, "get_Timestamp",  typeof(System.DateTimeOffset), new Type[] {});
                }
            }
            #endregion

        }

    }
}
