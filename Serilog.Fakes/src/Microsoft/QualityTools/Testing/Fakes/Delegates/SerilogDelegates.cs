namespace Microsoft.QualityTools.Testing.Fakes.Delegates
{
    /// <summary>
    /// Delegates for Serilog
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class SerilogDelegates
    {
        /// <summary>
        /// Represents an anonymous method stub that return R and has 4 parameters
        /// </summary>
        /// <param name="tagContent">tagContent</param>
        /// <param name="propertyNameAndDestructuring">propertyNameAndDestructuring</param>
        /// <param name="format">format</param>
        /// <param name="alignment">alignment</param>
        public delegate R Out1Out2Out3Func5<T0, TOut1, TOut2, TOut3, R>(T0 tagContent, out TOut1 propertyNameAndDestructuring, out TOut2 format, out TOut3 alignment);
    
        /// <summary>
        /// Represents an anonymous method stub that return void and has 3 parameters
        /// </summary>
        /// <param name="exception">exception</param>
        /// <param name="delim">delim</param>
        /// <param name="output">output</param>
        public delegate void Ref1Action3<T0, TRef1, T2>(T0 exception, ref TRef1 delim, T2 output);
    
        /// <summary>
        /// Represents an anonymous method stub that return void and has 4 parameters
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        /// <param name="precedingDelimiter">precedingDelimiter</param>
        /// <param name="output">output</param>
        public delegate void Ref2Action4<T0, T1, TRef2, T3>(T0 name, T1 value, ref TRef2 precedingDelimiter, T3 output);
    
        /// <summary>
        /// Represents an anonymous method stub that return void and has 5 parameters
        /// </summary>
        /// <param name="this">this</param>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        /// <param name="precedingDelimiter">precedingDelimiter</param>
        /// <param name="output">output</param>
        public delegate void Ref3Action5<T0, T1, T2, TRef3, T4>(T0 @this, T1 name, T2 value, ref TRef3 precedingDelimiter, T4 output);
    }
}
