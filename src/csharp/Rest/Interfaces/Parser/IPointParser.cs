/*
 * Contract for converting a REST PointDTO to a Json.NET token and back, with no version argument.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using Newtonsoft.Json.Linq;
    #endregion USING
    public interface IPointParser
    {
        JToken DTOToJson(PointDTO point);

        PointDTO JsonToDTO(JToken pointToken);
    }
}
