/*
 * Bundles a document's content stream with its size as a long, its type string and its path.
 */
using System.IO;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class DocumentStreamDTO: AbstractBcfDTO
    {
        public DocumentStreamDTO(string bcfVersion): base(bcfVersion)
        {
        }
        public Stream Stream { get; set; }

        public long Size { get; set; }  
        public string Type { get; set; }
        public string Path { get; set; }
    }
}
