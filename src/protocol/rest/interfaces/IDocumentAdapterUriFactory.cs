/*
 * Builds the URIs to list a project's documents, get one document by Id, and post a new one, from
 * the server URL and BCF version.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using System;
    #endregion USING
    public interface IDocumentAdapterUriFactory
    {
        Uri CreateGetDocumentsUri(string serverUrl, string bcfVersion, string projectId);
        Uri CreateGetDocumentUri(string serverUrl, string bcfVersion, string projectId, string documentId);
        Uri CreatePostDocumentUri(string serverUrl, string bcfVersion, string projectId);
    }
}
