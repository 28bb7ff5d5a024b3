namespace MIBERA.Workflow.DocumentBase
{
    /// <summary>
    /// The posted page that moves through the route.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// The posted value of the field, or null when the page did not post it.
        /// </summary>
        string this[string fieldName] { get; }

        void SendTo(string userName, string employeeName, string userEmail, bool allowEditOnForm);
    }
}
