/*
 * Common base of the REST handlers; it holds nothing yet.
 */
namespace weldavik.format.external.bcf.protocol.rest.restclient
{
    public abstract class AbstractHandler
    {
    }
}
