// Stand-in for the Windows Workflow Foundation 3 engine (System.Workflow.Runtime), which runs only on
// .NET Framework on Windows. An instance runs on the caller's thread until it waits or ends.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime
    {
        internal readonly Dictionary<Guid, WorkflowInstance> Instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;

        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        /// <summary>
        /// This stub only links an ExternalDataExchangeService to the runtime and silently accepts
        /// anything else, even null. The real WorkflowRuntime keeps every service for GetService
        /// and throws ArgumentNullException on null.
        /// </summary>
        public void AddService(object service)
        {
            ExternalDataExchangeService exchange = service as ExternalDataExchangeService;
            if (exchange != null)
            {
                exchange.Runtime = this;
            }
        }

        /// <summary>
        /// Creates the workflow and sets the named public properties to the given values.
        /// </summary>
        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            Activity root = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues)
            {
                workflowType.GetProperty(argument.Key).SetValue(root, argument.Value);
            }
            WorkflowInstance instance = new WorkflowInstance(this, root);
            Instances.Add(instance.InstanceId, instance);
            return instance;
        }

        /// <summary>
        /// Drops the ended instance and raises WorkflowTerminated when it failed, else WorkflowCompleted.
        /// </summary>
        internal void Finish(WorkflowInstance instance, Activity root, Exception exception)
        {
            Instances.Remove(instance.InstanceId);
            if (exception != null)
            {
                if (WorkflowTerminated != null)
                {
                    WorkflowTerminated(this, new WorkflowTerminatedEventArgs(exception));
                }
                return;
            }
            Dictionary<string, object> outputs = new Dictionary<string, object>();
            foreach (PropertyInfo property in root.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                outputs.Add(property.Name, property.GetValue(root));
            }
            if (WorkflowCompleted != null)
            {
                WorkflowCompleted(this, new WorkflowCompletedEventArgs(outputs));
            }
        }
    }

    public class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;
        private readonly Activity root;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity root)
        {
            this.runtime = runtime;
            this.root = root;
            InstanceId = Guid.NewGuid();
            Waiting = new List<HandleExternalEventActivity>();
        }

        public Guid InstanceId { get; private set; }

        internal List<HandleExternalEventActivity> Waiting { get; private set; }

        public void Start()
        {
            Run();
        }

        /// <summary>
        /// Hands the event to the activity waiting for it and runs on; false when none waits for it.
        /// </summary>
        internal bool Deliver(Type interfaceType, string eventName)
        {
            foreach (HandleExternalEventActivity activity in Waiting)
            {
                if (activity.InterfaceType == interfaceType && activity.EventName == eventName)
                {
                    activity.Received = true;
                    Waiting.Clear();
                    Run();
                    return true;
                }
            }
            return false;
        }

        private void Run()
        {
            ActivityExecutionStatus status;
            try
            {
                status = root.Execute(new ActivityExecutionContext(this));
            }
            catch (Exception exception)
            {
                runtime.Finish(this, root, exception);
                return;
            }
            if (status == ActivityExecutionStatus.Closed)
            {
                runtime.Finish(this, root, null);
            }
        }
    }

    public class WorkflowCompletedEventArgs : EventArgs
    {
        internal WorkflowCompletedEventArgs(Dictionary<string, object> outputParameters)
        {
            OutputParameters = outputParameters;
        }

        public Dictionary<string, object> OutputParameters { get; private set; }
    }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
