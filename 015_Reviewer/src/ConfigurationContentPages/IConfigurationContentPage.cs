namespace Reviewer.ConfigurationContentPages
{
    /// <summary>
    /// Marks the pages that the ConfigurationForm hosts.
    /// </summary>
    public interface IConfigurationContentPage
    {
    }
}
