/*
 * Reads and writes a project's extensions file.
 */
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface IProjectParser
    {
        bool ParseExtensionsDTOToWrapper(ProjectDTO projectDTO, string extensionsFile);
        ProjectExtensionsDTO ParseExtensions(string extensionsFile);
    }
}
