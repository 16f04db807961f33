/*
 * Base for the version-tagged data objects, which fix their BCF version once at construction.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public abstract class AbstractBcfDTO
    {
        protected AbstractBcfDTO(string bcfVersion)
        {
            BcfVersion = bcfVersion;
        }

        public string BcfVersion { get; }

        /// <summary>
        /// Folder under which LocalSaveHandler keeps the object's local copy.
        /// </summary>
        public string LocalResourceFolderPath { get; set; }
    }
}
