/*
 * Bundles one topic with its comments and viewpoints. Only the viewpoint array can be replaced.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    #region USING
    #endregion  USING

    public interface IMarkupWrapper
    {
        #region THEPROPERTIES
        IViewPointWrapper[] ViewPoints { get; set; }
        ITopicWrapper Topic { get; }
        ICommentWrapper[] Comments { get; }
        #endregion THEPROPERTIES
    }
}
