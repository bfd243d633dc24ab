namespace Renralio.Core.Common
{
    public interface ObjectBase
    {
       /// <summary>
       /// Identical in shape to Renralio.Core.Common.TestFile.ObjectBase; the two are distinct types
       /// and are not interchangeable.
       /// </summary>
       string ID { get; set; }
        string Name { get; set; }
      string Text { get; set; }
        string Description { get; set; }
    }
}
