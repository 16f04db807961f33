/*
 * Exposes the REST protocol module through its interface, taking an application version,
 * certificate, private key and backup folder at initialisation.
 */
using weldavik.format.external.bcf.protocol.rest.Authentication;
using weldavik.format.external.bcf.protocol.rest.dto;
using weldavik.format.external.bcf.protocol.rest.Handler;
using weldavik.format.external.bcf.protocol.rest.interfaces;
using weldavik.format.external.bcf.protocol.rest.restclient;

namespace weldavik.format.external.bcf.protocol.rest.module
{
    public class RestProtocolModule : IRestProtocolModule {
        public void Init(string applicationVersion, string certificate, string privateKey, string backupFolder) {
            new WebServiceWrapper().Init(applicationVersion, certificate, privateKey);
        }
    }
}
