// Stand-in for the Windows Workflow Foundation 3 rules engine (System.Workflow.Activities.Rules),
// which runs only on .NET Framework on Windows. It evaluates only what the workflow's rules file uses.
using System;
using System.IO;
using System.Workflow.ComponentModel;
using System.Xml.Linq;

namespace System.Workflow.Activities.Rules
{
    /// <summary>
    /// Evaluates the RuleExpressionCondition named ConditionName from the embedded
    /// "&lt;root workflow type&gt;.rules" resource: one ValueEquality of a property of "this" and a
    /// primitive value.
    /// </summary>
    public class RuleConditionReference : ActivityCondition
    {
        public string ConditionName { get; set; }

        public override bool Evaluate(Activity activity)
        {
            Activity root = activity;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            Type rootType = root.GetType();
            XDocument rules;
            using (Stream stream = rootType.Assembly.GetManifestResourceStream(rootType.FullName + ".rules"))
            {
                rules = XDocument.Load(stream);
            }
            foreach (XElement condition in rules.Descendants())
            {
                if (condition.Name.LocalName == "RuleExpressionCondition" && (string)condition.Attribute("Name") == ConditionName)
                {
                    XElement comparison = Descendant(condition, "CodeBinaryOperatorExpression");
                    if ((string)comparison.Attribute("Operator") != "ValueEquality")
                    {
                        throw new NotSupportedException("Only ValueEquality is supported.");
                    }
                    string propertyName = (string)Descendant(comparison, "CodePropertyReferenceExpression").Attribute("PropertyName");
                    return object.Equals(rootType.GetProperty(propertyName).GetValue(root), Descendant(comparison, "CodePrimitiveExpression").Value);
                }
            }
            throw new InvalidOperationException("No rule condition is named " + ConditionName + ".");
        }

        private static XElement Descendant(XElement scope, string localName)
        {
            foreach (XElement element in scope.Descendants())
            {
                if (element.Name.LocalName == localName)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
