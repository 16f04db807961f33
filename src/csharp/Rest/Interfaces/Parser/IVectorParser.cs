/*
 * Contract for converting a REST VectorDTO to a Json.NET token and back, with no version argument.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using Newtonsoft.Json.Linq;
    #endregion USING
    public interface IVectorParser
    {
        JToken DTOToJson(VectorDTO vector);

        VectorDTO JsonToDTO(JToken vectorToken);
    }
}
