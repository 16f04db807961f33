/*
 * Document operations on DTOs, each wrapped in a ResultDTO and given server settings: list a
 * project's documents, get a document's stream, get it and save it, and add a document.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;
    #endregion USING
    public interface IDocumentHandler
    {
        ResultDTO<IList<DocumentDTO>> GetDocumentDTOs(ServerSettingsDTO serverSettings, ProjectDTO parentProject);
        ResultDTO<DocumentStreamDTO> GetDocumentStreamDTO(ServerSettingsDTO serverSettingsDTO, DocumentDTO document);
        ResultDTO<DocumentStreamDTO> GetAndSaveDocumentStreamDTO(ServerSettingsDTO serverSettingsDTO, DocumentDTO document);
        ResultDTO<DocumentDTO> AddDocument(ServerSettingsDTO serverSettings, DocumentDTO document);
    }
}
