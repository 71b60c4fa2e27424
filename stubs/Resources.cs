// Stand-in for Unity's asset loading: each asset is a JSON file under Resources/ beside the build
// output, whose "script" names its class and whose other properties set the serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Every asset in that folder, by file name.</summary>
        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder))
            {
                return new Object[0];
            }
            return Directory.GetFiles(folder, "*.json").OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => Load(path + "/" + Path.GetFileNameWithoutExtension(file))).ToArray();
        }

        /// <summary>One path loads to one object, however often it is named.</summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset))
            {
                return asset;
            }
            string file = Path.Combine(Root, path + ".json");
            if (!File.Exists(file))
            {
                // A missing asset logs an error here and gives null, while Unity's Resources.Load
                // gives null without logging anything.
                Debug.LogError("No asset at Resources/" + path);
                return null;
            }
            JsonElement json = JsonSerializer.Deserialize<JsonElement>(File.ReadAllText(file));
            string script = json.GetProperty("script").GetString();
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(script)).First(found => found != null);
            asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            loaded[path] = asset;
            SerializedFields.Fill(asset, json);
            return asset;
        }
    }

    /// <summary>Sets serialized fields (public, or private with [SerializeField]) as Unity's serializer does.</summary>
    static class SerializedFields
    {
        /// <summary>
        /// A [Serializable] class, array, list or event that is left out still gets an empty one; a
        /// field of an asset type stays null.
        /// </summary>
        internal static void FillDefaults(object target) => Fill(target, default);

        internal static void Fill(object target, JsonElement json)
        {
            for (Type type = target.GetType(); type != null && type.Assembly != typeof(Object).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Public fields marked [NonSerialized] are still set here, unlike Unity's
                    // serializer, which leaves them out.
                    if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty(field.Name, out JsonElement value))
                    {
                        field.SetValue(target, Read(value, field.FieldType));
                    }
                    else if (field.GetValue(target) == null)
                    {
                        field.SetValue(target, Empty(field.FieldType));
                    }
                }
            }
        }

        static object Empty(Type type)
        {
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (!type.IsClass || type.IsAbstract || !Attribute.IsDefined(type, typeof(SerializableAttribute)) || typeof(Object).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            object empty = Activator.CreateInstance(type);
            FillDefaults(empty);
            return empty;
        }

        static object Read(JsonElement value, Type type)
        {
            if (type == typeof(bool)) return value.GetBoolean();
            if (type == typeof(int)) return value.GetInt32();
            if (type == typeof(float)) return value.GetSingle();
            if (type == typeof(string)) return value.GetString();
            if (type.IsEnum) return Enum.Parse(type, value.GetString());
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(value.GetString());
            if (type.IsArray)
            {
                JsonElement[] items = value.EnumerateArray().ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    array.SetValue(Read(items[i], type.GetElementType()), i);
                }
                return array;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in value.EnumerateArray())
                {
                    list.Add(Read(item, type.GetGenericArguments()[0]));
                }
                return list;
            }
            if (type == typeof(UnityEvent))
            {
                UnityEvent unityEvent = new UnityEvent();
                foreach (JsonElement call in value.EnumerateArray())
                {
                    Object target = Resources.Load(call.GetProperty("target").GetString());
                    MethodInfo method = target.GetType().GetMethod(call.GetProperty("method").GetString());
                    object[] arguments = call.TryGetProperty("argument", out JsonElement argument)
                        ? new[] { Read(argument, method.GetParameters()[0].ParameterType) } : null;
                    unityEvent.AddListener(() => method.Invoke(target, arguments));
                }
                return unityEvent;
            }
            object nested = Activator.CreateInstance(type);
            Fill(nested, value);
            return nested;
        }
    }
}
