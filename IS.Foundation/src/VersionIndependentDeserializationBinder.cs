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
    /// </summary>
    public class VersionIndependentDeserializationBinder : SerializationBinder
    {
        #region Fields

        private static readonly Regex m_AssemblyDetails =
            new Regex(@",\s*(Version|Culture|PublicKeyToken)=[^,\]]*", RegexOptions.Compiled);

        #endregion

        #region Methods

        public override Type BindToType(string assemblyName, string typeName)
        {
            string shortAssemblyName = new AssemblyName(assemblyName).Name;
            string plainTypeName = m_AssemblyDetails.Replace(typeName, string.Empty);

            Type type = Type.GetType(plainTypeName + ", " + shortAssemblyName, false);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()
                         .Where(a => a.GetName().Name == shortAssemblyName))
            {
                type = assembly.GetType(plainTypeName, false);
                if (type != null)
                {
                    return type;
                }
            }
            return Type.GetType(typeName + ", " + assemblyName, false);
        }

        #endregion
    }
}
