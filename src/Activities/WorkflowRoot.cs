using System.Workflow.ComponentModel;

namespace MIBERA.Workflow.Activities
{
    internal static class WorkflowRoot
    {
        /// <summary>
        /// Returns the workflow that holds the activity, whose properties the activities read and set.
        /// </summary>
        internal static Activity Of(Activity activity)
        {
            Activity root = activity;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            return root;
        }
    }
}
