/// <summary>
/// Read-only document reference: description, Guid, reference and an external flag.
/// </summary>
public interface IDocumentReferenceWrapper
{
    string Description { get; }
    string Guid { get; }
    bool IsExternal { get; }
    string Reference { get; }
}
