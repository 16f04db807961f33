/*
 * Visualization data: a Guid, a perspective camera wrapper, an orthogonal camera wrapper and a
 * list of components. Only IsDeleted is read-only.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    #region USING
    using System.Collections.Generic;
    #endregion  USING

    public interface IVisualizationInfoWrapper
    {
        #region THEPROPERTIES
        #region READONLY
        bool IsDeleted { get; }
        #endregion READONLY

        string Guid { get; set; }
        IPerspectiveCameraWrapper PerspectiveCamera { get; set; }
        IOrthogonalCameraWrapper OrthogonalCamera { get; set; }
        List<IComponentWrapper> Components { get; set; }
        #endregion THEPROPERTIES
    }
}
