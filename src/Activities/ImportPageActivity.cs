using System.Collections.Generic;
using System.Workflow.ComponentModel;
using MIBERA.Workflow.DocumentBase;

namespace MIBERA.Workflow.Activities
{
    /// <summary>
    /// Copies each posted field named in DynamicProperties from the root workflow's Document into
    /// the workflow property of the same name.
    /// </summary>
    public class ImportPageActivity : Activity
    {
        public string ActionButton { get; set; }

        public List<Parameter> DynamicProperties { get; set; }

        public string FilePath { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Activity root = WorkflowRoot.Of(this);
            IDocument document = (IDocument)root.GetValue(DependencyProperty.FromName("Document", root.GetType()));
            foreach (Parameter parameter in DynamicProperties)
            {
                string posted = document[parameter.Name];
                root.SetValue(DependencyProperty.FromName(parameter.Name, root.GetType()), posted != null ? posted : parameter.Value);
            }
            return ActivityExecutionStatus.Closed;
        }
    }
}
