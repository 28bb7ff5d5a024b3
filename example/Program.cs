/*
 * Turns NAME=VALUE arguments into a PostedPage, starts MyWorkflow with it and the current user as
 * Initiator, then relays approve and reject answers from standard input through DocumentService
 * events. The exchange service hooks those events and finds the waiting instance by its id through
 * the runtime. The completed and terminated handlers print the outcome and set ended, which stops
 * the prompt loop.
 */
using System;
using System.Collections.Generic;
using System.Workflow.Activities;
using System.Workflow.Runtime;
using MIBERA;
using MIBERA.Workflow.DocumentBase;

namespace Example
{
    /// <summary>
    /// The web host's part: posts the form, starts MyWorkflow and passes each approver's answer on.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Each argument NAME=VALUE is a posted field. While the instance waits, it asks
        /// "approve or reject?" on standard input; the end of input ends the program.
        /// </summary>
        public static void Main(string[] args)
        {
            PostedPage page = new PostedPage();
            foreach (string argument in args)
            {
                // The name runs up to the first '=', so "a=b=c" sets field a to "b=c"; a repeated
                // name keeps its last value.
                int split = argument.IndexOf('=');
                page.Fields[argument.Substring(0, split)] = argument.Substring(split + 1);
            }

            WorkflowRuntime runtime = new WorkflowRuntime();
            ExternalDataExchangeService exchange = new ExternalDataExchangeService();
            runtime.AddService(exchange);
            DocumentService documentService = new DocumentService();
            // Adding the service subscribes the exchange to both of its events, which Approve and
            // Reject raise; without this step, those events have no handler.
            exchange.AddService(documentService);
            // The instance runs on this thread, so either handler sets this from inside Start,
            // Approve or Reject, before the loop reads it again.
            bool ended = false;
            runtime.WorkflowCompleted += delegate(object sender, WorkflowCompletedEventArgs e)
            {
                foreach (KeyValuePair<string, object> output in e.OutputParameters)
                {
                    // Only string outputs are printed, so the PostedPage passed as Document is
                    // skipped; an empty string prints as "chkDelete = ".
                    if (output.Value is string)
                    {
                        Console.WriteLine(output.Key + " = " + output.Value);
                    }
                }
                Console.WriteLine("Completed");
                ended = true;
            };
            runtime.WorkflowTerminated += delegate(object sender, WorkflowTerminatedEventArgs e)
            {
                Console.WriteLine("Terminated: " + e.Exception.Message);
                ended = true;
            };

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // Each key must name a public property of MyWorkflow, because CreateWorkflow sets the
            // properties by these names.
            parameters.Add("Document", page);
            parameters.Add("Initiator", Environment.UserName);
            WorkflowInstance instance = runtime.CreateWorkflow(typeof(MyWorkflow), parameters);
            instance.Start();
            // An answer other than approve or reject just asks again, so "maybe" followed by
            // "reject" prints the prompt twice.
            while (!ended)
            {
                Console.WriteLine("approve or reject?");
                string answer = Console.ReadLine();
                if (answer == null)
                {
                    // End of input leaves the instance waiting, and neither Completed nor
                    // Terminated is printed.
                    return;
                }
                if (answer == "approve")
                {
                    // If no activity is waiting for this event, the exchange throws
                    // InvalidOperationException, which leaves Main.
                    documentService.Approve(instance.InstanceId);
                }
                else if (answer == "reject")
                {
                    documentService.Reject(instance.InstanceId);
                }
            }
        }
    }

    /// <summary>
    /// The posted page; each send is printed.
    /// </summary>
    public class PostedPage : IDocument
    {
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

        public string this[string fieldName]
        {
            get
            {
                string value;
                // TryGetValue leaves value null for a field that was not posted, which is the null
                // the IDocument indexer promises.
                Fields.TryGetValue(fieldName, out value);
                return value;
            }
        }

        public void SendTo(string userName, string employeeName, string userEmail, bool allowEditOnForm)
        {
            Console.WriteLine("Sent to " + employeeName + " <" + userEmail + "> as " + userName + (allowEditOnForm ? ", who may edit the form" : ""));
        }
    }

    public class DocumentService : IDocumentService
    {
        public event EventHandler<ExternalDataEventArgs> RaiseApproveDocumentWorkflowEvent;

        public event EventHandler<ExternalDataEventArgs> RaiseRejectDocumentWorkflowEvent;

        public void Approve(Guid instanceId)
        {
            // This event is null until the exchange subscribes to it in AddService.
            RaiseApproveDocumentWorkflowEvent(this, new ExternalDataEventArgs(instanceId));
        }

        public void Reject(Guid instanceId)
        {
            RaiseRejectDocumentWorkflowEvent(this, new ExternalDataEventArgs(instanceId));
        }
    }
}
