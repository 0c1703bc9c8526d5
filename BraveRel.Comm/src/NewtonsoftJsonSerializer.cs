/*
 * Wraps Json.NET's JsonConvert so that every serialize and deserialize call uses the one settings
 * object chosen at construction. The parameterless constructor takes GetDefaultSerializerSettings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace BraveRel.Comm
{
    public class NewtonsoftJsonSerializer
    {
        /// <summary>
        /// Read by all five methods and never reassigned after the constructor runs.
        /// </summary>
        private readonly JsonSerializerSettings _settings;

        public NewtonsoftJsonSerializer() : this(GetDefaultSerializerSettings())
        {

        }

        public NewtonsoftJsonSerializer(JsonSerializerSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Each call builds a new settings instance, so a caller can adjust the returned object and
        /// pass it to the other constructor without affecting other serializers.
        /// </summary>
        public static JsonSerializerSettings GetDefaultSerializerSettings()
        {
            // Null-valued properties are left out and output is unindented. Reference loops raise
            // a JsonSerializationException and no $id/$ref markers are written, so each object is
            // emitted in full wherever it appears.
            return new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Error,
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.None,
                ContractResolver = new DefaultContractResolver()
            };
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _settings);
        }

        public object Deserialize(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, _settings);
        }

        /// <summary>
        /// Gives the same output as Serialize(object) for the same value. The generic overload is
        /// picked whenever the argument's static type isn't object.
        /// </summary>
        public string Serialize<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj, _settings);
        }

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, _settings);
        }

        public string Serialize(object obj, Type type)
        {
            return JsonConvert.SerializeObject(obj, type, _settings);
        }
    }
}
