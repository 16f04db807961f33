/*
 * Converts a PointDTO to a Json.NET object keyed by RestKeys.X, Y and Z, and back again, rejecting
 * a null argument in either direction with ArgumentNullException.
 */
using weldavik.format.external.bcf.csharp.Rest.Constants;
using weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser;
using weldavik.format.external.bcf.protocol.rest.dto;
using Newtonsoft.Json.Linq;
using System;

namespace weldavik.format.external.bcf.csharp.Rest.Parser
{
    public class PointParser : IPointParser
    {
        public PointDTO JsonToDTO(JToken pointToken)
        {
            if (pointToken == null)
                throw new ArgumentNullException(nameof(pointToken));

            // Each coordinate is read with ToObject<double>, so an integer 3 becomes 3.0; a
            // missing key gives a null token and then NullReferenceException.
            var point = new PointDTO
            {
                X = pointToken[RestKeys.X].ToObject<double>(),
                Y = pointToken[RestKeys.Y].ToObject<double>(),
                Z = pointToken[RestKeys.Z].ToObject<double>()
            };
            return point;
        }

        public JToken DTOToJson(PointDTO point)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            // Writes the coordinates as numbers in X, Y, Z order; for example, a point (1, 2, 3)
            // becomes an object with values 1, 2 and 3 under those keys.
            var json = new JObject()
            {
                {RestKeys.X, point.X },
                {RestKeys.Y, point.Y },
                {RestKeys.Z,point.Z }

            };
            return json;
        }
    }
}
