/*
 * Document requests for one project: a list as a response string, one document as a stream result,
 * and an upload of bytes under a file name.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    #endregion USING
    public interface IDocumentAdapter
    {
        string GetDocuments(string serverURL, string bcfVersion, string projectId);
        ClrLib.Rest.StreamResult GetDocument(string serverURL, string bcfVersion, string projectId, string documentId);
        string PostDocument(string serverURL, string bcfVersion, byte[] documentBinary, string fileName, string projectId);
    }
}
