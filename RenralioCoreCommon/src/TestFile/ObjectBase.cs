namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// Same members as Renralio.Core.Common.ObjectBase but a separate type; a class implementing one
    /// does not satisfy the other.
    /// </summary>
    public interface ObjectBase
    {
        string ID { get; set; }
        string Name { get; set; }
        string Text { get; set; }
        string Description { get; set; }
    }
}
