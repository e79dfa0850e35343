/*
 * Redirects calls on WebSocketSharp's HttpListenerPrefixCollection to test-supplied delegates,
 * using the Microsoft Fakes shim runtime. The instance properties install a detour for one wrapped
 * collection, and the nested AllInstances class installs the same detours for every collection.
 * The constructor shim and the Behavior setter also act on every object of the type. Each setter
 * calls ShimRuntime with the method name, return type and parameter types, and that exact
 * signature is how the runtime picks the overload to replace. Bind routes a whole interface's
 * members to an existing implementation instead of setting delegates one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;


namespace WebSocketSharp.Net.Fakes
{
	/// <summary>
	/// Shim type of HttpListenerPrefixCollection
	/// </summary>
	[DebuggerNonUserCode]
	[ShimClass(typeof(HttpListenerPrefixCollection))]
	[DebuggerDisplay("Shim of HttpListenerPrefixCollection")]
	public class ShimHttpListenerPrefixCollection : ShimBase<global::WebSocketSharp.Net.HttpListenerPrefixCollection>
	{
		/// <summary>Initializes a new instance of the <see cref="ShimHttpListenerPrefixCollection" /> class.</summary>
		public ShimHttpListenerPrefixCollection()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ShimHttpListenerPrefixCollection" /> class.</summary>
		/// <param name="instance">The instance.</param>
		public ShimHttpListenerPrefixCollection(global::WebSocketSharp.Net.HttpListenerPrefixCollection instance) : base(instance)
		{
		}
		
		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.Add(System.String)" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> AddString
		{
			// Ties this setter to the public instance method Add, so the runtime can match the
			// property to the method it replaces.
			[ShimMethod("Add", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// The delegate takes only the string; Uncurrify turns it into a delegate whose
				// first parameter is the collection, the shape the runtime calls. Passing Instance
				// limits the detour to this shim's wrapped object, so setting AddString = s =>
				// seen.Add(s) leaves other collections running their own Add.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "Add", typeof(void), new [] { typeof(System.String) });
			}
		}

		/// <summary>Configures all instances to call the original implementation.</summary>
		public static void BehaveAsCurrent()
		{
			// With CurrentProxy, any member that has no delegate set runs the real method body
			// instead of a replacement.
			Behavior = ShimBehaviors.CurrentProxy;
		}

		/// <summary>Configures all instances to throw for members that have no shim.</summary>
		public static void BehaveAsNotImplemented()
		{
			// With NotImplemented, calling any member that has no delegate set throws, which
			// exposes calls a test did not plan for.
			Behavior = ShimBehaviors.NotImplemented;
		}

		/// <summary>Sets the behavior of all instances of "WebSocketSharp.Net.HttpListenerPrefixCollection".</summary>
		/// <value>The shim behavior.</value>
		public static IShimBehavior Behavior
		{
			// Write-only: the value is passed to the runtime and not kept here, so it cannot be
			// read back.
			set
			{
				// Attached to the type rather than to Instance, so the behavior applies to every
				// HttpListenerPrefixCollection, including those that have no shim object.
				ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), value);
			}
		}

		/// <summary>Binds the members of the given interface implementation to the shimmed instance.</summary>
		public ShimHttpListenerPrefixCollection Bind(global::System.Collections.IEnumerable target)
		{
			// Rejects a null target up front, before anything is bound.
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// Routes the collection's non-generic IEnumerable members on the shimmed instance to
			// the matching members of target.
			ShimRuntime.Bind<global::WebSocketSharp.Net.HttpListenerPrefixCollection, ShimHttpListenerPrefixCollection, System.Collections.IEnumerable>(this, target);
			
			// Returns the same shim so several Bind calls and delegate assignments can be chained
			// in one expression.
			return this;
		}

		/// <summary>Binds the members of the given interface implementation to the shimmed instance.</summary>
		public ShimHttpListenerPrefixCollection Bind(global::System.Collections.Generic.ICollection<System.String> target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// ICollection<string> covers the most members of the three overloads, including Add,
			// Clear, Contains, CopyTo(string[], int), Count, IsReadOnly and Remove.
			ShimRuntime.Bind<global::WebSocketSharp.Net.HttpListenerPrefixCollection, ShimHttpListenerPrefixCollection, System.Collections.Generic.ICollection<System.String>>(this, target);
			
			return this;
		}

		/// <summary>Binds the members of the given interface implementation to the shimmed instance.</summary>
		public ShimHttpListenerPrefixCollection Bind(global::System.Collections.Generic.IEnumerable<System.String> target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// This overload binds only the generic enumeration members, so the collection's other
			// members keep whatever behavior they already have.
			ShimRuntime.Bind<global::WebSocketSharp.Net.HttpListenerPrefixCollection, ShimHttpListenerPrefixCollection, System.Collections.Generic.IEnumerable<System.String>>(this, target);
			
			return this;
		}
		
		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.Clear" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Clear
		{
			// Clear has no parameters, so the delegate is a bare Action that receives nothing but
			// is still scoped to Instance.
			[ShimMethod("Clear", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// The empty Type array is the parameter list used to find Clear; it must match the
				// real signature or no method is found.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "Clear", typeof(void), new Type[0]);
			}
		}

		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.#ctor(WebSocketSharp.Net.HttpListener)" /></summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.HttpListenerPrefixCollection, global::WebSocketSharp.Net.HttpListener> ConstructorHttpListener
		{
			// NonPublic is needed because the constructor that takes an HttpListener is not
			// public, so a public lookup would not find it.
			[ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
			set
			{
				// Static, with a null instance, because there is no object yet to scope to. The
				// delegate gets the collection being built as its first argument plus the
				// listener, so every construction of the type goes through it.
				ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, ".ctor", typeof(void), new Type[] { typeof(global::WebSocketSharp.Net.HttpListener) });
			}
		}
		
		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.Contains(System.String)" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Boolean> ContainsString
		{
			// Contains returns a value, so the delegate is a Func whose result becomes the call's
			// return value.
			[ShimMethod("Contains", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// typeof(bool) as the return type is part of the signature match alongside the
				// single string parameter.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String, System.Boolean>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "Contains", typeof(bool), new [] { typeof(System.String) });
			}
		}
		
		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.CopyTo(System.Array,System.Int32)" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Array, System.Int32> CopyToArrayInt32
		{
			// Both CopyTo setters name the same method, so only the parameter type lists below
			// tell the two overloads apart.
			[ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// Matches the overload that takes a System.Array and an index, separate from the
				// string[] overload below.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Array, System.Int32>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "CopyTo", typeof(void), new [] { typeof(System.Array), typeof(System.Int32) });
			}
		}
		
		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.CopyTo(System.String[],System.Int32)" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String[], System.Int32> CopyToStringArrayInt32
		{
			[ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// MakeArrayType builds the string[] type, so this detour hits only the typed
				// CopyTo(string[], int) overload.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String[], System.Int32>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "CopyTo", typeof(void), new [] { typeof(System.String).MakeArrayType(), typeof(System.Int32) });
			}
		}
		
		/// <summary>Sets the shim for <see cref="P:WebSocketSharp.Net.HttpListenerPrefixCollection.Count" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32> CountGet
		{
			// Properties are shimmed through their accessor methods, so the Count getter is
			// matched by the name get_Count.
			[ShimMethod("get_Count", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// The Func's int result is what Count returns on the wrapped object while this
				// detour is set.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Int32>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "get_Count", typeof(int), new Type[0]);
			}
		}

		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.GetEnumerator" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IEnumerator<System.String>> GetEnumerator
		{
			[ShimMethod("GetEnumerator", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				// Replaces only the public generic GetEnumerator; foreach over the collection as
				// IEnumerable<string> uses this one.
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, global::System.Collections.Generic.IEnumerator<System.String>>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "GetEnumerator", typeof(global::System.Collections.Generic.IEnumerator<System.String>), new Type[0]);
			}
		}
		
		/// <summary>Sets the shim for <see cref="P:WebSocketSharp.Net.HttpListenerPrefixCollection.IsReadOnly" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsReadOnlyGet
		{
			// Matched through the accessor name get_IsReadOnly with no parameters.
			[ShimMethod("get_IsReadOnly", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Boolean>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "get_IsReadOnly", typeof(bool), new Type[0]);
			}
		}
		
		/// <summary>Sets the shim for <see cref="P:WebSocketSharp.Net.HttpListenerPrefixCollection.IsSynchronized" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsSynchronizedGet
		{
			// Matched through get_IsSynchronized; only the getter is shimmed.
			[ShimMethod("get_IsSynchronized", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Boolean>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "get_IsSynchronized", typeof(bool), new Type[0]);
			}
		}
		
		/// <summary>Sets the shim for <see cref="M:WebSocketSharp.Net.HttpListenerPrefixCollection.Remove(System.String)" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Boolean> RemoveString
		{
			// Remove returns bool, so the delegate's result becomes Remove's return value.
			[ShimMethod("Remove", BindingFlags.Instance | BindingFlags.Public)]
			set
			{
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String, System.Boolean>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "Remove", typeof(bool), new [] { typeof(System.String) });
			}
		}
		
		/// <summary>Sets the shim for the explicit implementation of System.Collections.IEnumerable.GetEnumerator</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.IEnumerator> SystemCollectionsIEnumerableGetEnumerator
		{
			// The method name carries the interface prefix and the flags say NonPublic because an
			// explicit interface implementation is private to the class.
			[ShimMethod("System.Collections.IEnumerable.GetEnumerator", BindingFlags.Instance | BindingFlags.NonPublic)]
			set
			{
				// SetShimNonPublicInstance is used here rather than the public variant, matching
				// the NonPublic flags above. This hits the non-generic enumerator used when the
				// collection is treated as plain IEnumerable.
				ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.HttpListenerPrefixCollection, global::System.Collections.IEnumerator>(), typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), Instance, "System.Collections.IEnumerable.GetEnumerator", typeof(System.Collections.IEnumerator), new Type[0]);
			}
		}
		


		#region All instances
		
		/// <summary>Shim helper class for all instances of type <see cref="T:WebSocketSharp.Net.HttpListenerPrefixCollection" />.</summary>
		public static class AllInstances
		{

			/// <summary>Sets the shim for Add(System.String) on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String> AddString
			{
				[ShimMethod("Add", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// AllInstances delegates already take the collection as their first parameter,
					// so no Uncurrify is needed. The null instance applies the detour to every
					// object of the type.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "Add", typeof(void), new [] { typeof(System.String) });
				}
			}
			
			/// <summary>Sets the shim for Clear() on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.HttpListenerPrefixCollection> Clear
			{
				[ShimMethod("Clear", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: the delegate receives only the collection being cleared; the
					// parameter list used for matching is empty.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "Clear", typeof(void), new Type[0]);
				}
			}
			
			/// <summary>Sets the shim for Contains(System.String) on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String, System.Boolean> ContainsString
			{
				[ShimMethod("Contains", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: the delegate receives the collection and the string and returns the
					// bool that Contains reports.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "Contains", typeof(bool), new [] { typeof(System.String) });
				}
			}
			
			/// <summary>Sets the shim for CopyTo(System.Array, System.Int32) on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Array, System.Int32> CopyToArrayInt32
			{
				[ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: Array-and-index overload of CopyTo, matched for all instances in the
					// same way as the per-instance version.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "CopyTo", typeof(void), new [] { typeof(System.Array), typeof(System.Int32) });
				}
			}
			
			/// <summary>Sets the shim for CopyTo(System.String[], System.Int32) on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String[], System.Int32> CopyToStringArrayInt32
			{
				[ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: MakeArrayType again selects the string[] overload so the two CopyTo
					// detours do not collide.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "CopyTo", typeof(void), new [] { typeof(System.String).MakeArrayType(), typeof(System.Int32) });
				}
			}
			
			/// <summary>Sets the shim for the Count getter on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Int32> CountGet
			{
				[ShimMethod("get_Count", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: the delegate receives the collection and returns Count for it, so one
					// delegate can give different counts for different objects.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "get_Count", typeof(int), new Type[0]);
				}
			}
			
			/// <summary>Sets the shim for GetEnumerator() on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, global::System.Collections.Generic.IEnumerator<System.String>> GetEnumerator
			{
				[ShimMethod("GetEnumerator", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: applies to the public generic GetEnumerator on all instances; the
					// non-generic explicit one is set separately below.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "GetEnumerator", typeof(global::System.Collections.Generic.IEnumerator<System.String>), new Type[0]);
				}
			}
			
			/// <summary>Sets the shim for the IsReadOnly getter on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Boolean> IsReadOnlyGet
			{
				[ShimMethod("get_IsReadOnly", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: accessor name get_IsReadOnly, replaced for every instance.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "get_IsReadOnly", typeof(bool), new Type[0]);
				}
			}
			
			/// <summary>Sets the shim for the IsSynchronized getter on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.Boolean> IsSynchronizedGet
			{
				[ShimMethod("get_IsSynchronized", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: accessor name get_IsSynchronized, replaced for every instance.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "get_IsSynchronized", typeof(bool), new Type[0]);
				}
			}
			
			/// <summary>Sets the shim for Remove(System.String) on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, System.String, System.Boolean> RemoveString
			{
				[ShimMethod("Remove", BindingFlags.Instance | BindingFlags.Public)]
				set
				{
					// Shape: the delegate's bool result is what Remove returns on whichever
					// collection it was called on.
					ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "Remove", typeof(bool), new [] { typeof(System.String) });
				}
			}
			
			/// <summary>Sets the shim for System.Collections.IEnumerable.GetEnumerator() on all instances</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerPrefixCollection, global::System.Collections.IEnumerator> SystemCollectionsIEnumerableGetEnumerator
			{
				[ShimMethod("System.Collections.IEnumerable.GetEnumerator", BindingFlags.Instance | BindingFlags.NonPublic)]
				set
				{
					// Shape: NonPublic lookup by the interface-qualified name, as in the
					// per-instance setter, but with a null instance so it applies to every
					// collection.
					ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.HttpListenerPrefixCollection), null, "System.Collections.IEnumerable.GetEnumerator", typeof(System.Collections.IEnumerator), new Type[0]);
				}
			}
		}

		#endregion
	}
}
