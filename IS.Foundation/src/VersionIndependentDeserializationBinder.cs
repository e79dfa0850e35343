using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace IS.Foundation
{
    /// <summary>
    /// Lets the BinaryFormatter read files written by other builds: the assembly version, culture
    /// and public key token stored with every type name (also inside generic arguments) are
    /// dropped, and the type is looked up by its plain assembly name among the loaded assemblies.
    /// Only the types a project file holds are let through: those of the project's own IS.*
    /// assemblies, primitives, enums and the framework types below (also as generic arguments and
    /// array elements); any other type is refused with a SerializationException.
    /// </summary>
    public class VersionIndependentDeserializationBinder : SerializationBinder
    {
        #region Fields

        private static readonly Regex m_AssemblyDetails =
            new Regex(@",\s*(Version|Culture|PublicKeyToken)=[^,\]]*", RegexOptions.Compiled);

        // The framework types a saved project holds; the delegate holders carry the key selector
        // that every WorkingHourCollection saves.
        private static readonly string[] m_FrameworkTypes =
        {
            "System.Object", "System.String", "System.DateTime", "System.TimeSpan", "System.Decimal",
            "System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2",
            "System.Collections.Generic.KeyValuePair`2", "System.Collections.Generic.GenericEqualityComparer`1",
            "System.Collections.ObjectModel.ObservableCollection`1+SimpleMonitor",
            "System.DelegateSerializationHolder", "System.DelegateSerializationHolder+DelegateEntry",
            "System.Reflection.MemberInfoSerializationHolder",
            "System.Drawing.Color", "System.Drawing.Font", "System.Drawing.Bitmap",
        };

        #endregion

        #region Methods

        public override Type BindToType(string assemblyName, string typeName)
        {
            string shortAssemblyName = new AssemblyName(assemblyName).Name;
            string plainTypeName = m_AssemblyDetails.Replace(typeName, string.Empty);

            Type type = Type.GetType(plainTypeName + ", " + shortAssemblyName, false);
            if (type != null)
            {
                return Checked(type, typeName, assemblyName);
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()
                         .Where(a => a.GetName().Name == shortAssemblyName))
            {
                type = assembly.GetType(plainTypeName, false);
                if (type != null)
                {
                    return Checked(type, typeName, assemblyName);
                }
            }
            return Checked(Type.GetType(typeName + ", " + assemblyName, false), typeName, assemblyName);
        }

        // Refusing must throw: for a null the BinaryFormatter would load the type by itself.
        private static Type Checked(Type type, string typeName, string assemblyName)
        {
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("A project file does not hold the type " + typeName + ", " + assemblyName + ".");
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.HasElementType)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                return type.GetGenericArguments().All(IsAllowed) && IsAllowed(type.GetGenericTypeDefinition());
            }
            return type.IsPrimitive || type.IsEnum || type.Assembly.GetName().Name.StartsWith("IS.")
                || m_FrameworkTypes.Contains(type.FullName);
        }

        #endregion
    }
}
