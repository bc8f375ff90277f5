/*
 * Reads and writes data as plain JSON files using Unity's JsonUtility. Reading defers parsing: it
 * keeps the raw text in a converter that deserializes it only when the caller names the target
 * type.
 */
using System.IO;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// Converts json text read from a file into the requested type.
    /// </summary>
    public class JsonReadDataConverter : IReadDataConverter
    {
        private string readData;

        public JsonReadDataConverter(string readData)
        {
            this.readData = readData;
        }

        public T ConvertData<T>()
        {
            // Parsing happens here, and it runs again on every call.
            return JsonUtility.FromJson<T>(readData);
        }
    }

    public class JsonLowLevelSerializer : ILowLevelSerializer
    {
        private bool prettyPrint;

        public JsonLowLevelSerializer(bool prettyPrint)
        {
            this.prettyPrint = prettyPrint;
        }

        public SerializedReadData Read(string gameFullPath)
        {
            string jsonContent = File.ReadAllText(gameFullPath);
            // The JSON file carries no version line, so the running application's version is
            // reported instead.
            return new SerializedReadData(Application.version, new JsonReadDataConverter(jsonContent));
        }

        public void Write(string gameFullPath, object objToWrite)
        {
            string json = JsonUtility.ToJson(objToWrite, prettyPrint);
            File.WriteAllText(gameFullPath, json);
        }
    }
}
