/*
 * Stand-in for the host program's "bridge" assembly, which hands these types to the library.
 * Only what the library's code names is declared: the workflow handler it passes along and the
 * BCF version texts it compares against.
 */
namespace weldavik.bridge.format.external.bcf.workflow
{
    /// <summary>
    /// Handed in by the caller; the library passes it on and calls none of its members.
    /// </summary>
    public interface WorkflowHandlerNetInterface
    {
    }
}

namespace weldavik.bridge.format.external.bcf.enums
{
    public static class BcfVersion
    {
        public const string V21 = "2.1";
        public const string V30 = "3.0";
    }
}
