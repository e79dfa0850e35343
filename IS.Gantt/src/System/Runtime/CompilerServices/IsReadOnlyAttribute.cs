using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Polyfill-Attribut, um „readonly struct“ in C# zu benutzen
    /// </summary>
    internal sealed class IsReadOnlyAttribute : Attribute
    {
    }
}
