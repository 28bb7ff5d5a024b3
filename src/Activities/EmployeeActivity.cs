/*
 * Finds the outermost activity and reads its Document property by name. It then hands this
 * activity's four settings to SendTo and closes at once, without waiting.
 */
using System.Workflow.ComponentModel;
using MIBERA.Workflow.DocumentBase;

namespace MIBERA.Workflow.Activities
{
    /// <summary>
    /// Sends the root workflow's Document to one employee.
    /// </summary>
    public class EmployeeActivity : Activity
    {
        public bool AllowEditOnForm { get; set; }

        public string EmployeeName { get; set; }

        public string UserEmail { get; set; }

        public string UserName { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Activity root = WorkflowRoot.Of(this);
            // The root type must have a dependency property named Document.
            IDocument document = (IDocument)root.GetValue(DependencyProperty.FromName("Document", root.GetType()));
            document.SendTo(UserName, EmployeeName, UserEmail, AllowEditOnForm);
            return ActivityExecutionStatus.Closed;
        }
    }
}
