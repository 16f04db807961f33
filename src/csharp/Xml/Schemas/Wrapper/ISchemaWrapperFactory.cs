/*
 * Creates, loads and saves the wrapper objects for projects, markups, topics, comments,
 * viewpoints, visualization info, cameras, components and document references. Callers can
 * therefore work only with the wrapper interfaces.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    #region USING
    using System.Collections.Generic;
    #endregion  USING

    public interface ISchemaWrapperFactory
    {
        #region THEPROPERTIES
        /// <summary>
        /// Version can only be set, not read back through this interface.
        /// </summary>
        string Version { set; }
        #endregion THEPROPERTIES

        #region THEMETHODS
        IProjectWrapper CreateProject();
        /// <summary>
        /// The path overloads pair with the Save methods, which take a wrapper and a target path.
        /// </summary>
        IProjectWrapper CreateProject(string path);
        void SaveProject(IProjectWrapper project, string pathToProjectFile);

        /// <summary>
        /// Assembles a markup from an existing topic, list of comments and list of viewpoints.
        /// </summary>
        IMarkupWrapper CreateMarkup(ITopicWrapper topic, IList<ICommentWrapper> comments, IList<IViewPointWrapper> viewPoints);
        IMarkupWrapper CreateMarkup();
        IMarkupWrapper CreateMarkup(string path);
        void SaveMarkup(IMarkupWrapper markup, string pathToMarkupFile);

        ITopicWrapper CreateTopic(bool isDeleted);
        ICommentWrapper CreateComment();
        IViewPointWrapper CreateViewPoint();
        IViewPointWrapper CreateViewPoint(string id, bool isDeleted);

        IVisualizationInfoWrapper CreateVisualizationInfos(string path);
        IVisualizationInfoWrapper CreateVisualizationInfos(bool isDeleted);
        void SaveVisualizationInfo(IVisualizationInfoWrapper visWrapper, string path);

        IPerspectiveCameraWrapper CreatePerspectiveCamera();
        IOrthogonalCameraWrapper CreateOrthogonalCamera();

        IComponentWrapper CreateComponent();
        /// <summary>
        /// All four values are passed at creation, because IDocumentReferenceWrapper has no
        /// setters.
        /// </summary>
        IDocumentReferenceWrapper CreateDocumentReference(string id, string description, bool isExternal, string reference);
        #endregion THEMETHODS
    }
}
