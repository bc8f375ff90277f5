// Stand-in for the Unity engine: UnityEngine.JsonUtility and ISerializationCallbackReceiver (only what the game calls).
// Handed on to System.Text.Json with a field-based contract: the serialized fields are Unity's (public or
// [SerializeField], not static, readonly or [NonSerialized], of a type Unity serializes: primitives, enums,
// strings, [Serializable] classes and structs, arrays and List<T> of them). A field holding a UnityEngine.Object
// is written as the object's name; read back, the name is looked up among the assets of the bundle being
// loaded (see AssetBundle), and missing art (Sprite, AudioClip, Font, Texture) is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        [ThreadStatic]
        internal static Func<string, Type, Object> resolveReference;

        private static readonly JsonSerializerOptions compact = CreateOptions(false);
        private static readonly JsonSerializerOptions indented = CreateOptions(true);

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
                return "";
            var options = prettyPrint ? indented : compact;
            // An array or list passed at top level is written here as a JSON array, where Unity's
            // ToJson gives an empty object for it.
            if (!(obj is Object))
                return JsonSerializer.Serialize(obj, obj.GetType(), options);
            // A MonoBehaviour or ScriptableObject: its own fields (a field holding one is only its name).
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            var node = new JsonObject();
            foreach (var field in SerializedFields.Of(obj.GetType()))
                node[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(obj), field.FieldType, options);
            return node.ToJsonString(options);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        private static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
                return null;
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            // Malformed JSON makes System.Text.Json throw its JsonException here, where Unity
            // throws an ArgumentException.
            return JsonSerializer.Deserialize(json, type, compact);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null)
                return;
            // Only the fields present in the JSON change.
            using var document = JsonDocument.Parse(json);
            foreach (var field in SerializedFields.Of(objectToOverwrite.GetType()))
                if (document.RootElement.TryGetProperty(field.Name, out var element))
                    field.SetValue(objectToOverwrite, element.Deserialize(field.FieldType, compact));
            (objectToOverwrite as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        private static JsonSerializerOptions CreateOptions(bool writeIndented)
        {
            var options = new JsonSerializerOptions
            {
                WriteIndented = writeIndented,
                NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldContract } },
            };
            options.Converters.Add(new ObjectReferenceConverterFactory());
            return options;
        }

        private static void FieldContract(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
                return;
            Type type = info.Type;
            info.Properties.Clear();
            foreach (var field in SerializedFields.Of(type))
            {
                var property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                property.Get = obj => field.GetValue(obj) ?? SerializedFields.EmptyValue(field.FieldType);
                property.Set = field.SetValue;
                info.Properties.Add(property);
            }
            info.CreateObject = () => SerializedFields.Create(type);
            if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(type))
            {
                info.OnSerializing = obj => ((ISerializationCallbackReceiver)obj).OnBeforeSerialize();
                info.OnDeserialized = obj => ((ISerializationCallbackReceiver)obj).OnAfterDeserialize();
            }
        }

        // A UnityEngine.Object held in a field: written as its name, read back by name.
        private sealed class ObjectReferenceConverterFactory : JsonConverterFactory
        {
            public override bool CanConvert(Type typeToConvert) => typeof(Object).IsAssignableFrom(typeToConvert);

            public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
                (JsonConverter)Activator.CreateInstance(typeof(ObjectReferenceConverter<>).MakeGenericType(typeToConvert));
        }

        private sealed class ObjectReferenceConverter<T> : JsonConverter<T> where T : Object
        {
            public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                if (reader.TokenType != JsonTokenType.String)
                {
                    reader.Skip();
                    return null;
                }
                string name = reader.GetString();
                return (T)(resolveReference?.Invoke(name, typeToConvert) ?? Placeholder(name, typeToConvert));
            }

            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
            {
                if (value == null)
                    writer.WriteNullValue();
                else
                    writer.WriteStringValue(value.name);
            }
        }

        internal static Object Placeholder(string name, Type type)
        {
            if (!(type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Font) || type == typeof(Texture)))
                return null;
            var placeholder = (Object)Activator.CreateInstance(type);
            placeholder.name = name;
            return placeholder;
        }
    }

    // Unity's rules for the fields it serializes (JsonUtility, Instantiate, asset bundles).
    internal static class SerializedFields
    {
        private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Of(Type type)
        {
            lock (cache)
            {
                if (cache.TryGetValue(type, out var known))
                    return known;
                var chain = new List<Type>();
                for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                    chain.Insert(0, t);
                var fields = chain
                    .SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .Where(IsSerialized)
                    .ToArray();
                cache[type] = fields;
                return fields;
            }
        }

        // The engine's own base classes, whose state is not serialized data.
        internal static bool IsEngineBase(Type t) =>
            t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);

        internal static bool IsSerialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && IsSerializable(f.FieldType, 0);

        internal static bool IsSerializable(Type type, int depth)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || typeof(Object).IsAssignableFrom(type))
                return true;
            if (type.IsArray)
                return depth == 0 && type.GetArrayRank() == 1 && IsSerializable(type.GetElementType(), depth + 1);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return depth == 0 && IsSerializable(type.GetGenericArguments()[0], depth + 1);
            return IsSerializableCustom(type);
        }

        private static bool IsSerializableCustom(Type type) =>
            !type.IsAbstract && !type.IsInterface && !typeof(Delegate).IsAssignableFrom(type) && !typeof(IEnumerable).IsAssignableFrom(type) &&
            (type.IsSerializable || type.IsDefined(typeof(SerializableAttribute), false));

        // What Unity writes for a null field: "" for a string, an empty array or list, a default object; null for a reference to an Object.
        internal static object EmptyValue(Type type)
        {
            if (type == typeof(string))
                return "";
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            if (typeof(Object).IsAssignableFrom(type) || Of(type).Any(f => f.FieldType == type || f.FieldType.GetElementType() == type ||
                f.FieldType.IsGenericType && f.FieldType.GetGenericArguments()[0] == type))
                return null;
            return Create(type);
        }

        internal static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
