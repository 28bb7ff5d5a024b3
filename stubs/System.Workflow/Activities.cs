// Stand-in for the Windows Workflow Foundation 3 engine (System.Workflow.Activities), which runs only
// on .NET Framework on Windows. It holds only the members that the workflow and its library call.
using System;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace System.Workflow.Activities
{
    /// <summary>
    /// Runs its children in order; called again, it resumes at the child that waited.
    /// </summary>
    public class SequenceActivity : CompositeActivity
    {
        private int next;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            for (; next < Activities.Count; next++)
            {
                if (Activities[next].Execute(executionContext) == ActivityExecutionStatus.Executing)
                {
                    return ActivityExecutionStatus.Executing;
                }
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    public class SequentialWorkflowActivity : SequenceActivity
    {
    }

    public sealed class EventDrivenActivity : SequenceActivity
    {
    }

    public sealed class IfElseBranchActivity : SequenceActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    /// <summary>
    /// Runs the first branch whose condition is null or true.
    /// </summary>
    public sealed class IfElseActivity : CompositeActivity
    {
        private Activity chosen;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            for (int index = 0; chosen == null && index < Activities.Count; index++)
            {
                IfElseBranchActivity branch = (IfElseBranchActivity)Activities[index];
                if (branch.Condition == null || branch.Condition.Evaluate(branch))
                {
                    chosen = branch;
                }
            }
            return chosen == null ? ActivityExecutionStatus.Closed : chosen.Execute(executionContext);
        }
    }

    /// <summary>
    /// Waits on the first child of each EventDrivenActivity. The branch whose event arrives first
    /// runs on; the others are dropped.
    /// </summary>
    public sealed class ListenActivity : CompositeActivity
    {
        private Activity chosen;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            foreach (EventDrivenActivity branch in Activities)
            {
                if (chosen == null && ((HandleExternalEventActivity)branch.Activities[0]).Received)
                {
                    chosen = branch;
                }
            }
            if (chosen != null)
            {
                return chosen.Execute(executionContext);
            }
            foreach (EventDrivenActivity branch in Activities)
            {
                branch.Activities[0].Execute(executionContext);
            }
            return ActivityExecutionStatus.Executing;
        }
    }

    /// <summary>
    /// Waits until the instance gets the event EventName of InterfaceType.
    /// </summary>
    public class HandleExternalEventActivity : Activity
    {
        public string EventName { get; set; }

        public Type InterfaceType { get; set; }

        internal bool Received { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            if (Received)
            {
                return ActivityExecutionStatus.Closed;
            }
            executionContext.Instance.Waiting.Add(this);
            return ActivityExecutionStatus.Executing;
        }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; private set; }
    }

    /// <summary>
    /// Hands the events of host services to the workflow instances that wait for them.
    /// </summary>
    public class ExternalDataExchangeService
    {
        internal WorkflowRuntime Runtime { get; set; }

        /// <summary>
        /// Subscribes to every event of the service's [ExternalDataExchange] interfaces.
        /// </summary>
        public void AddService(object service)
        {
            foreach (Type contract in service.GetType().GetInterfaces())
            {
                if (!contract.IsDefined(typeof(ExternalDataExchangeAttribute), false))
                {
                    continue;
                }
                foreach (EventInfo contractEvent in contract.GetEvents())
                {
                    EventHandler<ExternalDataEventArgs> handler = delegate(object sender, ExternalDataEventArgs e)
                    {
                        Deliver(contract, contractEvent.Name, e);
                    };
                    contractEvent.AddEventHandler(service, handler);
                }
            }
        }

        private void Deliver(Type contract, string eventName, ExternalDataEventArgs e)
        {
            WorkflowInstance instance;
            if (!Runtime.Instances.TryGetValue(e.InstanceId, out instance) || !instance.Deliver(contract, eventName))
            {
                throw new InvalidOperationException("Workflow instance " + e.InstanceId + " is not waiting for " + eventName + ".");
            }
        }
    }
}
