using System;
using System.Collections.Generic;
using Serilog.Events;
using System.IO;

namespace Serilog.Parsing.Fakes
{
    /// <summary>
    /// Stub type of Serilog.Parsing.PropertyToken
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Serilog.Parsing.PropertyToken))]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.DebuggerDisplay("Stub of PropertyToken")]
    public class StubPropertyToken : global::Serilog.Parsing.PropertyToken, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Serilog.Parsing.PropertyToken>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Per-instance settings read by the overrides below. Null behavior or observer fields fall
        /// back to the shared current ones.
        /// </summary>
        private bool ___callBase;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StubPropertyToken" /> class.
        /// </summary>
        [global::System.Obsolete]
        public StubPropertyToken(string propertyName, string rawText, string formatObsolete, global::Serilog.Parsing.Destructuring destructuringObsolete)
            : base(propertyName, rawText, formatObsolete, destructuringObsolete)
        {
            // The Obsolete mark on this overload makes callers get a compiler warning. The
            // arguments go to the base constructor unchanged.
            this.InitializeStub();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StubPropertyToken" /> class.
        /// </summary>
        public StubPropertyToken(string propertyName, string rawText, string format, global::System.Nullable<global::Serilog.Parsing.Alignment> alignment, global::Serilog.Parsing.Destructuring destructuring, int startIndex)
            : base(propertyName, rawText, format, alignment, destructuring, startIndex)
        {
            this.InitializeStub();
        }
        #endregion
        /// <summary>
        /// Gets or sets a value that indicates if the base method should be called instead of the fallback behavior
        /// </summary>
        public bool CallBase
        {
            get
            {
                return this.___callBase;
            }
            set
            {
                // Consulted only after the hook. When both a hook and CallBase are set, the hook's
                // result is returned.
                this.___callBase = value;
            }
        }
        /// <summary>
        /// Sets the stub of PropertyToken.Equals(Object obj)
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> EqualsObject;
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.
        /// </param>
        public override bool Equals(object obj)
        {
            // Observation comes first, so a call is recorded whether it then goes to the hook, the
            // base, or the fallback behavior.
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((observer != null))
            {
                // Bound virtually to this override. Invoking it from the observer re-enters this
                // method, observer notice included.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> inherited = this.Equals;
                observer.Enter(typeof(global::Serilog.Parsing.PropertyToken), inherited, obj);
            }
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> hook = this.EqualsObject;
            if ((hook != null))
            {
                return hook(obj);
            }
            // Resolution order is hook, then base, then instance behavior. Swapping the checks
            // would let CallBase hide a hook a test has set.
            if (this.___callBase)
            {
                return base.Equals(obj);
            }
            // Reached only with no hook and CallBase false. The configured behavior supplies the
            // bool, for example false or an exception.
            return ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.Result<StubPropertyToken, bool>(this, "Equals");
        }
        /// <summary>
        /// Sets the stub of PropertyToken.GetHashCode()
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> GetHashCode01;
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((observer != null))
            {
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> inherited = this.GetHashCode;
                observer.Enter(typeof(global::Serilog.Parsing.PropertyToken), inherited);
            }
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> hook = this.GetHashCode01;
            if ((hook != null))
            {
                // Override this together with EqualsObject, so that tokens the hook calls equal
                // also hash alike in sets and dictionaries.
                return hook();
            }
            if (this.___callBase)
            {
                return base.GetHashCode();
            }
            return ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.Result<StubPropertyToken, int>(this, "GetHashCode");
        }
        /// <summary>
        /// Initializes the stub.
        /// </summary>
        private void InitializeStub()
        {
        }
        /// <summary>
        /// Gets or sets the stub behavior.
        /// </summary>
        /// <value>
        /// The stub behavior.
        /// </value>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            get
            {
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        /// <summary>
        /// Gets or sets the instance observer.
        /// </summary>
        /// <value>
        /// The instance observer.
        /// </value>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get
            {
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
        /// <summary>
        /// Sets the stub of PropertyToken.get_Length()
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> LengthGet;
        /// <summary>
        /// Gets the length of the text, in characters, required to represent the token.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public override int Length
        {
            get
            {
                global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if ((observer != null))
                {
                    // Bound by property name against PropertyToken, since a getter cannot be taken
                    // as a method group.
                    global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> inherited = ((global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int>)(global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int>), this, typeof(global::Serilog.Parsing.PropertyToken), "Length", true, typeof(int))));
                    observer.Enter(typeof(global::Serilog.Parsing.PropertyToken), inherited);
                }
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> hook = this.LengthGet;
                if ((hook != null))
                {
                    return hook();
                }
                // Example: with LengthGet = () => 5 and CallBase true, Length returns 5. With
                // LengthGet null and CallBase true, PropertyToken's own Length is returned.
                if (this.___callBase)
                {
                    return base.Length;
                }
                return ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.Result<StubPropertyToken, int>(this, "get_Length");
            }
        }
        /// <summary>
        /// Sets the stub of PropertyToken.Render(IReadOnlyDictionary&lt;String, LogEventPropertyValue&gt; properties, TextWriter output, IFormatProvider formatProvider)
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider;
        /// <summary>
        /// Sets the stub of PropertyToken.ToString()
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString01;
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((observer != null))
            {
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> inherited = this.ToString;
                observer.Enter(typeof(global::Serilog.Parsing.PropertyToken), inherited);
            }
            // The field is copied to a local so the null check and the call use the same delegate
            // even if the field is reset in between.
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> hook = this.ToString01;
            if ((hook != null))
            {
                return hook();
            }
            if (this.___callBase)
            {
                return base.ToString();
            }
            // The behavior is told the method name ToString. Under a throwing behavior, any
            // formatting of this stub, including string interpolation, fails.
            return ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.Result<StubPropertyToken, string>(this, "ToString");
        }
    }
}
