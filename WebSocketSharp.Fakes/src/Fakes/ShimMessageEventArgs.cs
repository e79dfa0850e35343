using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Fakes
{
    /// <summary>Shim type for <see cref="MessageEventArgs"/></summary>
    [ShimClass(typeof(MessageEventArgs))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of MessageEventArgs")]
    public class ShimMessageEventArgs : ShimBase<MessageEventArgs>
    {
        /// <summary>
        /// Initializes a new shim instance of the <see cref="MessageEventArgs"/> type.
        /// </summary>
        public ShimMessageEventArgs() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimMessageEventArgs"/> type to shim an existing instance.
        /// </summary>
        /// <param name="instance">The type instance to be shimmed.</param>
        public ShimMessageEventArgs(MessageEventArgs instance) : base(instance) { }
        
        /// <summary>Defines behavior to use for all unfaked members.</summary>
        public static void BehaveAsCurrent()
        {
            // With CurrentProxy, members that have no detour still run their real implementation.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>Defines behavior to use for all unfaked members.</summary>
        public static void BehaveAsNotImplemented()
        {
            // With NotImplemented, calling any member that has no detour throws, which makes calls
            // a test did not set up fail visibly.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior for the shim type instances.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Behavior is write-only and attaches to the type itself. It therefore governs the
            // unshimmed members of every instance, not just the object this shim wraps.
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(MessageEventArgs), value); }
        }
        
        /// <summary>Sets the implementation of Data to use for shimmed instances of the <see cref="MessageEventArgs"/> type.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> DataGet {
            // Uncurrify wraps the parameterless delegate into the form the runtime expects, which
            // takes the receiver first. Passing this.Instance limits the detour to that one
            // object, and other MessageEventArgs objects keep their own behavior. The member is
            // found by the string "get_Data", an empty parameter list and a String return type.
            // All three must match the library's getter, or the detour cannot attach.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Data", 20)]
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.MessageEventArgs, System.String>(), typeof(MessageEventArgs), (object) this.Instance, "get_Data", typeof(System.String), new System.Type[0]); }
        }
        
        /// <summary>Sets the implementation of IsBinary to use for shimmed instances of the <see cref="MessageEventArgs"/> type.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsBinaryGet {
            // Like DataGet, this is matched by name, an empty parameter list and a Boolean return
            // type.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsBinary", 20)]
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.MessageEventArgs, System.Boolean>(), typeof(MessageEventArgs), (object) this.Instance, "get_IsBinary", typeof(System.Boolean), new System.Type[0]); }
        }
        
        /// <summary>Sets the implementation of IsPing to use for shimmed instances of the <see cref="MessageEventArgs"/> type.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsPingGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsPing", 20)]
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.MessageEventArgs, System.Boolean>(), typeof(MessageEventArgs), (object) this.Instance, "get_IsPing", typeof(System.Boolean), new System.Type[0]); }
        }
        
        /// <summary>Sets the implementation of IsText to use for shimmed instances of the <see cref="MessageEventArgs"/> type.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsTextGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsText", 20)]
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.MessageEventArgs, System.Boolean>(), typeof(MessageEventArgs), (object) this.Instance, "get_IsText", typeof(System.Boolean), new System.Type[0]); }
        }
        
        /// <summary>Sets the implementation of RawData to use for shimmed instances of the <see cref="MessageEventArgs"/> type.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Byte[]> RawDataGet {
            // Every read returns whatever array the delegate hands back. If a test returns one
            // stored array, changes made by the code under test show up on later reads.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RawData", 20)]
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.MessageEventArgs, System.Byte[]>(), typeof(MessageEventArgs), (object) this.Instance, "get_RawData", typeof(System.Byte[]), new System.Type[0]); }
        }
        
        /// <summary>Sets the implementation of setData to use for shimmed instances of the <see cref="MessageEventArgs"/> type.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action setData {
            // setData is non-public, so it is attached through the non-public path. The name
            // string is the only link to the library method and must track it exactly.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("setData", 36)]
            set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.MessageEventArgs>(), typeof(MessageEventArgs), (object) this.Instance, "setData", typeof(void), new System.Type[0]); }
        }
        
        /// <summary>Represents the shimming of all instances of type <see cref="MessageEventArgs"/>.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the implementation of Data to use for all instances of type <see cref="MessageEventArgs"/>.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.MessageEventArgs, System.String> DataGet {
                // Passing null as the instance applies the detour to every MessageEventArgs,
                // including objects created later. The delegate receives the object as its first
                // argument. As with all Fakes shims, it takes effect only while a ShimsContext is
                // open.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Data", 20)]
                set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageEventArgs), (object) null, "get_Data", typeof(System.String), new System.Type[0]); }
            }

            /// <summary>Sets the implementation of IsBinary to use for all instances of type <see cref="MessageEventArgs"/>.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.MessageEventArgs, System.Boolean> IsBinaryGet {
                // Like the other all-instances getters, this uses a null instance, so it affects
                // every object.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsBinary", 20)]
                set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageEventArgs), (object) null, "get_IsBinary", typeof(System.Boolean), new System.Type[0]); }
            }

            /// <summary>Sets the implementation of IsPing to use for all instances of type <see cref="MessageEventArgs"/>.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.MessageEventArgs, System.Boolean> IsPingGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsPing", 20)]
                set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageEventArgs), (object) null, "get_IsPing", typeof(System.Boolean), new System.Type[0]); }
            }

            /// <summary>Sets the implementation of IsText to use for all instances of type <see cref="MessageEventArgs"/>.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.MessageEventArgs, System.Boolean> IsTextGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsText", 20)]
                set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageEventArgs), (object) null, "get_IsText", typeof(System.Boolean), new System.Type[0]); }
            }

            /// <summary>Sets the implementation of RawData to use for all instances of type <see cref="MessageEventArgs"/>.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.MessageEventArgs, System.Byte[]> RawDataGet {
                // This applies to every object. Returning one shared array lets all instances see
                // each other's changes to it.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RawData", 20)]
                set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageEventArgs), (object) null, "get_RawData", typeof(System.Byte[]), new System.Type[0]); }
            }

            /// <summary>Sets the implementation of setData to use for all instances of type <see cref="MessageEventArgs"/>.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.MessageEventArgs> setData {
                // This replaces setData on every object at once. The delegate gets the receiver
                // but no other argument and returns nothing.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("setData", 36)]
                set { global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(MessageEventArgs), (object) null, "setData", typeof(void), new System.Type[0]); }
            }
        }
    }
}
