/*
 * Starts the REST side from the application version, certificate, private key and backup folder.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    public interface IRestProtocolModule
    {
        void Init(string applicationVersion, string certificate, string privateKey, string backupFolder);
    }
}
