using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace IS.Gantt
{
    /// <summary>
    /// JSON of the model and of the commands exchanged with the collaboration server. An object
    /// whose type differs from the declared one (the entries of a command's Data, the calendars
    /// and format styles in object lists) carries a "$type": the short class name for the types
    /// of the IS.* parts (e.g. "ResourceCalendar"), which ResolveType maps back, and the full
    /// name for any other type. Dates are written in ISO 8601; reference loops are left out.
    /// </summary>
    public static class JsonGanttSerializer
    {
        #region Fields

        private static readonly ConcurrentDictionary<string, Type> s_ResolvedTypes = new ConcurrentDictionary<string, Type>();

        private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new GanttSerializationBinder(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            DateFormatHandling = DateFormatHandling.IsoDateFormat
        };

        #endregion

        #region Binder

        /// <summary>
        /// Writes and reads the short type names of the IS.* types.
        /// </summary>
        private class GanttSerializationBinder : DefaultSerializationBinder
        {
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                if (IsModelType(serializedType))
                {
                    assemblyName = null;
                    typeName = serializedType.Name;
                }
                else
                {
                    base.BindToName(serializedType, out assemblyName, out typeName);
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                return (assemblyName == null ? ResolveType(typeName) : null) ?? base.BindToType(assemblyName, typeName);
            }
        }

        private static bool IsModelType(Type type)
        {
            return !type.IsGenericType && !type.IsArray && type.Namespace != null && type.Namespace.StartsWith("IS.", StringComparison.Ordinal);
        }

        #endregion

        #region Methods

        public static string SerializeToJsonGantt(object value, Formatting formatting = Formatting.None)
        {
            return JsonConvert.SerializeObject(value, formatting, s_Settings);
        }

        public static T DeserializeFromJsonGantt<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, s_Settings);
        }

        /// <summary>
        /// The object of the given type (or of the type its "$type" names, when that derives from
        /// it).
        /// </summary>
        public static object DeserializeFromJsonGantt(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, s_Settings);
        }

        /// <summary>
        /// The type a "$type" value names: a full (assembly qualified) name, or the short class
        /// name of a public type in IS.Gantt or another loaded IS.* assembly. Null when there is
        /// none.
        /// </summary>
        public static Type ResolveType(string type)
        {
            if (string.IsNullOrEmpty(type))
                return null;
            return s_ResolvedTypes.GetOrAdd(type, name =>
            {
                Type found = name.IndexOf('.') >= 0 ? Type.GetType(name, false) : null;
                if (found != null)
                    return found;
                string shortName = name.Split(',')[0].Trim();
                shortName = shortName.Substring(Math.Max(shortName.LastIndexOf('.'), shortName.LastIndexOf('+')) + 1);
                return ModelAssemblies().SelectMany(PublicTypes).FirstOrDefault(t => t.Name == shortName && !t.IsGenericTypeDefinition);
            });
        }

        /// <summary>
        /// IS.Gantt first, then the other loaded IS.* assemblies.
        /// </summary>
        private static IEnumerable<Assembly> ModelAssemblies()
        {
            Assembly own = typeof(JsonGanttSerializer).Assembly;
            return new[] { own }.Concat(AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a != own && !a.IsDynamic && a.GetName().Name.StartsWith("IS.", StringComparison.Ordinal)));
        }

        private static IEnumerable<Type> PublicTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetExportedTypes();
            }
            catch (Exception)
            {
                return Enumerable.Empty<Type>();
            }
        }

        #endregion
    }
}
