namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// What a user sends to the maker's contact service.
    /// </summary>
    public sealed class Contact
    {
        public string PersonName = string.Empty;
        public string SchoolName = string.Empty;
        public string Subject = string.Empty;
        public string Content = string.Empty;
        public string Email = string.Empty;
    }
}
