namespace Interfaces
{
    /// <summary>
    /// Marks a serializable pattern record.
    /// </summary>
    public interface IRegexModel
    {
    }
}
