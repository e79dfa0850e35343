/*
 * Lets tests running under Microsoft Fakes swap the static methods of WebSocketSharp.Ext for
 * delegates they supply. Each write-only static property, or generic static method where the
 * target is generic, hands a delegate to ShimRuntime together with the target's name, return type
 * and exact parameter types, and that combination selects one overload. The public or non-public
 * variant of the runtime call has to match the target's visibility. The Behavior setter and the
 * two BehaveAs methods instead attach a fallback behaviour to the whole type. Nothing is stored on
 * instances: every member is static, registration lives inside the Fakes runtime, and shims take
 * effect only within an active ShimsContext.
 */
namespace WebSocketSharp.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    
    
    /// <summary>Shim type for WebSocketSharp.Ext</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::WebSocketSharp.Ext))]
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Shim of Ext")]
    public sealed class ShimExt : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase
    {
        
        /// <summary>
        /// The constructor is private and only tells ShimBase which type it shadows. Callers
        /// therefore never create an instance, and all work goes through static members that call
        /// ShimRuntime directly.
        /// </summary>
        private ShimExt() : base(typeof(global::WebSocketSharp.Ext))
        {
        }

		#region Fake AppendUInt16String

        /// <summary>Sets the shim for WebSocketSharp.Ext.Append(UInt16,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ushort, string, byte[]> AppendUInt16String
        {
            // The attribute names the Ext member this setter detours. Its second argument here is
            // 40, next to a SetShimNonPublicStatic call; compare the 24 that appears beside
            // SetShimPublicStatic calls such as the Contains setters further down.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Append", 40)]
            set
            {
                // Append is found by its name, its byte[] return type and the (ushort, string)
                // parameter list, in that order. Inside a ShimsContext, Ext.Append calls then run
                // the assigned delegate, and the array it returns becomes the caller's result. If
                // Ext's signature changes, these Type entries must change with it, or the lookup
                // no longer matches the method.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Append", typeof(byte[]), new System.Type[] {
                            typeof(ushort),
                            typeof(string)});
            }
        }

		#endregion

		#region Fake BehaveAsCurrent

        /// <summary>Specifies that the current proxy defined for the type WebSocketSharp.Ext will be used.</summary>
        public static void BehaveAsCurrent()
        {
            // CurrentProxy is a ShimBehaviors value assigned through the Behavior setter below.
            // This method is shorthand for that assignment and acts on the Ext type as a whole,
            // not on one overload.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

		#endregion

		#region Fake BehaveAsNotImplemented

        /// <summary>Specifies that all of the members for the type WebSocketSharp.Ext should throw a NotImplementedException when exercised.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Also routes through the Behavior setter. With this behaviour in place, the Ext
            // members it covers throw when a test reaches them instead of running their own code,
            // which surfaces calls a test did not expect.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

		#endregion

		#region Fake Behavior

        /// <summary>Sets a behavior on all methods for WebSocketSharp.Ext</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // The property has a setter and no getter, so an attached behaviour cannot be read
            // back from here. A test that needs the behaviour again later has to keep its own
            // reference to the IShimBehavior it assigned.
            set
            {
                // AttachToType binds the behaviour to typeof(Ext) itself rather than to a name and
                // parameter list. It is therefore not limited to one overload the way the
                // individual setters in this file are.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(Ext), value);
            }
        }

		#endregion

		#region Fake CheckIfAvailableWebSocketStateBooleanBooleanBooleanBoolean

        /// <summary>Sets the shim for WebSocketSharp.Ext.CheckIfAvailable(WebSocketState,Boolean,Boolean,Boolean,Boolean)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketState, bool, bool, bool, bool, string> CheckIfAvailableWebSocketStateBooleanBooleanBooleanBoolean
        {
            // CheckIfAvailable is separated from any other method by its name together with the
            // five-entry Type array below: one WebSocketState followed by four bools, in that
            // order.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CheckIfAvailable", 40)]
            set
            {
                // Four parameters share the bool type, so the delegate receives them only by
                // position. A shim has to read them in the same order as Ext's declaration to
                // interpret each flag correctly, and the string it returns becomes the caller's
                // result unchanged.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CheckIfAvailable", typeof(string), new System.Type[] {
                            typeof(WebSocketState),
                            typeof(bool),
                            typeof(bool),
                            typeof(bool),
                            typeof(bool)});
            }
        }

		#endregion

		#region Fake CheckIfValidProtocolsStringArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.CheckIfValidProtocols(String[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string[], string> CheckIfValidProtocolsStringArray
        {
            // CheckIfValidProtocols takes an array, which is why the delegate's first type
            // argument is string[] and not string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CheckIfValidProtocols", 40)]
            set
            {
                // typeof(string[]) describes the array parameter. A plain typeof(string) here
                // would describe a different signature that this method does not have. The
                // delegate receives whatever array reference the caller passed, null included, and
                // nothing in this setter inspects its contents.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CheckIfValidProtocols", typeof(string), new System.Type[] {
                            typeof(string[])});
            }
        }

		#endregion

		#region Fake CheckIfValidServicePathString

        /// <summary>Sets the shim for WebSocketSharp.Ext.CheckIfValidServicePath(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> CheckIfValidServicePathString
        {
            // CheckIfValidServicePath takes one string and returns one string. The Func<string,
            // string> type arguments mirror the signature registered below, so if either is edited
            // the other should follow.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CheckIfValidServicePath", 40)]
            set
            {
                // Only the name string separates this registration from CheckIfValidSessionID,
                // which has the same string-to-string shape. A typo in the name, not in the types,
                // is what would send the shim to the wrong method or to none.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CheckIfValidServicePath", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake CheckIfValidSessionIDString

        /// <summary>Sets the shim for WebSocketSharp.Ext.CheckIfValidSessionID(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> CheckIfValidSessionIDString
        {
            // The same string-to-string shape as the service-path check above; the two are
            // installed independently and do not affect each other.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CheckIfValidSessionID", 40)]
            set
            {
                // The Type array has one entry, so only a one-parameter CheckIfValidSessionID
                // taking string can match this registration.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CheckIfValidSessionID", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake CheckIfValidWaitTimeTimeSpan

        /// <summary>Sets the shim for WebSocketSharp.Ext.CheckIfValidWaitTime(TimeSpan)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.TimeSpan, string> CheckIfValidWaitTimeTimeSpan
        {
            // System.TimeSpan is a value type, so the shim receives its own copy of the argument.
            // Any change the shim makes to it does not reach the caller.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CheckIfValidWaitTime", 40)]
            set
            {
                // The fully qualified System.TimeSpan in the Type array matches the parameter that
                // CheckIfValidWaitTime declares; the string return type is given separately as the
                // fourth argument.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CheckIfValidWaitTime", typeof(string), new System.Type[] {
                            typeof(System.TimeSpan)});
            }
        }

		#endregion

		#region Fake CheckWaitTimeTimeSpanStringOut

        /// <summary>Sets the shim for WebSocketSharp.Ext.CheckWaitTime(TimeSpan,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<System.TimeSpan, string, bool> CheckWaitTimeTimeSpanStringOut
        {
            // OutFunc is used instead of Func because the second parameter is an out string. As
            // with any C# out parameter, the shim must assign it before returning.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CheckWaitTime", 40)]
            set
            {
                // MakeByRefType turns string into its by-reference form, which is how reflection
                // represents out and ref parameters. Plain typeof(string) would describe a
                // by-value parameter and would not match CheckWaitTime.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CheckWaitTime", typeof(bool), new System.Type[] {
                            typeof(System.TimeSpan),
                            typeof(string).MakeByRefType()});
            }
        }

		#endregion

		#region Fake CloseHttpListenerResponseHttpStatusCode

        /// <summary>Sets the shim for WebSocketSharp.Ext.Close(HttpListenerResponse,HttpStatusCode)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.HttpListenerResponse, WebSocketSharp.Net.HttpStatusCode> CloseHttpListenerResponseHttpStatusCode
        {
            // Action rather than Func, because Close returns void, which the typeof(void) return
            // entry below confirms. The shim receives the response and the status code and hands
            // nothing back.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Close", 40)]
            set
            {
                // Both parameter types are written as WebSocketSharp.Net types even though
                // System.Net is imported. The qualified names keep the match on the library's own
                // HttpListenerResponse and HttpStatusCode rather than on any framework types with
                // the same simple names.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Close", typeof(void), new System.Type[] {
                            typeof(WebSocketSharp.Net.HttpListenerResponse),
                            typeof(WebSocketSharp.Net.HttpStatusCode)});
            }
        }

		#endregion

		#region Fake CloseWithAuthChallengeHttpListenerResponseString

        /// <summary>Sets the shim for WebSocketSharp.Ext.CloseWithAuthChallenge(HttpListenerResponse,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.HttpListenerResponse, string> CloseWithAuthChallengeHttpListenerResponseString
        {
            // The response parameter has the same type as in Close, but the second parameter here
            // is a string rather than a status code.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CloseWithAuthChallenge", 40)]
            set
            {
                // Because the names and parameter lists differ, Close and CloseWithAuthChallenge
                // are registered separately, and setting one leaves the other running its own
                // code.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CloseWithAuthChallenge", typeof(void), new System.Type[] {
                            typeof(WebSocketSharp.Net.HttpListenerResponse),
                            typeof(string)});
            }
        }

		#endregion

		#region Fake CompressByteArrayCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.Compress(Byte[],CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], CompressionMethod, byte[]> CompressByteArrayCompressionMethod
        {
            // Compress is registered twice in this file, and both overloads take CompressionMethod
            // as their second parameter. They are told apart only by the first parameter and the
            // return type, which are byte[] here.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Compress", 40)]
            set
            {
                // byte[] appears both as the return type and as the first parameter type.
                // Replacing it with Stream would aim this registration at the overload set up just
                // below.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Compress", typeof(byte[]), new System.Type[] {
                            typeof(byte[]),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake CompressStreamCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.Compress(Stream,CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, CompressionMethod, Stream> CompressStreamCompressionMethod
        {
            // This overload returns Stream, so the shim must return a stream object. Whether that
            // is a new stream or the one passed in is up to the shim, and callers receive
            // whichever it returns.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Compress", 40)]
            set
            {
                // Parameter types Stream and CompressionMethod plus return type Stream pin this
                // registration to the stream overload, leaving the byte[] overload and
                // CompressToArray untouched.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Compress", typeof(Stream), new System.Type[] {
                            typeof(Stream),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake CompressToArrayStreamCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.CompressToArray(Stream,CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, CompressionMethod, byte[]> CompressToArrayStreamCompressionMethod
        {
            // CompressToArray takes the same two parameters as the Stream overload of Compress but
            // returns byte[]. Its distinct name keeps the two registrations apart.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CompressToArray", 40)]
            set
            {
                // The return type argument is typeof(byte[]), which has to agree with the last
                // type argument of the Func delegate above.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CompressToArray", typeof(byte[]), new System.Type[] {
                            typeof(Stream),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake ContainsNameValueCollectionString

        /// <summary>Sets the shim for WebSocketSharp.Ext.Contains(NameValueCollection,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NameValueCollection, string, bool> ContainsNameValueCollectionString
        {
            // Contains on a NameValueCollection is registered through SetShimPublicStatic, unlike
            // the non-public targets above, and the attribute's second argument is 24 to go with
            // that call.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Contains", 24)]
            set
            {
                // Ext declares several Contains overloads that appear in this file. This one takes
                // only the collection and one string, which keeps it apart from the
                // three-parameter overload registered next.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Contains", typeof(bool), new System.Type[] {
                            typeof(NameValueCollection),
                            typeof(string)});
            }
        }

		#endregion

		#region Fake ContainsNameValueCollectionStringString

        /// <summary>Sets the shim for WebSocketSharp.Ext.Contains(NameValueCollection,String,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NameValueCollection, string, string, bool> ContainsNameValueCollectionStringString
        {
            // The extra string parameter is the only thing that separates this overload from the
            // two-parameter Contains above. The two shims are installed and replaced
            // independently.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Contains", 24)]
            set
            {
                // Three entries, a NameValueCollection followed by two strings, so only a call to
                // the three-parameter overload reaches this delegate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Contains", typeof(bool), new System.Type[] {
                            typeof(NameValueCollection),
                            typeof(string),
                            typeof(string)});
            }
        }

		#endregion

		#region Fake ContainsOf1IEnumerableOfM0FuncOfM0Boolean
        /// <summary>Sets the method fake for WebSocketSharp.Ext.Contains[T](IEnumerable{T},Func{T,Boolean})</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Contains", 40)]
        public static void ContainsOf1IEnumerableOfM0FuncOfM0Boolean<T>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<IEnumerable<T>, System.Func<T, bool>, bool> shim)
        {
            // Generic Contains is exposed as a generic method because a property cannot declare a
            // type parameter. The test chooses T when it calls this method to install the shim.
            global::System.Type[] typeArguments = new System.Type[1];
            // The single-element array carries T as the target's one type argument. The
            // registration is therefore made for the closed form the caller picks; for example,
            // calling with T = string aims at Contains<string>.
            typeArguments[0] = typeof(T);
            // The parameter types are built from T as IEnumerable<T> and System.Func<T, bool>.
            // That System.Func is the framework delegate Ext receives as an argument, distinct
            // from the FakesDelegates.Func that wraps the shim itself.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicStatic(shim, typeof(Ext), "Contains", typeArguments, typeof(bool), new System.Type[] {
                        typeof(IEnumerable<T>),
                        typeof(System.Func<T, bool>)});
        }
		#endregion

		#region Fake ContainsStringCharArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.Contains(String,Char[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, char[], bool> ContainsStringCharArray
        {
            // Contains over a string and a char array is public, so this setter uses the public
            // registration call, matching the 24 in its attribute.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Contains", 24)]
            set
            {
                // char[] is written as an array type. A single-char parameter list would describe
                // a different signature.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Contains", typeof(bool), new System.Type[] {
                            typeof(string),
                            typeof(char[])});
            }
        }

		#endregion

		#region Fake ContainsTwiceStringArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.ContainsTwice(String[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string[], bool> ContainsTwiceStringArray
        {
            // ContainsTwice takes one string array and returns a bool. The shim alone decides that
            // bool for every call made while it is installed.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ContainsTwice", 40)]
            set
            {
                // Only one Type entry is given, so the non-public ContainsTwice with exactly a
                // string[] parameter is the target.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ContainsTwice", typeof(bool), new System.Type[] {
                            typeof(string[])});
            }
        }

		#endregion

		#region Fake CopyOf1M0ArrayInt64
        /// <summary>Sets the method fake for WebSocketSharp.Ext.Copy[T](T[],Int64)</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Copy", 40)]
        public static void CopyOf1M0ArrayInt64<T>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<T[], long, T[]> shim)
        {
            // Copy's generic method takes T[] and returns T[]. As with the other generic setters,
            // T is chosen by the test at installation time.
            global::System.Type[] typeArguments = new System.Type[1];
            // The same single-type-argument array as the other generic setters, so each call here
            // registers for one closed Copy<T>.
            typeArguments[0] = typeof(T);
            // The length parameter is long, not int, so the Type array lists typeof(long). A shim
            // written against an int signature would not fit this registration.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicStatic(shim, typeof(Ext), "Copy", typeArguments, typeof(T[]), new System.Type[] {
                        typeof(T[]),
                        typeof(long)});
        }
		#endregion

		#region Fake CopyToAsyncStreamStreamInt32ActionActionOfException

        /// <summary>Sets the shim for WebSocketSharp.Ext.CopyToAsync(Stream,Stream,Int32,Action,Action&lt;Exception&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Stream, Stream, int, System.Action, System.Action<System.Exception>> CopyToAsyncStreamStreamInt32ActionActionOfException
        {
            // CopyToAsync takes two streams, an int, a completion Action and an Action<Exception>.
            // The shim receives both callbacks as ordinary delegates, and code that waits for one
            // of them only gets it if the shim invokes it.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CopyToAsync", 40)]
            set
            {
                // The return type is void and the five parameter types are listed in declaration
                // order. Any reordering here would describe a signature Ext does not have.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CopyToAsync", typeof(void), new System.Type[] {
                            typeof(Stream),
                            typeof(Stream),
                            typeof(int),
                            typeof(System.Action),
                            typeof(System.Action<System.Exception>)});
            }
        }

		#endregion

		#region Fake CopyToStreamStreamInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.CopyTo(Stream,Stream,Int32)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Stream, Stream, int> CopyToStreamStreamInt32
        {
            // CopyTo is the synchronous counterpart, with just two streams and an int. Its name is
            // distinct from CopyToAsync, so shimming one leaves the other running normally.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("CopyTo", 40)]
            set
            {
                // Three parameter entries and a void return; the shim's Action<Stream, Stream,
                // int> must accept exactly these types.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "CopyTo", typeof(void), new System.Type[] {
                            typeof(Stream),
                            typeof(Stream),
                            typeof(int)});
            }
        }

		#endregion

		#region Fake DecompressByteArrayCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.Decompress(Byte[],CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], CompressionMethod, byte[]> DecompressByteArrayCompressionMethod
        {
            // Decompress mirrors Compress: two overloads with CompressionMethod second, separated
            // by byte[] versus Stream. This is the byte[] one.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Decompress", 40)]
            set
            {
                // The return type and the first parameter are both byte[], matching the delegate's
                // first and last type arguments.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Decompress", typeof(byte[]), new System.Type[] {
                            typeof(byte[]),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake DecompressStreamCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.Decompress(Stream,CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, CompressionMethod, Stream> DecompressStreamCompressionMethod
        {
            // The Stream overload of Decompress returns Stream, so the shim supplies the stream
            // the caller reads afterwards.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Decompress", 40)]
            set
            {
                // Stream in the return position and the first parameter slot is what keeps this
                // registration away from the byte[] overload above.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Decompress", typeof(Stream), new System.Type[] {
                            typeof(Stream),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake DecompressToArrayStreamCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.DecompressToArray(Stream,CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, CompressionMethod, byte[]> DecompressToArrayStreamCompressionMethod
        {
            // DecompressToArray takes the same parameters as the Stream overload of Decompress but
            // returns byte[]. Only its name separates the two lookups.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DecompressToArray", 40)]
            set
            {
                // The typeof(byte[]) return entry must agree with the delegate's final type
                // argument, Func<Stream, CompressionMethod, byte[]>.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "DecompressToArray", typeof(byte[]), new System.Type[] {
                            typeof(Stream),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake EmitEventHandlerObjectEventArgs

        /// <summary>Sets the shim for WebSocketSharp.Ext.Emit(EventHandler,Object,EventArgs)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<EventHandler, object, System.EventArgs> EmitEventHandlerObjectEventArgs
        {
            // The non-generic Emit is public, so it is registered through SetShimPublicStatic.
            // Because it returns void, the shim is an Action.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Emit", 24)]
            set
            {
                // EventHandler, object and System.EventArgs are listed in that order. The generic
                // Emit below has different parameter types, so the two do not collide.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Emit", typeof(void), new System.Type[] {
                            typeof(EventHandler),
                            typeof(object),
                            typeof(System.EventArgs)});
            }
        }

		#endregion

		#region Fake EmitOf1EventHandlerOfM0ObjectM0
        /// <summary>Sets the method fake for WebSocketSharp.Ext.Emit[TEventArgs](EventHandler{TEventArgs},Object,TEventArgs)</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Emit", 24)]
        public static void EmitOf1EventHandlerOfM0ObjectM0<TEventArgs>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<EventHandler<TEventArgs>, object, TEventArgs> shim)
             where TEventArgs : System.EventArgs
        {
            // TEventArgs carries the same constraint as the target, limiting it to
            // EventArgs-derived types so that EventHandler<TEventArgs> and the third parameter
            // line up with the generic Emit.
            global::System.Type[] typeArguments = new System.Type[1];
            // The one type argument is TEventArgs, so each call registers a shim for a single
            // closed Emit<TEventArgs>.
            typeArguments[0] = typeof(TEventArgs);
            // This is the public generic registration call, in contrast to the non-public generic
            // calls used for Contains, Copy and Reverse.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Ext), "Emit", typeArguments, typeof(void), new System.Type[] {
                        typeof(EventHandler<TEventArgs>),
                        typeof(object),
                        typeof(TEventArgs)});
        }
		#endregion

		#region Fake EqualsWithInt32CharActionOfInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.EqualsWith(Int32,Char,Action&lt;Int32&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, char, System.Action<int>, bool> EqualsWithInt32CharActionOfInt32
        {
            // EqualsWith takes an int, a char and an Action<int>. The shim receives the callback
            // and decides whether and when to invoke it.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("EqualsWith", 40)]
            set
            {
                // System.Action<int> is the framework delegate type of Ext's third parameter. It
                // is unrelated to the FakesDelegates.Func that wraps the shim.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "EqualsWith", typeof(bool), new System.Type[] {
                            typeof(int),
                            typeof(char),
                            typeof(System.Action<int>)});
            }
        }

		#endregion

		#region Fake GetAbsolutePathUri

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetAbsolutePath(Uri)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Uri, string> GetAbsolutePathUri
        {
            // Uri here is System.Uri, imported through the System namespace.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetAbsolutePath", 40)]
            set
            {
                // One parameter and a string return; the delegate's returned string replaces
                // whatever GetAbsolutePath would have produced.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "GetAbsolutePath", typeof(string), new System.Type[] {
                            typeof(Uri)});
            }
        }

		#endregion

		#region Fake GetCookiesNameValueCollectionBoolean

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetCookies(NameValueCollection,Boolean)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NameValueCollection, bool, WebSocketSharp.Net.CookieCollection> GetCookiesNameValueCollectionBoolean
        {
            // GetCookies returns the library's own WebSocketSharp.Net.CookieCollection, written
            // out in full both in the delegate type and in the registration.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetCookies", 24)]
            set
            {
                // A NameValueCollection and a bool identify the overload. The shim must return a
                // CookieCollection, or null if the test wants that, because no conversion happens
                // in between.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "GetCookies", typeof(WebSocketSharp.Net.CookieCollection), new System.Type[] {
                            typeof(NameValueCollection),
                            typeof(bool)});
            }
        }

		#endregion

		#region Fake GetDescriptionHttpStatusCode

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetDescription(HttpStatusCode)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.HttpStatusCode, string> GetDescriptionHttpStatusCode
        {
            // GetDescription takes the library's HttpStatusCode enum, not
            // System.Net.HttpStatusCode.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetDescription", 24)]
            set
            {
                // This is a public target, registered through SetShimPublicStatic, with string as
                // its return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "GetDescription", typeof(string), new System.Type[] {
                            typeof(WebSocketSharp.Net.HttpStatusCode)});
            }
        }

		#endregion

		#region Fake GetMessageCloseStatusCode

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetMessage(CloseStatusCode)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<CloseStatusCode, string> GetMessageCloseStatusCode
        {
            // GetMessage accepts a CloseStatusCode and returns a string. The shim is free to
            // return any text, so tests that compare messages see only what the shim gives them.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetMessage", 40)]
            set
            {
                // Non-public registration with a single CloseStatusCode parameter entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "GetMessage", typeof(string), new System.Type[] {
                            typeof(CloseStatusCode)});
            }
        }

		#endregion

		#region Fake GetNameStringChar

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetName(String,Char)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, char, string> GetNameStringChar
        {
            // GetName and the first GetValue overload below share the same (string, char) to
            // string shape, and only their names keep them apart.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetName", 40)]
            set
            {
                // The Type array lists string then char. Swapping them would describe a signature
                // that does not exist.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "GetName", typeof(string), new System.Type[] {
                            typeof(string),
                            typeof(char)});
            }
        }

		#endregion

		#region Fake GetStatusDescriptionInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetStatusDescription(Int32)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, string> GetStatusDescriptionInt32
        {
            // GetStatusDescription takes a plain int rather than an enum, which is what separates
            // it from GetDescription above.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetStatusDescription", 24)]
            set
            {
                // Public registration; the int parameter is passed to the shim by value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "GetStatusDescription", typeof(string), new System.Type[] {
                            typeof(int)});
            }
        }

		#endregion

		#region Fake GetValueStringChar

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetValue(String,Char)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, char, string> GetValueStringChar
        {
            // GetValue has two overloads in this file. This one takes only a string and a char.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetValue", 40)]
            set
            {
                // Two Type entries select the shorter overload; the three-parameter form
                // registered next is untouched.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "GetValue", typeof(string), new System.Type[] {
                            typeof(string),
                            typeof(char)});
            }
        }

		#endregion

		#region Fake GetValueStringCharBoolean

        /// <summary>Sets the shim for WebSocketSharp.Ext.GetValue(String,Char,Boolean)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, char, bool, string> GetValueStringCharBoolean
        {
            // The extra bool parameter marks the second GetValue overload, and its delegate type
            // gains a matching bool argument.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetValue", 40)]
            set
            {
                // Three entries, string, char and bool, in declaration order, so only the
                // three-parameter GetValue reaches this shim.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "GetValue", typeof(string), new System.Type[] {
                            typeof(string),
                            typeof(char),
                            typeof(bool)});
            }
        }

		#endregion

		#region Fake InternalToByteArrayUInt16ByteOrder

        /// <summary>Sets the shim for WebSocketSharp.Ext.InternalToByteArray(UInt16,ByteOrder)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ushort, ByteOrder, byte[]> InternalToByteArrayUInt16ByteOrder
        {
            // InternalToByteArray has a ushort overload and a ulong overload, both taking a
            // ByteOrder. This one is the ushort form.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("InternalToByteArray", 40)]
            set
            {
                // typeof(ushort) as the first entry is the only difference from the registration
                // below, so mixing the two up would shim the wrong width.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "InternalToByteArray", typeof(byte[]), new System.Type[] {
                            typeof(ushort),
                            typeof(ByteOrder)});
            }
        }

		#endregion

		#region Fake InternalToByteArrayUInt64ByteOrder

        /// <summary>Sets the shim for WebSocketSharp.Ext.InternalToByteArray(UInt64,ByteOrder)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ulong, ByteOrder, byte[]> InternalToByteArrayUInt64ByteOrder
        {
            // The ulong form; its delegate takes ulong and still returns byte[].
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("InternalToByteArray", 40)]
            set
            {
                // Two entries, ulong and ByteOrder. The return type is byte[] for both overloads,
                // so it does not help separate them.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "InternalToByteArray", typeof(byte[]), new System.Type[] {
                            typeof(ulong),
                            typeof(ByteOrder)});
            }
        }

		#endregion

		#region Fake IsCloseStatusCodeUInt16

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsCloseStatusCode(UInt16)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ushort, bool> IsCloseStatusCodeUInt16
        {
            // IsCloseStatusCode is public and takes a ushort, registered with the public call and
            // 24 in the attribute.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsCloseStatusCode", 24)]
            set
            {
                // A single ushort entry; the shim's bool answer is returned for every value the
                // caller passes.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsCloseStatusCode", typeof(bool), new System.Type[] {
                            typeof(ushort)});
            }
        }

		#endregion

		#region Fake IsCompressionExtensionStringCompressionMethod

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsCompressionExtension(String,CompressionMethod)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, CompressionMethod, bool> IsCompressionExtensionStringCompressionMethod
        {
            // IsCompressionExtension takes a string and a CompressionMethod and returns a bool.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsCompressionExtension", 40)]
            set
            {
                // Non-public registration. The parameter order, string first, must match the
                // delegate's Func<string, CompressionMethod, bool>.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsCompressionExtension", typeof(bool), new System.Type[] {
                            typeof(string),
                            typeof(CompressionMethod)});
            }
        }

		#endregion

		#region Fake IsControlByte

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsControl(Byte)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte, bool> IsControlByte
        {
            // IsControl and IsData below share the same byte-to-bool shape. Each is installed
            // separately by name.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsControl", 40)]
            set
            {
                // A single byte entry. Because byte is a value type, the shim receives a copy of
                // it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsControl", typeof(bool), new System.Type[] {
                            typeof(byte)});
            }
        }

		#endregion

		#region Fake IsDataByte

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsData(Byte)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte, bool> IsDataByte
        {
            // The byte-to-bool counterpart of IsControl, kept separate by its name.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsData", 40)]
            set
            {
                // Registration for the non-public IsData with one byte parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsData", typeof(bool), new System.Type[] {
                            typeof(byte)});
            }
        }

		#endregion

		#region Fake IsEnclosedInStringChar

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsEnclosedIn(String,Char)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, char, bool> IsEnclosedInStringChar
        {
            // IsEnclosedIn is public, so it uses the public registration call, with 24 in its
            // attribute.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsEnclosedIn", 24)]
            set
            {
                // The string and char entries select this method. Its bool result comes entirely
                // from the shim while it is installed.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsEnclosedIn", typeof(bool), new System.Type[] {
                            typeof(string),
                            typeof(char)});
            }
        }

		#endregion

		#region Fake IsHostOrderByteOrder

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsHostOrder(ByteOrder)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ByteOrder, bool> IsHostOrderByteOrder
        {
            // IsHostOrder takes a ByteOrder and returns a bool; it is public.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsHostOrder", 24)]
            set
            {
                // One ByteOrder entry; no other method in this file is registered under this name.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsHostOrder", typeof(bool), new System.Type[] {
                            typeof(ByteOrder)});
            }
        }

		#endregion

		#region Fake IsLocalIPAddress

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsLocal(IPAddress)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<IPAddress, bool> IsLocalIPAddress
        {
            // IPAddress comes from the System.Net import, unlike the HttpListener types above,
            // which are qualified with WebSocketSharp.Net.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsLocal", 24)]
            set
            {
                // Public registration with one IPAddress parameter entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsLocal", typeof(bool), new System.Type[] {
                            typeof(IPAddress)});
            }
        }

		#endregion

		#region Fake IsNullOrEmptyString

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsNullOrEmpty(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> IsNullOrEmptyString
        {
            // This shims Ext's own public IsNullOrEmpty(string). Calls that go to
            // string.IsNullOrEmpty are a different method on a different type and are not
            // affected.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsNullOrEmpty", 24)]
            set
            {
                // typeof(Ext) as the declaring type is what confines this shim to Ext's method,
                // even though the name and parameter type match the framework's.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsNullOrEmpty", typeof(bool), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake IsPortNumberInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsPortNumber(Int32)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, bool> IsPortNumberInt32
        {
            // IsPortNumber takes an int and returns a bool. The shim decides the result for every
            // int, including negative values and zero.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsPortNumber", 40)]
            set
            {
                // Non-public registration with a single int entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsPortNumber", typeof(bool), new System.Type[] {
                            typeof(int)});
            }
        }

		#endregion

		#region Fake IsPredefinedSchemeString

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsPredefinedScheme(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> IsPredefinedSchemeString
        {
            // IsPredefinedScheme is public and takes one string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsPredefinedScheme", 24)]
            set
            {
                // Same string-to-bool shape as IsNullOrEmpty, IsText and IsToken; only the name
                // separates these registrations.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsPredefinedScheme", typeof(bool), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake IsReservedCloseStatusCode

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsReserved(CloseStatusCode)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<CloseStatusCode, bool> IsReservedCloseStatusCode
        {
            // IsReserved has two overloads here, one taking CloseStatusCode and one taking ushort.
            // This is the enum form.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsReserved", 40)]
            set
            {
                // typeof(CloseStatusCode) is the single entry that picks this overload.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsReserved", typeof(bool), new System.Type[] {
                            typeof(CloseStatusCode)});
            }
        }

		#endregion

		#region Fake IsReservedUInt16

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsReserved(UInt16)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ushort, bool> IsReservedUInt16
        {
            // The ushort form of IsReserved; its delegate is Func<ushort, bool>.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsReserved", 40)]
            set
            {
                // Installing this overload leaves the CloseStatusCode overload running its own
                // code, and the reverse also holds.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsReserved", typeof(bool), new System.Type[] {
                            typeof(ushort)});
            }
        }

		#endregion

		#region Fake IsSupportedByte

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsSupported(Byte)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte, bool> IsSupportedByte
        {
            // IsSupported takes a byte like IsControl and IsData, with a bool result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsSupported", 40)]
            set
            {
                // Non-public registration with one byte entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsSupported", typeof(bool), new System.Type[] {
                            typeof(byte)});
            }
        }

		#endregion

		#region Fake IsTextString

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsText(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> IsTextString
        {
            // IsText takes a string and returns a bool.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsText", 40)]
            set
            {
                // One string entry under the name IsText.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsText", typeof(bool), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake IsTokenString

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsToken(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> IsTokenString
        {
            // IsToken has the same string-to-bool shape as IsText.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsToken", 40)]
            set
            {
                // Only the name string separates this registration from IsText's.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "IsToken", typeof(bool), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake IsUpgradeToHttpListenerRequestString

        /// <summary>Sets the shim for WebSocketSharp.Ext.IsUpgradeTo(HttpListenerRequest,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.HttpListenerRequest, string, bool> IsUpgradeToHttpListenerRequestString
        {
            // IsUpgradeTo is public and takes the library's HttpListenerRequest plus a string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsUpgradeTo", 24)]
            set
            {
                // WebSocketSharp.Net.HttpListenerRequest is written in full, as with the response
                // types above, so the match is on the library's type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "IsUpgradeTo", typeof(bool), new System.Type[] {
                            typeof(WebSocketSharp.Net.HttpListenerRequest),
                            typeof(string)});
            }
        }

		#endregion

		#region Fake MaybeUriString

        /// <summary>Sets the shim for WebSocketSharp.Ext.MaybeUri(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> MaybeUriString
        {
            // MaybeUri is public and maps a string to a bool.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("MaybeUri", 24)]
            set
            {
                // Public registration with one string entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "MaybeUri", typeof(bool), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake QuoteString

        /// <summary>Sets the shim for WebSocketSharp.Ext.Quote(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> QuoteString
        {
            // Quote and Unquote, further down, are both string-to-string and non-public; each has
            // its own setter.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Quote", 40)]
            set
            {
                // One string entry under the name Quote.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Quote", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake ReadBytesAsyncStreamInt32ActionOfByteArrayActionOfException

        /// <summary>Sets the shim for WebSocketSharp.Ext.ReadBytesAsync(Stream,Int32,Action&lt;Byte[]&gt;,Action&lt;Exception&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Stream, int, System.Action<byte[]>, System.Action<System.Exception>> ReadBytesAsyncStreamInt32ActionOfByteArrayActionOfException
        {
            // ReadBytesAsync has two overloads. This one takes a Stream, an int and two callbacks,
            // one receiving the bytes read and one receiving an exception.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadBytesAsync", 40)]
            set
            {
                // Four entries in declaration order. The shim decides whether it invokes the
                // byte[] callback, the exception callback, or neither.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ReadBytesAsync", typeof(void), new System.Type[] {
                            typeof(Stream),
                            typeof(int),
                            typeof(System.Action<byte[]>),
                            typeof(System.Action<System.Exception>)});
            }
        }

		#endregion

		#region Fake ReadBytesAsyncStreamInt64Int32ActionOfByteArrayActionOfException

        /// <summary>Sets the shim for WebSocketSharp.Ext.ReadBytesAsync(Stream,Int64,Int32,Action&lt;Byte[]&gt;,Action&lt;Exception&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Stream, long, int, System.Action<byte[]>, System.Action<System.Exception>> ReadBytesAsyncStreamInt64Int32ActionOfByteArrayActionOfException
        {
            // The second ReadBytesAsync overload adds a long before the int. Its delegate
            // therefore has five parameters.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadBytesAsync", 40)]
            set
            {
                // typeof(long) in second position is what separates this overload from the one
                // above. The remaining entries are identical.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ReadBytesAsync", typeof(void), new System.Type[] {
                            typeof(Stream),
                            typeof(long),
                            typeof(int),
                            typeof(System.Action<byte[]>),
                            typeof(System.Action<System.Exception>)});
            }
        }

		#endregion

		#region Fake ReadBytesStreamInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.ReadBytes(Stream,Int32)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, int, byte[]> ReadBytesStreamInt32
        {
            // ReadBytes is the synchronous form, with two overloads: (Stream, int) here and
            // (Stream, long, int) next.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadBytes", 40)]
            set
            {
                // Two entries select the shorter overload, and the shim's byte[] is returned to
                // the caller as is.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ReadBytes", typeof(byte[]), new System.Type[] {
                            typeof(Stream),
                            typeof(int)});
            }
        }

		#endregion

		#region Fake ReadBytesStreamInt64Int32

        /// <summary>Sets the shim for WebSocketSharp.Ext.ReadBytes(Stream,Int64,Int32)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, long, int, byte[]> ReadBytesStreamInt64Int32
        {
            // Adds a long parameter, mirroring the second ReadBytesAsync overload.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadBytes", 40)]
            set
            {
                // Three entries, Stream, long and int, pick the longer ReadBytes overload.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ReadBytes", typeof(byte[]), new System.Type[] {
                            typeof(Stream),
                            typeof(long),
                            typeof(int)});
            }
        }

		#endregion

		#region Fake RemovePrefixStringStringArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.RemovePrefix(String,String[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string[], string> RemovePrefixStringStringArray
        {
            // RemovePrefix takes a string and a string array and returns a string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("RemovePrefix", 40)]
            set
            {
                // string[] is written as an array type, so the target is the overload with an
                // array second parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "RemovePrefix", typeof(string), new System.Type[] {
                            typeof(string),
                            typeof(string[])});
            }
        }

		#endregion

		#region Fake ReverseOf1M0Array
        /// <summary>Sets the method fake for WebSocketSharp.Ext.Reverse[T](T[])</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Reverse", 40)]
        public static void ReverseOf1M0Array<T>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<T[], T[]> shim)
        {
            // Reverse is generic over T and maps T[] to T[].
            global::System.Type[] typeArguments = new System.Type[1];
            // T is the one type argument, so each call registers for a single closed Reverse<T>.
            typeArguments[0] = typeof(T);
            // The non-public generic registration call, with T[] as both the return type and the
            // only parameter type.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicStatic(shim, typeof(Ext), "Reverse", typeArguments, typeof(T[]), new System.Type[] {
                        typeof(T[])});
        }
		#endregion

		#region Fake SplitHeaderValueStringCharArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.SplitHeaderValue(String,Char[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, char[], System.Collections.Generic.IEnumerable<string>> SplitHeaderValueStringCharArray
        {
            // SplitHeaderValue returns IEnumerable<string>, so the shim can return any sequence,
            // including one produced lazily.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SplitHeaderValue", 40)]
            set
            {
                // The return type is written fully qualified as
                // System.Collections.Generic.IEnumerable<string> and must equal Ext's declared
                // return type exactly, not a concrete collection type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "SplitHeaderValue", typeof(System.Collections.Generic.IEnumerable<string>), new System.Type[] {
                            typeof(string),
                            typeof(char[])});
            }
        }

		#endregion

		#region Fake StaticConstructor

        /// <summary>Sets the shim for WebSocketSharp.Ext..cctor()</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor
        {
            // .cctor is the reflection name for a type's static constructor, so this setter
            // replaces Ext's type initializer.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".cctor", 40)]
            set
            {
                // new System.Type[0] gives an empty parameter list, matching a static constructor,
                // which can take no arguments.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), ".cctor", typeof(void), new System.Type[0]);
            }
        }

		#endregion

		#region Fake SubArrayOf1M0ArrayInt32Int32
        /// <summary>Sets the method fake for WebSocketSharp.Ext.SubArray[T](T[],Int32,Int32)</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SubArray", 24)]
        public static void SubArrayOf1M0ArrayInt32Int32<T>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<T[], int, int, T[]> shim)
        {
            // SubArray has two public generic overloads, with int offsets here and long offsets
            // below.
            global::System.Type[] typeArguments = new System.Type[1];
            // T is the single type argument, chosen by the test at installation time.
            typeArguments[0] = typeof(T);
            // The public generic registration. The two int entries follow the T[] entry in
            // declaration order.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Ext), "SubArray", typeArguments, typeof(T[]), new System.Type[] {
                        typeof(T[]),
                        typeof(int),
                        typeof(int)});
        }
		#endregion

		#region Fake SubArrayOf1M0ArrayInt64Int64
        /// <summary>Sets the method fake for WebSocketSharp.Ext.SubArray[T](T[],Int64,Int64)</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SubArray", 24)]
        public static void SubArrayOf1M0ArrayInt64Int64<T>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<T[], long, long, T[]> shim)
        {
            // The long form of SubArray; its delegate type takes long for both extra parameters.
            global::System.Type[] typeArguments = new System.Type[1];
            // As with the int form, one type argument selects the closed SubArray<T>.
            typeArguments[0] = typeof(T);
            // typeof(long) appears twice. Those two entries alone separate this registration from
            // the int overload above.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Ext), "SubArray", typeArguments, typeof(T[]), new System.Type[] {
                        typeof(T[]),
                        typeof(long),
                        typeof(long)});
        }
		#endregion

		#region Fake TimesInt32Action

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(Int32,Action)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int, System.Action> TimesInt32Action
        {
            // Times is registered under eight public overloads in this file, differing in the
            // count type (int, long, uint, ulong) and in whether the callback is a plain Action or
            // an Action taking that same count type.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // int count with a parameterless Action. The shim receives the callback and
                // decides how many times, if any, to invoke it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(int),
                            typeof(System.Action)});
            }
        }

		#endregion

		#region Fake TimesInt32ActionOfInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(Int32,Action&lt;Int32&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int, System.Action<int>> TimesInt32ActionOfInt32
        {
            // int count with an Action<int>. The callback type carries the same int type as the
            // count.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // typeof(System.Action<int>) versus typeof(System.Action) in the second slot is
                // what separates this overload from the one above.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(int),
                            typeof(System.Action<int>)});
            }
        }

		#endregion

		#region Fake TimesInt64Action

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(Int64,Action)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<long, System.Action> TimesInt64Action
        {
            // long count with a plain Action.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // typeof(long) first and a parameterless Action second select this overload.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(long),
                            typeof(System.Action)});
            }
        }

		#endregion

		#region Fake TimesInt64ActionOfInt64

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(Int64,Action&lt;Int64&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<long, System.Action<long>> TimesInt64ActionOfInt64
        {
            // long count with an Action<long>.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // Two entries, long and Action<long>. Neither the int nor the unsigned overloads
                // match this list.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(long),
                            typeof(System.Action<long>)});
            }
        }

		#endregion

		#region Fake TimesUInt32Action

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(UInt32,Action)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<uint, System.Action> TimesUInt32Action
        {
            // uint count with a plain Action.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // typeof(uint) in the first slot keeps this apart from the signed int overload.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(uint),
                            typeof(System.Action)});
            }
        }

		#endregion

		#region Fake TimesUInt32ActionOfUInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(UInt32,Action&lt;UInt32&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<uint, System.Action<uint>> TimesUInt32ActionOfUInt32
        {
            // uint count with an Action<uint>.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // The callback's type argument matches the uint count type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(uint),
                            typeof(System.Action<uint>)});
            }
        }

		#endregion

		#region Fake TimesUInt64Action

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(UInt64,Action)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ulong, System.Action> TimesUInt64Action
        {
            // ulong count with a plain Action. A lowercase times with the same parameter list is
            // registered at the end of the file.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // Public registration under the name Times with a capital T; the lowercase method
                // is a separate, non-public target.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(ulong),
                            typeof(System.Action)});
            }
        }

		#endregion

		#region Fake TimesUInt64ActionOfUInt64

        /// <summary>Sets the shim for WebSocketSharp.Ext.Times(UInt64,Action&lt;UInt64&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ulong, System.Action<ulong>> TimesUInt64ActionOfUInt64
        {
            // ulong count with an Action<ulong>.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Times", 24)]
            set
            {
                // Both entries use ulong, completing the eight Times overloads.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "Times", typeof(void), new System.Type[] {
                            typeof(ulong),
                            typeof(System.Action<ulong>)});
            }
        }

		#endregion

		#region Fake ToByteArrayStream

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToByteArray(Stream)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, byte[]> ToByteArrayStream
        {
            // ToByteArray takes a Stream and returns byte[].
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToByteArray", 40)]
            set
            {
                // Non-public registration with a single Stream entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ToByteArray", typeof(byte[]), new System.Type[] {
                            typeof(Stream)});
            }
        }

		#endregion

		#region Fake ToCompressionMethodString

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToCompressionMethod(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, CompressionMethod> ToCompressionMethodString
        {
            // ToCompressionMethod maps a string to a CompressionMethod. The shim's return value is
            // used directly as the enum result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToCompressionMethod", 40)]
            set
            {
                // CompressionMethod is the return type here and a string the only parameter entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ToCompressionMethod", typeof(CompressionMethod), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake ToExtensionStringCompressionMethodStringArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToExtensionString(CompressionMethod,String[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<CompressionMethod, string[], string> ToExtensionStringCompressionMethodStringArray
        {
            // ToExtensionString takes a CompressionMethod and a string array, with a string
            // result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToExtensionString", 40)]
            set
            {
                // The string[] array entry follows the enum entry in declaration order.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ToExtensionString", typeof(string), new System.Type[] {
                            typeof(CompressionMethod),
                            typeof(string[])});
            }
        }

		#endregion

		#region Fake ToHostOrderByteArrayByteOrder

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToHostOrder(Byte[],ByteOrder)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], ByteOrder, byte[]> ToHostOrderByteArrayByteOrder
        {
            // ToHostOrder is public, taking a byte[] and a ByteOrder and returning a byte[].
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToHostOrder", 24)]
            set
            {
                // The same (byte[], ByteOrder) parameter list as ToUInt16 and ToUInt64, but a
                // different name and return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "ToHostOrder", typeof(byte[]), new System.Type[] {
                            typeof(byte[]),
                            typeof(ByteOrder)});
            }
        }

		#endregion

		#region Fake ToIPAddressString

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToIPAddress(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, IPAddress> ToIPAddressString
        {
            // ToIPAddress maps a string to a System.Net IPAddress.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToIPAddress", 40)]
            set
            {
                // Non-public registration with one string entry and IPAddress as the return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ToIPAddress", typeof(IPAddress), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake ToListOf1IEnumerableOfM0
        /// <summary>Sets the method fake for WebSocketSharp.Ext.ToList[TSource](IEnumerable{TSource})</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToList", 40)]
        public static void ToListOf1IEnumerableOfM0<TSource>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<IEnumerable<TSource>, List<TSource>> shim)
        {
            // This is Ext's own non-public ToList; calls made to other ToList methods, such as the
            // LINQ one, are not covered by it.
            global::System.Type[] typeArguments = new System.Type[1];
            // TSource is the single type argument selecting the closed ToList<TSource>.
            typeArguments[0] = typeof(TSource);
            // List<TSource> is the declared return type, and the shim must return that concrete
            // type.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicStatic(shim, typeof(Ext), "ToList", typeArguments, typeof(List<TSource>), new System.Type[] {
                        typeof(IEnumerable<TSource>)});
        }
		#endregion

		#region Fake ToStringOf1M0ArrayString
        /// <summary>Sets the method fake for WebSocketSharp.Ext.ToString[T](T[],String)</summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", 24)]
        public static void ToStringOf1M0ArrayString<T>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<T[], string, string> shim)
        {
            // This static generic ToString takes a T[] and a string. Its parameter list and
            // generic arity keep it distinct from object.ToString.
            global::System.Type[] typeArguments = new System.Type[1];
            // T is the single type argument for the closed ToString<T>.
            typeArguments[0] = typeof(T);
            // Public generic registration with T[] and string as the parameter entries and string
            // as the return type.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Ext), "ToString", typeArguments, typeof(string), new System.Type[] {
                        typeof(T[]),
                        typeof(string)});
        }
		#endregion

		#region Fake ToUInt16ByteArrayByteOrder

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToUInt16(Byte[],ByteOrder)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], ByteOrder, ushort> ToUInt16ByteArrayByteOrder
        {
            // ToUInt16 takes a byte array and a ByteOrder and returns a ushort.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToUInt16", 40)]
            set
            {
                // The ushort return type and the name set this apart from ToUInt64 below.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ToUInt16", typeof(ushort), new System.Type[] {
                            typeof(byte[]),
                            typeof(ByteOrder)});
            }
        }

		#endregion

		#region Fake ToUInt64ByteArrayByteOrder

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToUInt64(Byte[],ByteOrder)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], ByteOrder, ulong> ToUInt64ByteArrayByteOrder
        {
            // ToUInt64 is the ulong counterpart, with the same parameters.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToUInt64", 40)]
            set
            {
                // Non-public registration whose only differences from ToUInt16 are the name and
                // the ulong return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "ToUInt64", typeof(ulong), new System.Type[] {
                            typeof(byte[]),
                            typeof(ByteOrder)});
            }
        }

		#endregion

		#region Fake ToUriString

        /// <summary>Sets the shim for WebSocketSharp.Ext.ToUri(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, Uri> ToUriString
        {
            // ToUri is public and maps a string to a System.Uri.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToUri", 24)]
            set
            {
                // Public registration with one string entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "ToUri", typeof(Uri), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake TrimEndSlashString

        /// <summary>Sets the shim for WebSocketSharp.Ext.TrimEndSlash(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> TrimEndSlashString
        {
            // TrimEndSlash is string-to-string and non-public.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TrimEndSlash", 40)]
            set
            {
                // One string entry under the name TrimEndSlash.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "TrimEndSlash", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake TryCreateWebSocketUriStringUriOutStringOut

        /// <summary>Sets the shim for WebSocketSharp.Ext.TryCreateWebSocketUri(String,Uri,String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutOutFunc<string, Uri, string, bool> TryCreateWebSocketUriStringUriOutStringOut
        {
            // OutOutFunc carries two out parameters, a Uri and a string, so the shim must assign
            // both before returning its bool.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryCreateWebSocketUri", 40)]
            set
            {
                // Both out parameters are made by-reference with MakeByRefType. A list using plain
                // Uri or string would not match TryCreateWebSocketUri.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "TryCreateWebSocketUri", typeof(bool), new System.Type[] {
                            typeof(string),
                            typeof(Uri).MakeByRefType(),
                            typeof(string).MakeByRefType()});
            }
        }

		#endregion

		#region Fake TryGetUTF8DecodedStringByteArrayStringOut

        /// <summary>Sets the shim for WebSocketSharp.Ext.TryGetUTF8DecodedString(Byte[],String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<byte[], string, bool> TryGetUTF8DecodedStringByteArrayStringOut
        {
            // TryGetUTF8DecodedString has one out string, so it uses the single-out OutFunc.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryGetUTF8DecodedString", 40)]
            set
            {
                // The byte[] entry is by value, and the string entry is by reference because it is
                // an out parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "TryGetUTF8DecodedString", typeof(bool), new System.Type[] {
                            typeof(byte[]),
                            typeof(string).MakeByRefType()});
            }
        }

		#endregion

		#region Fake TryGetUTF8EncodedBytesStringByteArrayOut

        /// <summary>Sets the shim for WebSocketSharp.Ext.TryGetUTF8EncodedBytes(String,Byte[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<string, byte[], bool> TryGetUTF8EncodedBytesStringByteArrayOut
        {
            // TryGetUTF8EncodedBytes hands back a byte array through its out parameter; the shim
            // assigns it.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryGetUTF8EncodedBytes", 40)]
            set
            {
                // typeof(byte[]).MakeByRefType() describes an out byte[]; the string input stays
                // by value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "TryGetUTF8EncodedBytes", typeof(bool), new System.Type[] {
                            typeof(string),
                            typeof(byte[]).MakeByRefType()});
            }
        }

		#endregion

		#region Fake TryOpenReadFileInfoFileStreamOut

        /// <summary>Sets the shim for WebSocketSharp.Ext.TryOpenRead(FileInfo,FileStream)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<FileInfo, FileStream, bool> TryOpenReadFileInfoFileStreamOut
        {
            // TryOpenRead returns a FileStream through an out parameter. Whatever stream the shim
            // assigns is what the caller receives, along with the bool.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryOpenRead", 40)]
            set
            {
                // FileInfo by value and FileStream by reference, in that order.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "TryOpenRead", typeof(bool), new System.Type[] {
                            typeof(FileInfo),
                            typeof(FileStream).MakeByRefType()});
            }
        }

		#endregion

		#region Fake UTF8DecodeByteArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.UTF8Decode(Byte[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], string> UTF8DecodeByteArray
        {
            // UTF8Decode maps a byte array to a string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("UTF8Decode", 40)]
            set
            {
                // Non-public registration with a single byte[] entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "UTF8Decode", typeof(string), new System.Type[] {
                            typeof(byte[])});
            }
        }

		#endregion

		#region Fake UTF8EncodeString

        /// <summary>Sets the shim for WebSocketSharp.Ext.UTF8Encode(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, byte[]> UTF8EncodeString
        {
            // UTF8Encode is the reverse direction, string to byte[].
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("UTF8Encode", 40)]
            set
            {
                // One string entry and a byte[] return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "UTF8Encode", typeof(byte[]), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake UnquoteString

        /// <summary>Sets the shim for WebSocketSharp.Ext.Unquote(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> UnquoteString
        {
            // Unquote pairs with Quote above, with the same string-to-string shape and a different
            // name.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Unquote", 40)]
            set
            {
                // One string entry under the name Unquote.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "Unquote", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake UrlDecodeString

        /// <summary>Sets the shim for WebSocketSharp.Ext.UrlDecode(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> UrlDecodeString
        {
            // UrlDecode is public and string-to-string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("UrlDecode", 24)]
            set
            {
                // Public registration with a single string entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "UrlDecode", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake UrlEncodeString

        /// <summary>Sets the shim for WebSocketSharp.Ext.UrlEncode(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> UrlEncodeString
        {
            // UrlEncode has the same shape as UrlDecode; only the name separates them.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("UrlEncode", 24)]
            set
            {
                // Public registration under the name UrlEncode.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "UrlEncode", typeof(string), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake WriteBytesAsyncStreamByteArrayInt32ActionActionOfException

        /// <summary>Sets the shim for WebSocketSharp.Ext.WriteBytesAsync(Stream,Byte[],Int32,Action,Action&lt;Exception&gt;)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Stream, byte[], int, System.Action, System.Action<System.Exception>> WriteBytesAsyncStreamByteArrayInt32ActionActionOfException
        {
            // WriteBytesAsync takes a Stream, a byte array, an int and two callbacks, one for
            // completion and one for an exception.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("WriteBytesAsync", 40)]
            set
            {
                // Five entries in declaration order and a void return. The shim decides which
                // callback, if any, it invokes.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "WriteBytesAsync", typeof(void), new System.Type[] {
                            typeof(Stream),
                            typeof(byte[]),
                            typeof(int),
                            typeof(System.Action),
                            typeof(System.Action<System.Exception>)});
            }
        }

		#endregion

		#region Fake WriteBytesStreamByteArrayInt32

        /// <summary>Sets the shim for WebSocketSharp.Ext.WriteBytes(Stream,Byte[],Int32)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Stream, byte[], int> WriteBytesStreamByteArrayInt32
        {
            // WriteBytes is the synchronous form, without callbacks.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("WriteBytes", 40)]
            set
            {
                // Stream, byte[] and int select this overload, and the void return matches the
                // Action delegate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "WriteBytes", typeof(void), new System.Type[] {
                            typeof(Stream),
                            typeof(byte[]),
                            typeof(int)});
            }
        }

		#endregion

		#region Fake WriteContentHttpListenerResponseByteArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.WriteContent(HttpListenerResponse,Byte[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.HttpListenerResponse, byte[]> WriteContentHttpListenerResponseByteArray
        {
            // WriteContent is public and takes the library's HttpListenerResponse and a byte
            // array.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("WriteContent", 24)]
            set
            {
                // Public registration whose response type is qualified with WebSocketSharp.Net,
                // matching the other response-based setters.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Ext), "WriteContent", typeof(void), new System.Type[] {
                            typeof(WebSocketSharp.Net.HttpListenerResponse),
                            typeof(byte[])});
            }
        }

		#endregion

		#region Fake _CheckIfValidProtocolsb__0String

        /// <summary>Sets the shim for WebSocketSharp.Ext.&lt;CheckIfValidProtocols&gt;b__0(String)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> _CheckIfValidProtocolsb__0String
        {
            // The target name contains angle brackets, which a C# identifier cannot, so the
            // property name drops them while the string passed below keeps them.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("<CheckIfValidProtocols>b__0", 40)]
            set
            {
                // The name string must match exactly as written, brackets included, for the lookup
                // to find this string-to-bool member.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "<CheckIfValidProtocols>b__0", typeof(bool), new System.Type[] {
                            typeof(string)});
            }
        }

		#endregion

		#region Fake compressByteArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.compress(Byte[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], byte[]> compressByteArray
        {
            // Lookups by name are case-sensitive, so the lowercase compress is a separate target
            // from Compress above.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("compress", 40)]
            set
            {
                // A single byte[] entry with a byte[] return type; there is no CompressionMethod
                // parameter, unlike the capitalized overloads.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "compress", typeof(byte[]), new System.Type[] {
                            typeof(byte[])});
            }
        }

		#endregion

		#region Fake compressStream

        /// <summary>Sets the shim for WebSocketSharp.Ext.compress(Stream)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, MemoryStream> compressStream
        {
            // The Stream form of lowercase compress returns MemoryStream rather than Stream, and
            // the shim must supply one.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("compress", 40)]
            set
            {
                // The typeof(MemoryStream) return entry has to match the declared return type
                // exactly; Stream would not.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "compress", typeof(MemoryStream), new System.Type[] {
                            typeof(Stream)});
            }
        }

		#endregion

		#region Fake compressToArrayStream

        /// <summary>Sets the shim for WebSocketSharp.Ext.compressToArray(Stream)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, byte[]> compressToArrayStream
        {
            // compressToArray takes only a Stream, unlike CompressToArray, which also takes a
            // CompressionMethod.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("compressToArray", 40)]
            set
            {
                // Non-public registration with one Stream entry and a byte[] return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "compressToArray", typeof(byte[]), new System.Type[] {
                            typeof(Stream)});
            }
        }

		#endregion

		#region Fake decompressByteArray

        /// <summary>Sets the shim for WebSocketSharp.Ext.decompress(Byte[])</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<byte[], byte[]> decompressByteArray
        {
            // The lowercase decompress mirrors lowercase compress, with byte[] to byte[] here.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("decompress", 40)]
            set
            {
                // A single byte[] entry under the lowercase name.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "decompress", typeof(byte[]), new System.Type[] {
                            typeof(byte[])});
            }
        }

		#endregion

		#region Fake decompressStream

        /// <summary>Sets the shim for WebSocketSharp.Ext.decompress(Stream)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, MemoryStream> decompressStream
        {
            // Like its compress counterpart, this Stream overload returns MemoryStream.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("decompress", 40)]
            set
            {
                // MemoryStream as the return entry and Stream as the only parameter entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "decompress", typeof(MemoryStream), new System.Type[] {
                            typeof(Stream)});
            }
        }

		#endregion

		#region Fake decompressToArrayStream

        /// <summary>Sets the shim for WebSocketSharp.Ext.decompressToArray(Stream)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Stream, byte[]> decompressToArrayStream
        {
            // decompressToArray takes just a Stream and returns byte[].
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("decompressToArray", 40)]
            set
            {
                // Non-public registration under the lowercase name.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "decompressToArray", typeof(byte[]), new System.Type[] {
                            typeof(Stream)});
            }
        }

		#endregion

		#region Fake timesUInt64Action

        /// <summary>Sets the shim for WebSocketSharp.Ext.times(UInt64,Action)</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ulong, System.Action> timesUInt64Action
        {
            // times, in lowercase, has the same (ulong, Action) parameter list as the public Times
            // overload above. Only the case of the name and the visibility separate the two
            // targets.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("times", 40)]
            set
            {
                // Registered with the non-public call; setting this leaves the public Times(ulong,
                // Action) untouched, and the reverse also holds.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(Ext), "times", typeof(void), new System.Type[] {
                            typeof(ulong),
                            typeof(System.Action)});
            }
        }

		#endregion

    }
}
