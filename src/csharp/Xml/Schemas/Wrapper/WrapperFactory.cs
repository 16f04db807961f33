/*
 * Serves as the version-neutral entry point for creating, loading and saving project, markup,
 * topic, comment, viewpoint, document reference, visualization, camera and component wrappers.
 * Each operation is handed unchanged to m_versionSpecific, the factory that VersionSpecificSelector
 * picks for the version recorded at call time, among WrapperFactory21 and WrapperFactory30. The Version setter is the one member that does not forward; it only records the
 * string.
 */
using System.Collections.Generic;
using v30 = weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30;
using v21 = weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21;
using weldavik.format.external.bcf.bcfVersionHandling;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    public class WrapperFactory : VersionSpecificSelector, ISchemaWrapperFactory
    {
        /// <summary>
        /// Holds the last string assigned through Version and starts as an empty string.
        /// </summary>
        public string m_bcfVersion = "";

        public WrapperFactory()
        {
            base.m_versionSpecific = new List<IVersionSpecific>
            {
                new v21.WrapperFactory21 { Version = bridge.format.external.bcf.enums.BcfVersion.V21 },
                new v30.WrapperFactory30 { Version = bridge.format.external.bcf.enums.BcfVersion.V30 }
            };
        }

        /// <summary>
        /// The version factory for m_bcfVersion, picked on each call.
        /// </summary>
        private new ISchemaWrapperFactory m_versionSpecific => (ISchemaWrapperFactory)GetVersionSpecific(m_bcfVersion);

        /// <summary>
        /// The property is write-only, with no getter, so the stored value can be read back only
        /// through m_bcfVersion.
        /// </summary>
        public string Version
        {
            set
            {
                m_bcfVersion = value;
            }
        }

        public IProjectWrapper CreateProject()
        {
            return m_versionSpecific.CreateProject();
        }

        public IProjectWrapper CreateProject(string path)
        {
            return m_versionSpecific.CreateProject(path);
        }

        public void SaveProject(IProjectWrapper project, string pathToProjectFile)
        {
            m_versionSpecific.SaveProject(project, pathToProjectFile);
        }

        public ICommentWrapper CreateComment()
        {
            return m_versionSpecific.CreateComment();
        }

        /// <summary>
        /// The arguments keep this order on the way down; the version factories store id as Guid
        /// and reference as Item, and they set isExternalSpecified to true.
        /// </summary>
        public IDocumentReferenceWrapper CreateDocumentReference(string id, string description,
            bool isExternal, string reference)
        {
            return m_versionSpecific.CreateDocumentReference(id, description,
            isExternal, reference);
        }

        /// <summary>
        /// WrapperFactory21 and WrapperFactory30 cast the topic, comments and viewpoints to their
        /// own wrapper types, so mixing wrappers of different versions fails there with
        /// InvalidCastException.
        /// </summary>
        public IMarkupWrapper CreateMarkup(ITopicWrapper topic, IList<ICommentWrapper> comments,
            IList<IViewPointWrapper> viewPoints)
        {
            return m_versionSpecific.CreateMarkup(topic, comments,
            viewPoints);
        }

        public IMarkupWrapper CreateMarkup()
        {
            return m_versionSpecific.CreateMarkup();
        }

        public IMarkupWrapper CreateMarkup(string path)
        {
            return m_versionSpecific.CreateMarkup(path);
        }

        public ITopicWrapper CreateTopic(bool isDeleted)
        {
            return m_versionSpecific.CreateTopic(isDeleted);
        }

        public IViewPointWrapper CreateViewPoint()
        {
            return m_versionSpecific.CreateViewPoint();
        }

        public IViewPointWrapper CreateViewPoint(string id, bool isDeleted)
        {
            return m_versionSpecific.CreateViewPoint(id, isDeleted);
        }

        /// <summary>
        /// Saving needs a markup of the same version as the selected factory, since the version
        /// factories cast it back to their own wrapper type before writing.
        /// </summary>
        public void SaveMarkup(IMarkupWrapper markup, string pathToMarkupFile)
        {
            m_versionSpecific.SaveMarkup(markup, pathToMarkupFile);
        }

        public IVisualizationInfoWrapper CreateVisualizationInfos(string path)
        {
            return m_versionSpecific.CreateVisualizationInfos(path);
        }

        public IVisualizationInfoWrapper CreateVisualizationInfos(bool isDeleted)
        {
            return m_versionSpecific.CreateVisualizationInfos(isDeleted);
        }

        public void SaveVisualizationInfo(IVisualizationInfoWrapper visWrapper, string path)
        {
            m_versionSpecific.SaveVisualizationInfo(visWrapper, path);
        }

        public IPerspectiveCameraWrapper CreatePerspectiveCamera()
        {
            return m_versionSpecific.CreatePerspectiveCamera();
        }

        public IOrthogonalCameraWrapper CreateOrthogonalCamera()
        {
            return m_versionSpecific.CreateOrthogonalCamera();
        }

        public IComponentWrapper CreateComponent()
        {
            return m_versionSpecific.CreateComponent();
        }
    }
}
