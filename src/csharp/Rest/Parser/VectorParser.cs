/*
 * Converts a VectorDTO to a Json.NET object keyed by RestKeys.X, Y and Z, and back again,
 * rejecting a null argument in either direction with ArgumentNullException.
 */
using weldavik.format.external.bcf.csharp.Rest.Constants;
using weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser;
using weldavik.format.external.bcf.protocol.rest.dto;
using Newtonsoft.Json.Linq;
using System;

namespace weldavik.format.external.bcf.csharp.Rest.Parser
{
    public class VectorParser : IVectorParser
    {
        public VectorDTO JsonToDTO(JToken vectorToken)
        {
            if (vectorToken == null)
                throw new ArgumentNullException(nameof(vectorToken));

            // Each component is read with ToObject<double>, so an integer 1 becomes 1.0; a missing
            // key gives a null token and then NullReferenceException.
            var vector = new VectorDTO
            {
                X = vectorToken[RestKeys.X].ToObject<double>(),
                Y = vectorToken[RestKeys.Y].ToObject<double>(),
                Z = vectorToken[RestKeys.Z].ToObject<double>(),
            };
            return vector;
        }

        public JToken DTOToJson(VectorDTO vector)
        {
            if (vector == null)
                throw new ArgumentNullException(nameof(vector));

            // Writes the components as numbers in X, Y, Z order; for example, a vector (0, 0, 1)
            // becomes an object with values 0, 0 and 1, which JsonToDTO reads back unchanged.
            var json = new JObject()
            {
                {RestKeys.X, vector.X },
                {RestKeys.Y, vector.Y },
                {RestKeys.Z, vector.Z }
            };
            return json;
        }
    }
}
