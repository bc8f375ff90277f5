/*
 * Reads and writes save data as a text file. The first line holds the version header; after it
 * comes the object's BinaryFormatter bytes as Base64, with each character XORed against a
 * repeating key. Write serializes into memory, encodes, XORs and writes both parts. Read takes the
 * first line as the version, XORs the rest back, decodes it and deserializes it through a binder
 * that limits which types may be created. The result is wrapped in a converter that casts it to
 * the type the caller requests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class BinaryLowLevelSerializer : ILowLevelSerializer
    {
        /// <summary>
        /// EncryptDecrypt cycles this key over the text; changing it makes files written earlier
        /// unreadable.
        /// </summary>
        private const string codeWrd = "m34e3vr20543";

        public SerializedReadData Read(string pathToRead)
        {
            var bf = new BinaryFormatter();
            using TextReader sr = new StreamReader(pathToRead);
            // The version line must be read before ReadContent, because ReadContent consumes the
            // rest of the reader.
            string versionNode = sr.ReadLine();
            string version = VersionReadWriter.ReadVersionNumber(versionNode);
            object saveData = ReadContent(bf, sr);
            return new SerializedReadData(version, new SimpleReadDataConverter(saveData));
        }

        public void Write(string pathToWrite, object objToWrite)
        {
            var bf = new BinaryFormatter();
            var ms = new MemoryStream();
            bf.Serialize(ms, objToWrite);
            // Base64 turns the raw bytes into characters, so they can be XORed character by
            // character and written as text.
            string encoded = Convert.ToBase64String(ms.ToArray());
            string encrypted = EncryptDecrypt(encoded);

            using var stream = new FileStream(pathToWrite, FileMode.Create);
            TextWriter sw = new StreamWriter(stream);
            sw.WriteLine(VersionReadWriter.ComposeFullVersionString());
            sw.Write(encrypted);
            sw.Flush();
        }

        private object ReadContent(BinaryFormatter bf, TextReader sr)
        {
            string encryptedData = sr.ReadToEnd();
            string encoded = EncryptDecrypt(encryptedData);

            // Throws a FormatException if the text, once XORed back, no longer decodes as Base64.
            byte[] bytesRetrieved = Convert.FromBase64String(encoded);
            var ms = new MemoryStream();
            ms.Write(bytesRetrieved, 0, bytesRetrieved.Length);
            ms.Flush();
            ms.Seek(0, SeekOrigin.Begin);
            // The binder must be set before Deserialize, so that every type named in the stream is
            // checked by SaveDataBinder.
            bf.Binder = new SaveDataBinder();
            return bf.Deserialize(ms);
        }
        /// <summary>
        /// XOR is its own inverse, so the same method both scrambles and restores the text. For
        /// example, with the 12-character key, position 13 uses the key character at index 1 (13 %
        /// 12).
        /// </summary>
        private string EncryptDecrypt(string orig)
        {
            var builder = new StringBuilder();
            for (int i = 0; i < orig.Length; i++)
            {
                char tempChar = (char)(orig[i] ^ codeWrd[i % codeWrd.Length]);
                builder.Append(tempChar);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Restricts the types read from a save file to the game's own types and the basic value and collection types of the core library.
        /// </summary>
        private sealed class SaveDataBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type from its type and assembly names. When the type cannot be found or
            /// is not allowed, it throws instead of returning null.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType($"{typeName}, {assemblyName}");
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed in save data: " + typeName);
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // An array is allowed when its element type is allowed, so int[] passes while an
                // array of delegates fails.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                // Delegates are rejected outright, and so is their serialization holder type,
                // before the assembly check runs.
                if (typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
                {
                    return false;
                }
                Assembly assembly = type.Assembly;
                // Only the assembly that holds this class and the core library qualify, and core
                // library types must also pass IsAllowedCoreType.
                if (assembly != typeof(SaveDataBinder).Assembly
                    && (assembly != typeof(object).Assembly || !IsAllowedCoreType(type)))
                {
                    return false;
                }
                // Generic arguments are checked recursively, so List<string> passes, while a List
                // whose element type comes from another assembly fails.
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }

            private static bool IsAllowedCoreType(Type type)
            {
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
                {
                    return true;
                }
                // Any Nullable<T> passes here, and its argument is still checked by the
                // generic-argument loop in IsAllowed.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    return true;
                }
                // Whole collection namespaces are accepted, for example Dictionary<,> or
                // ArrayList, but their sub-namespaces are not, because the namespace must match
                // exactly.
                return type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
            }
        }
    }
}
