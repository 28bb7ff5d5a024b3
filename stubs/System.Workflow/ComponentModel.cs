// Stand-in for the Windows Workflow Foundation 3 engine (System.Workflow.ComponentModel), which runs
// only on .NET Framework on Windows. It holds only the members that the workflow and its library call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Workflow.Runtime;

namespace System.Workflow.ComponentModel
{
    public enum ActivityExecutionStatus
    {
        Executing,
        Closed
    }

    /// <summary>
    /// A named property whose value an activity keeps in its own store.
    /// </summary>
    public sealed class DependencyProperty
    {
        private static readonly List<DependencyProperty> registered = new List<DependencyProperty>();

        private readonly string name;
        private readonly Type ownerType;

        private DependencyProperty(string name, Type propertyType, Type ownerType)
        {
            this.name = name;
            this.ownerType = ownerType;
            PropertyType = propertyType;
        }

        internal Type PropertyType { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            if (Find(name, ownerType) != null)
            {
                throw new InvalidOperationException("The property " + name + " is already registered on " + ownerType.FullName + ".");
            }
            DependencyProperty property = new DependencyProperty(name, propertyType, ownerType);
            registered.Add(property);
            return property;
        }

        /// <summary>
        /// Returns the property registered under this name on the owner, or null.
        /// </summary>
        public static DependencyProperty FromName(string name, Type ownerType)
        {
            RuntimeHelpers.RunClassConstructor(ownerType.TypeHandle);
            return Find(name, ownerType);
        }

        private static DependencyProperty Find(string name, Type ownerType)
        {
            foreach (DependencyProperty property in registered)
            {
                if (property.name == name && property.ownerType == ownerType)
                {
                    return property;
                }
            }
            return null;
        }
    }

    public class Activity
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        /// <summary>
        /// Returns the stored value, or the type's default when none was set.
        /// </summary>
        public object GetValue(DependencyProperty dependencyProperty)
        {
            object value;
            if (values.TryGetValue(dependencyProperty, out value))
            {
                return value;
            }
            return dependencyProperty.PropertyType.IsValueType ? Activator.CreateInstance(dependencyProperty.PropertyType) : null;
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            values[dependencyProperty] = value;
        }

        /// <summary>
        /// Runs the activity. It returns Executing while it waits, and is called again once the
        /// instance gets the event it waits for.
        /// </summary>
        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }
    }

    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; private set; }

        protected internal bool CanModifyActivities { get; set; }
    }

    /// <summary>
    /// The children of a composite; adding one makes the composite its parent.
    /// </summary>
    public sealed class ActivityCollection : Collection<Activity>
    {
        private readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Activity item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public sealed class ActivityExecutionContext
    {
        internal ActivityExecutionContext(WorkflowInstance instance)
        {
            Instance = instance;
        }

        internal WorkflowInstance Instance { get; private set; }
    }

    public abstract class ActivityCondition
    {
        public abstract bool Evaluate(Activity activity);
    }

    /// <summary>
    /// Ends the instance; the runtime then raises WorkflowTerminated.
    /// </summary>
    public sealed class TerminateActivity : Activity
    {
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            throw new WorkflowTerminatedException(Name + " terminated the instance.");
        }
    }

    public class WorkflowTerminatedException : Exception
    {
        public WorkflowTerminatedException(string message) : base(message)
        {
        }
    }
}

namespace System.Workflow.ComponentModel.Compiler
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkflowMarkupSourceAttribute : Attribute
    {
        public WorkflowMarkupSourceAttribute(string fileName, string md5Digest)
        {
        }
    }
}
