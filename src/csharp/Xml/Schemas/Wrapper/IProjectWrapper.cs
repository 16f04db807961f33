/*
 * Project data for the XML schema: a Guid, a name and an extension schema, all of which can be
 * set.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    #region USING
    #endregion  USING
    public interface IProjectWrapper
    {
        #region THEPROPERTIES        
        string Guid { get; set; }
        string Name { get; set; }
        string ExtensionSchema { get; set; }
        #endregion THEPROPERTIES
    }
}
