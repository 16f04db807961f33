/*
 * Converts viewpoints between schema wrappers and transfer objects.
 */
using System.Collections.Generic;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface IViewPointParser
    {
        /// <summary>
        /// ReadProject passes the topic folder with a trailing separator and adds the returned
        /// errors to its own result instead of stopping.
        /// </summary>
        ResultDTO<IList<ViewPointDTO>> ParseSchemaViewPoints(IList<IViewPointWrapper> schemaViewPoints, string topicDirectory, string bcfVersion);
        /// <summary>
        /// WriteMarkup reads the returned list by index alongside the input list, so count and
        /// order must match.
        /// </summary>
        IList<IViewPointWrapper> ParseManyViewPointDTOs(IList<ViewPointDTO> viewPointDTOs);
    }
}
