/*
 * Lets tests replace the behavior of WebSocketSharp's CookieCollection with their own delegates
 * through the Microsoft Fakes shim runtime. Each setter-only property turns a delegate into a
 * detour by naming the target member to ShimRuntime by its name, return type, exact parameter
 * types and public or non-public lookup. The instance-level properties pass the wrapped Instance
 * and adapt a delegate without a receiver through Uncurrify, so they affect only the object this
 * shim wraps. The nested AllInstances properties and the static members pass null or no instance
 * and take any receiver as an explicit first parameter. Behavior applies to the whole type, while
 * Bind hands the wrapped instance and another object to the runtime under a collection interface.
 */
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace WebSocketSharp.Net.Fakes
{
    /// <summary>
    /// Shim for WebSocketSharp.Net.CookieCollection.
    /// </summary>
    [ShimClass(typeof(CookieCollection))]
    [System.Diagnostics.DebuggerDisplay("Shim of CookieCollection")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class ShimCookieCollection : ShimBase<CookieCollection>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimCookieCollection" /> class.
        /// </summary>
        public ShimCookieCollection() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimCookieCollection" /> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public ShimCookieCollection(CookieCollection instance) : base(instance) { }

        /// <summary>
        /// Sets the add cookie.
        /// </summary>
        public FakesDelegates.Action<Cookie> AddCookie
        {
            // Add has two overloads, and the Type[] holding only Cookie picks the single-cookie
            // one. Uncurrify<CookieCollection, Cookie> adapts the Action<Cookie> into a delegate
            // that also receives the CookieCollection, and passing Instance ties the detour to the
            // wrapped object.
            [ShimMethod("Add", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, Cookie>(), typeof(CookieCollection), Instance, "Add", typeof(void), new Type[] { typeof(Cookie) }); }
        }

        /// <summary>
        /// Sets the add cookie collection.
        /// </summary>
        public FakesDelegates.Action<CookieCollection> AddCookieCollection
        {
            // This has the same Add name as the property above and differs only in the
            // CookieCollection parameter type, so swapping the Type[] entries would attach each
            // delegate to the other overload.
            [ShimMethod("Add", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, CookieCollection>(), typeof(CookieCollection), Instance, "Add", typeof(void), new Type[] { typeof(CookieCollection) }); }
        }

        /// <summary>
        /// Sets the shim behaviors.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // This is shorthand for assigning ShimBehaviors.CurrentProxy through the Behavior
            // setter, and because that setter attaches to typeof(CookieCollection) it covers the
            // type, not only Instance.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the shim behaviors.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // This follows the same route as BehaveAsCurrent but with
            // ShimBehaviors.NotImplemented, and it is likewise static and type-wide.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the behavior.
        /// </summary>
        /// <value>The behavior.</value>
        public static IShimBehavior Behavior { set { ShimBehaviors.AttachToType(typeof(CookieCollection), value); } }

        /// <summary>
        /// Binds shim to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>ShimCookieCollection.</returns>
        /// <exception cref="System.ArgumentNullException">target</exception>
        public ShimCookieCollection Bind(ICollection target)
        {
            // The check runs before anything is registered with the runtime, so a null target
            // fails without changing any shim state.
            if (target == null)
            {
                // The single string given to ArgumentNullException is the parameter name, which
                // matches the method's own parameter.
                throw new ArgumentNullException("target");
            }

            // The ICollection type argument chooses which interface's members the runtime binds
            // between this shim's instance and target.
            ShimRuntime.Bind<CookieCollection, ShimCookieCollection, ICollection>(this, target);
            // Returning the shim itself lets a Bind call be chained with further delegate
            // assignments in one expression.
            return this;
        }

        /// <summary>
        /// Binds shim to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>ShimCookieCollection.</returns>
        /// <exception cref="System.ArgumentNullException">target</exception>
        public ShimCookieCollection Bind(IEnumerable target)
        {
            // This is the same null guard as the ICollection overload, applied before the runtime
            // sees the target.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // A target whose static type is ICollection resolves to the overload above, because
            // ICollection extends IEnumerable, so this one is reached for targets typed only as
            // IEnumerable.
            ShimRuntime.Bind<CookieCollection, ShimCookieCollection, IEnumerable>(this, target);
            // This returns the shim for chaining, as the ICollection overload does.
            return this;
        }

        /// <summary>
        /// Sets the constructor.
        /// </summary>
        public static FakesDelegates.Action<CookieCollection> Constructor
        {
            // The property is static because no instance exists yet when a constructor runs. The
            // delegate already takes the CookieCollection being built, so no Uncurrify is needed,
            // null replaces Instance, and the empty Type[] selects the parameterless constructor.
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, ".ctor", typeof(void), new Type[] { }); }
        }

        /// <summary>
        /// Sets the copy to array int32.
        /// </summary>
        public FakesDelegates.Action<Array, int> CopyToArrayInt32
        {
            // This CopyTo overload takes a System.Array, and its Type[] must name typeof(Array) to
            // stay separate from the Cookie[] overload below.
            [ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, Array, int>(), typeof(CookieCollection), Instance, "CopyTo", typeof(void), new Type[] { typeof(Array), typeof(int) }); }
        }

        /// <summary>
        /// Sets the copy to cookie array int32.
        /// </summary>
        public FakesDelegates.Action<Cookie[], int> CopyToCookieArrayInt32
        {
            // Calling MakeArrayType on typeof(Cookie) yields the Cookie[] type, and that type
            // alone separates this CopyTo from the Array one.
            [ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, Cookie[], int>(), typeof(CookieCollection), Instance, "CopyTo", typeof(void), new Type[] { typeof(Cookie).MakeArrayType(), typeof(int) }); }
        }

        /// <summary>
        /// Sets the count get.
        /// </summary>
        public FakesDelegates.Func<int> CountGet
        {
            // Property getters are shimmed through their accessor methods, here get_Count with an
            // int return and no parameters, so the delegate's result is the count the wrapped
            // instance reports.
            [ShimMethod("get_Count", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, int>(), typeof(CookieCollection), Instance, "get_Count", typeof(int), new Type[] { }); }
        }

        /// <summary>
        /// Sets the get enumerator.
        /// </summary>
        public FakesDelegates.Func<IEnumerator> GetEnumerator
        {
            // The return type given is the non-generic IEnumerator, which matches the delegate's
            // type and the method being detoured.
            [ShimMethod("GetEnumerator", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, IEnumerator>(), typeof(CookieCollection), Instance, "GetEnumerator", typeof(IEnumerator), new Type[] { }); }
        }

        /// <summary>
        /// Sets the is read only get.
        /// </summary>
        public FakesDelegates.Func<bool> IsReadOnlyGet
        {
            // The bool the delegate returns becomes what callers read from IsReadOnly on the
            // wrapped instance.
            [ShimMethod("get_IsReadOnly", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, bool>(), typeof(CookieCollection), Instance, "get_IsReadOnly", typeof(bool), new Type[] { }); }
        }

        /// <summary>
        /// Sets the is synchronized get.
        /// </summary>
        public FakesDelegates.Func<bool> IsSynchronizedGet
        {
            // This works like IsReadOnlyGet but targets the get_IsSynchronized accessor.
            [ShimMethod("get_IsSynchronized", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, bool>(), typeof(CookieCollection), Instance, "get_IsSynchronized", typeof(bool), new Type[] { }); }
        }

        /// <summary>
        /// Sets the item get int32.
        /// </summary>
        public FakesDelegates.Func<int, Cookie> ItemGetInt32
        {
            // Indexers compile to get_Item methods, and the int parameter type selects the
            // positional indexer while leaving the string-keyed one untouched.
            [ShimMethod("get_Item", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, int, Cookie>(), typeof(CookieCollection), Instance, "get_Item", typeof(Cookie), new Type[] { typeof(int) }); }
        }

        /// <summary>
        /// Sets the item get string.
        /// </summary>
        public FakesDelegates.Func<string, Cookie> ItemGetString
        {
            // Both indexers share the name get_Item and the Cookie return type, so the string
            // parameter type is the only thing that picks this one.
            [ShimMethod("get_Item", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, string, Cookie>(), typeof(CookieCollection), Instance, "get_Item", typeof(Cookie), new Type[] { typeof(string) }); }
        }

        /// <summary>
        /// Sets the list get.
        /// </summary>
        public FakesDelegates.Func<IList<Cookie>> ListGet
        {
            // get_List is not public, so the attribute uses BindingFlags.NonPublic and
            // registration goes through SetShimNonPublicInstance, while the rest of the call keeps
            // the instance-level pattern.
            [ShimMethod("get_List", BindingFlags.Instance | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<CookieCollection, IList<Cookie>>(), typeof(CookieCollection), Instance, "get_List", typeof(IList<Cookie>), new Type[] { }); }
        }

        /// <summary>
        /// Sets the parse string boolean.
        /// </summary>
        public static FakesDelegates.Func<string, bool, CookieCollection> ParseStringBoolean
        {
            // Parse is static and non-public, so the delegate takes the string and bool arguments
            // directly and is registered without Uncurrify and without an instance argument.
            [ShimMethod("Parse", BindingFlags.Static | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicStatic(value, typeof(CookieCollection), "Parse", typeof(CookieCollection), new Type[] { typeof(string), typeof(bool) }); }
        }

        /// <summary>
        /// Sets the set or remove cookie.
        /// </summary>
        public FakesDelegates.Action<Cookie> SetOrRemoveCookie
        {
            // SetOrRemove is non-public, and this entry targets its single-Cookie overload through
            // the Type[] holding typeof(Cookie).
            [ShimMethod("SetOrRemove", BindingFlags.Instance | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<CookieCollection, Cookie>(), typeof(CookieCollection), Instance, "SetOrRemove", typeof(void), new Type[] { typeof(Cookie) }); }
        }

        /// <summary>
        /// Sets the set or remove cookie collection.
        /// </summary>
        public FakesDelegates.Action<CookieCollection> SetOrRemoveCookieCollection
        {
            // This is the CookieCollection overload of SetOrRemove, told apart from the one above
            // only by its Type[].
            [ShimMethod("SetOrRemove", BindingFlags.Instance | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<CookieCollection, CookieCollection>(), typeof(CookieCollection), Instance, "SetOrRemove", typeof(void), new Type[] { typeof(CookieCollection) }); }
        }

        /// <summary>
        /// Sets the sort.
        /// </summary>
        public FakesDelegates.Action Sort
        {
            // Sort takes no parameters and returns nothing, so the plain FakesDelegates.Action is
            // uncurried with CookieCollection as its only type argument.
            [ShimMethod("Sort", BindingFlags.Instance | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<CookieCollection>(), typeof(CookieCollection), Instance, "Sort", typeof(void), new Type[] { }); }
        }

        /// <summary>
        /// Sets the sorted get.
        /// </summary>
        public FakesDelegates.Func<IEnumerable<Cookie>> SortedGet
        {
            // get_Sorted is a non-public accessor returning IEnumerable<Cookie>, and that return
            // type is passed so the runtime matches it.
            [ShimMethod("get_Sorted", BindingFlags.Instance | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<CookieCollection, IEnumerable<Cookie>>(), typeof(CookieCollection), Instance, "get_Sorted", typeof(IEnumerable<Cookie>), new Type[] { }); }
        }

        /// <summary>
        /// Sets the synchronize root get.
        /// </summary>
        public FakesDelegates.Func<object> SyncRootGet
        {
            // The object the delegate returns becomes the wrapped instance's SyncRoot.
            [ShimMethod("get_SyncRoot", BindingFlags.Instance | BindingFlags.Public)]
            set { ShimRuntime.SetShimPublicInstance(value.Uncurrify<CookieCollection, object>(), typeof(CookieCollection), Instance, "get_SyncRoot", typeof(object), new Type[] { }); }
        }

        /// <summary>
        /// Sets the compare cookie within sort cookie cookie.
        /// </summary>
        public static FakesDelegates.Func<Cookie, Cookie, int> compareCookieWithinSortCookieCookie
        {
            // This static non-public comparer takes two Cookies and returns an int, and since it
            // has no receiver it has no counterpart in AllInstances.
            [ShimMethod("compareCookieWithinSort", BindingFlags.Static | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicStatic(value, typeof(CookieCollection), "compareCookieWithinSort", typeof(int), new Type[] { typeof(Cookie), typeof(Cookie) }); }
        }

        /// <summary>
        /// Sets the compare cookie within sorted cookie cookie.
        /// </summary>
        public static FakesDelegates.Func<Cookie, Cookie, int> compareCookieWithinSortedCookieCookie
        {
            // Its signature is identical to compareCookieWithinSort, so only the method name
            // string distinguishes the two registrations.
            [ShimMethod("compareCookieWithinSorted", BindingFlags.Static | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicStatic(value, typeof(CookieCollection), "compareCookieWithinSorted", typeof(int), new Type[] { typeof(Cookie), typeof(Cookie) }); }
        }

        /// <summary>
        /// Sets the parse request string.
        /// </summary>
        public static FakesDelegates.Func<string, CookieCollection> parseRequestString
        {
            // parseRequest maps a string to a CookieCollection, and as a static member it is
            // registered with no instance.
            [ShimMethod("parseRequest", BindingFlags.Static | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicStatic(value, typeof(CookieCollection), "parseRequest", typeof(CookieCollection), new Type[] { typeof(string) }); }
        }

        /// <summary>
        /// Sets the parse response string.
        /// </summary>
        public static FakesDelegates.Func<string, CookieCollection> parseResponseString
        {
            // This is the same pattern as parseRequestString but targets parseResponse, which has
            // the same signature.
            [ShimMethod("parseResponse", BindingFlags.Static | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicStatic(value, typeof(CookieCollection), "parseResponse", typeof(CookieCollection), new Type[] { typeof(string) }); }
        }

        /// <summary>
        /// Sets the search cookie cookie.
        /// </summary>
        public FakesDelegates.Func<Cookie, int> searchCookieCookie
        {
            // searchCookie is a non-public instance method from Cookie to int, so it gets
            // Uncurrify and Instance like the other per-instance properties.
            [ShimMethod("searchCookie", BindingFlags.Instance | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<CookieCollection, Cookie, int>(), typeof(CookieCollection), Instance, "searchCookie", typeof(int), new Type[] { typeof(Cookie) }); }
        }

        /// <summary>
        /// Sets the split cookie header value string.
        /// </summary>
        public static FakesDelegates.Func<string, string[]> splitCookieHeaderValueString
        {
            // typeof(String[]) is the same type as string[], which matches the delegate's return
            // type.
            [ShimMethod("splitCookieHeaderValue", BindingFlags.Static | BindingFlags.NonPublic)]
            set { ShimRuntime.SetShimNonPublicStatic(value, typeof(CookieCollection), "splitCookieHeaderValue", typeof(String[]), new Type[] { typeof(string) }); }
        }

        /// <summary>
        /// Provides shims for the instances of the <see cref="CookieCollection"/> type.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the add cookie.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection, Cookie> AddCookie
            {
                // In AllInstances the delegate already takes the CookieCollection as its first
                // parameter, so it is passed unchanged, and null stands where the instance-level
                // property passes Instance.
                [ShimMethod("Add", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "Add", typeof(void), new Type[] { typeof(Cookie) }); }
            }

            /// <summary>
            /// Sets the add cookie collection.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection, CookieCollection> AddCookieCollection
            {
                // This is the type-wide form of the CookieCollection overload of Add, with the
                // receiver supplied as the first delegate argument.
                [ShimMethod("Add", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "Add", typeof(void), new Type[] { typeof(CookieCollection) }); }
            }

            /// <summary>
            /// Sets the copy to array int32.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection, Array, int> CopyToArrayInt32
            {
                // This is the type-wide CopyTo taking a System.Array, kept apart from the next
                // property by typeof(Array).
                [ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "CopyTo", typeof(void), new Type[] { typeof(Array), typeof(int) }); }
            }

            /// <summary>
            /// Sets the copy to cookie array int32.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection, Cookie[], int> CopyToCookieArrayInt32
            {
                // This is the type-wide CopyTo taking Cookie[], with the array type built by
                // MakeArrayType as in the instance-level property.
                [ShimMethod("CopyTo", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "CopyTo", typeof(void), new Type[] { typeof(Cookie).MakeArrayType(), typeof(int) }); }
            }

            /// <summary>
            /// Sets the count get.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, int> CountGet
            {
                // The delegate receives whichever CookieCollection is asked for its Count and
                // returns the value to report.
                [ShimMethod("get_Count", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "get_Count", typeof(int), new Type[] { }); }
            }

            /// <summary>
            /// Sets the get enumerator.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, IEnumerator> GetEnumerator
            {
                // This is the type-wide GetEnumerator, with a non-generic IEnumerator return as in
                // the instance-level property.
                [ShimMethod("GetEnumerator", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "GetEnumerator", typeof(IEnumerator), new Type[] { }); }
            }

            /// <summary>
            /// Sets the is read only get.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, bool> IsReadOnlyGet
            {
                // This is the type-wide get_IsReadOnly, taking the receiver as its first
                // parameter.
                [ShimMethod("get_IsReadOnly", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "get_IsReadOnly", typeof(bool), new Type[] { }); }
            }

            /// <summary>
            /// Sets the is synchronized get.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, bool> IsSynchronizedGet
            {
                // This is the type-wide get_IsSynchronized, registered like IsReadOnlyGet.
                [ShimMethod("get_IsSynchronized", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "get_IsSynchronized", typeof(bool), new Type[] { }); }
            }

            /// <summary>
            /// Sets the item get int32.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, int, Cookie> ItemGetInt32
            {
                // This is the type-wide positional indexer, selected by its int parameter type.
                [ShimMethod("get_Item", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "get_Item", typeof(Cookie), new Type[] { typeof(int) }); }
            }

            /// <summary>
            /// Sets the item get string.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, string, Cookie> ItemGetString
            {
                // This is the type-wide string-keyed indexer, separated from the int one only by
                // its Type[].
                [ShimMethod("get_Item", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "get_Item", typeof(Cookie), new Type[] { typeof(string) }); }
            }

            /// <summary>
            /// Sets the list get.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, IList<Cookie>> ListGet
            {
                // This non-public accessor goes through SetShimNonPublicInstance with a null
                // instance, so the detour is not tied to one object.
                [ShimMethod("get_List", BindingFlags.Instance | BindingFlags.NonPublic)]
                set { ShimRuntime.SetShimNonPublicInstance(value, typeof(CookieCollection), null, "get_List", typeof(IList<Cookie>), new Type[] { }); }
            }

            /// <summary>
            /// Sets the set or remove cookie.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection, Cookie> SetOrRemoveCookie
            {
                // This is the type-wide single-Cookie overload of the non-public SetOrRemove.
                [ShimMethod("SetOrRemove", BindingFlags.Instance | BindingFlags.NonPublic)]
                set { ShimRuntime.SetShimNonPublicInstance(value, typeof(CookieCollection), null, "SetOrRemove", typeof(void), new Type[] { typeof(Cookie) }); }
            }

            /// <summary>
            /// Sets the set or remove cookie collection.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection, CookieCollection> SetOrRemoveCookieCollection
            {
                // This is the type-wide CookieCollection overload of SetOrRemove.
                [ShimMethod("SetOrRemove", BindingFlags.Instance | BindingFlags.NonPublic)]
                set { ShimRuntime.SetShimNonPublicInstance(value, typeof(CookieCollection), null, "SetOrRemove", typeof(void), new Type[] { typeof(CookieCollection) }); }
            }

            /// <summary>
            /// Sets the sort.
            /// </summary>
            public static FakesDelegates.Action<CookieCollection> Sort
            {
                // Sort has no other parameters, so the delegate is an Action over the receiver
                // alone.
                [ShimMethod("Sort", BindingFlags.Instance | BindingFlags.NonPublic)]
                set { ShimRuntime.SetShimNonPublicInstance(value, typeof(CookieCollection), null, "Sort", typeof(void), new Type[] { }); }
            }

            /// <summary>
            /// Sets the sorted get.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, IEnumerable<Cookie>> SortedGet
            {
                // This is the type-wide get_Sorted, returning IEnumerable<Cookie> for the given
                // collection.
                [ShimMethod("get_Sorted", BindingFlags.Instance | BindingFlags.NonPublic)]
                set { ShimRuntime.SetShimNonPublicInstance(value, typeof(CookieCollection), null, "get_Sorted", typeof(IEnumerable<Cookie>), new Type[] { }); }
            }

            /// <summary>
            /// Sets the synchronize root get.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, object> SyncRootGet
            {
                // This is the type-wide get_SyncRoot, returning the object to report for the given
                // collection.
                [ShimMethod("get_SyncRoot", BindingFlags.Instance | BindingFlags.Public)]
                set { ShimRuntime.SetShimPublicInstance(value, typeof(CookieCollection), null, "get_SyncRoot", typeof(object), new Type[] { }); }
            }

            /// <summary>
            /// Sets the search cookie cookie.
            /// </summary>
            public static FakesDelegates.Func<CookieCollection, Cookie, int> searchCookieCookie
            {
                // searchCookie is the one non-public instance method with a non-void return in
                // this class, and here it gets a type-wide registration with the receiver first
                // and the Cookie second.
                [ShimMethod("searchCookie", BindingFlags.Instance | BindingFlags.NonPublic)]
                set { ShimRuntime.SetShimNonPublicInstance(value, typeof(CookieCollection), null, "searchCookie", typeof(int), new Type[] { typeof(Cookie) }); }
            }
        }
    }
}
