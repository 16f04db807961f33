/*
 * Comment data across schema versions: text in Comment1, Guid, author, date, optional modification
 * data through a Specified flag, and a read-only viewpoint Guid.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    #region USING
    using System;
    #endregion  USING

    public interface ICommentWrapper
    {
        #region THEPROPERTIES
        string Comment1 { get; set; }
        string ViewPointGuid { get; }
        string Guid { get; set; }
        DateTime Date { get; set; }
        string Author { get; set; }
        DateTime ModifiedDate { get; set; }
        bool ModifiedDateSpecified { get; set; }
        string ModifiedAuthor { get; set; }
        #endregion THEPROPERTIES
    }
}
