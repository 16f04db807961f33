/*
 * Small helpers for building and reading Newtonsoft.Json tokens: they add a property only when it
 * carries content, turn lists into arrays and back, and read an optional date.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace weldavik.format.external.bcf.protocol.utils
{
    public static class JsonHelper
    {
        public static void AddIfNotNull(JObject topicJson, string propertyName, JToken tokenToAdd)
        {
            if (topicJson == null)
                return;

            // Null tokens, empty arrays and empty objects are skipped, but an empty string or a
            // JSON null value is still added.
            if (!IsNullOrEmpty(tokenToAdd))
                topicJson.Add(propertyName, tokenToAdd);
        }

        public static bool IsNullOrEmpty(JToken token)
        {
            return (token == null) ||
                   (token.Type == JTokenType.Array && !token.HasValues) ||
                   (token.Type == JTokenType.Object && !token.HasValues);
        }

        public static JToken ListToJArray<T>(IList<T> items)
        {
            // Returning null for an empty list lets AddIfNotNull skip the property.
            if (items == null || items.Count == 0)
                return null;

            JArray jArray = new JArray();
            foreach (T item in items)
            {
                jArray.Add(item);
            }
            return jArray;
        }

        public static IList<string> JTokenToList(JToken jsonValues)
        {
            // A null token gives an empty list rather than null.
            return jsonValues?.Values<string>().ToList() ?? new List<string>();
        }

        public static DateTime? GetDateTimeOrNull(JToken topicJson, string propertyName)
        {
            if (topicJson == null || String.IsNullOrEmpty(propertyName))
                return null;

            JToken value = topicJson[propertyName];
            DateTime dateTime;
            // A missing property, or text that DateTime.TryParse rejects under the current
            // culture, gives null.
            return DateTime.TryParse(value?.Value<string>(), out dateTime) ? dateTime : (DateTime?)null;
        }
    }
}
