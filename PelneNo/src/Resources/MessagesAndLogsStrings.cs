namespace PelneNo.Resources
{
    /// <summary>
    /// Names the message and log texts (MessagesAndLogsStrings.resx) that RevizeResources reads.
    /// </summary>
    internal class MessagesAndLogsStrings
    {
    }
}
