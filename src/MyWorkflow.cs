/*
 * Runs a fixed approval process for a web form. Each instance first runs a page-import step tied
 * to the form's btnSubmit button, which carries eleven string parameters. An if/else then picks
 * one of two approval paths, and two more employee steps follow in order. Each path assigns an
 * employee, then waits for either an approve or a reject event. Approval hands off to a further
 * employee, while rejection ends the whole instance, so the two closing employee steps run only
 * after an approval.
 */
namespace MIBERA
{
    
    
    [System.Workflow.ComponentModel.Compiler.WorkflowMarkupSourceAttribute("C:\\inetpub\\wwwroot\\Workflow\\Runtime\\CurrentWorkflows\\CInetpubwwwrootWorkflowWebUserFormsinform" +
        "ationtechnologyform98d2fornewemployee.aspx.btnSubmit.xoml", "C50B05203D6074C6B8B7BC688E742DD2")]
    public class MyWorkflow : MIBERA.Workflow.Activities.SquentialWF
    {
        
        /// <summary>
        /// These fields are assigned and nested only in InitializeComponent, and each activity's
        /// Name matches its field name, which keeps names unique within the tree.
        /// </summary>
        private System.Workflow.ComponentModel.TerminateActivity terminateActivity2;
        private MIBERA.Workflow.Activities.RejectDocumentActivity rejectDocumentActivity2;
        private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity2;
        private MIBERA.Workflow.Activities.ApproveDocumentActivity approveDocumentActivity2;
        private System.Workflow.ComponentModel.TerminateActivity terminateActivity1;
        private MIBERA.Workflow.Activities.RejectDocumentActivity rejectDocumentActivity1;
        private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity3;
        private MIBERA.Workflow.Activities.ApproveDocumentActivity approveDocumentActivity1;
        private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity4;
        private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity3;
        private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity2;
        private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity1;
        private System.Workflow.Activities.ListenActivity listenActivity2;
        private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity1;
        private System.Workflow.Activities.ListenActivity listenActivity1;
        private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity6;
        private System.Workflow.Activities.IfElseBranchActivity ifElseBranchActivity2;
        private System.Workflow.Activities.IfElseBranchActivity ifElseBranchActivity1;
        private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity5;
        private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity4;
        private System.Workflow.Activities.IfElseActivity ifElseActivity1;
        private MIBERA.Workflow.Activities.ImportPageActivity importPageActivity1;
        
        /// <summary>
        /// The runtime needs the full activity tree before it can start an instance, so the
        /// constructor builds it right away.
        /// </summary>
        public MyWorkflow()
        {
            // Until this call returns, every activity field is still null.
            InitializeComponent();
        }
        
        /// <summary>
        /// Sets CanModifyActivities to true so children can be added, and back to false at the end
        /// to lock the tree. Leaf steps are configured first, then wrapped into event-driven
        /// branches, listens, if/else branches and finally the root. The first if/else branch runs
        /// when rule condition Condition4 holds; the second has no condition, so it runs otherwise.
        /// In each listen, whichever approve or reject event arrives first wins and the other
        /// branch is cancelled. Root order is the import page, the if/else, employeeActivity4, then
        /// employeeActivity5.
        /// </summary>
        private void InitializeComponent()
        {
            base.CanModifyActivities = true;
            System.Workflow.Activities.Rules.RuleConditionReference branchCondition = new System.Workflow.Activities.Rules.RuleConditionReference();
            
            terminateActivity2 = new System.Workflow.ComponentModel.TerminateActivity();
            rejectDocumentActivity2 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
            employeeActivity2 = new MIBERA.Workflow.Activities.EmployeeActivity();
            approveDocumentActivity2 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
            terminateActivity1 = new System.Workflow.ComponentModel.TerminateActivity();
            rejectDocumentActivity1 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
            employeeActivity3 = new MIBERA.Workflow.Activities.EmployeeActivity();
            approveDocumentActivity1 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
            eventDrivenActivity4 = new System.Workflow.Activities.EventDrivenActivity();
            eventDrivenActivity3 = new System.Workflow.Activities.EventDrivenActivity();
            eventDrivenActivity2 = new System.Workflow.Activities.EventDrivenActivity();
            eventDrivenActivity1 = new System.Workflow.Activities.EventDrivenActivity();
            listenActivity2 = new System.Workflow.Activities.ListenActivity();
            employeeActivity1 = new MIBERA.Workflow.Activities.EmployeeActivity();
            listenActivity1 = new System.Workflow.Activities.ListenActivity();
            employeeActivity6 = new MIBERA.Workflow.Activities.EmployeeActivity();
            ifElseBranchActivity2 = new System.Workflow.Activities.IfElseBranchActivity();
            ifElseBranchActivity1 = new System.Workflow.Activities.IfElseBranchActivity();
            employeeActivity5 = new MIBERA.Workflow.Activities.EmployeeActivity();
            employeeActivity4 = new MIBERA.Workflow.Activities.EmployeeActivity();
            ifElseActivity1 = new System.Workflow.Activities.IfElseActivity();
            importPageActivity1 = new MIBERA.Workflow.Activities.ImportPageActivity();
            
            terminateActivity2.Name = "terminateActivity2";
            SetupReject(rejectDocumentActivity2, "rejectDocumentActivity2");
            SetupEmployee(employeeActivity2, "employeeActivity2", "Sample Reviewer B", "reviewer.b@company.example", "REVIEWERB");
            SetupApprove(approveDocumentActivity2, "approveDocumentActivity2");
            terminateActivity1.Name = "terminateActivity1";
            SetupReject(rejectDocumentActivity1, "rejectDocumentActivity1");
            SetupEmployee(employeeActivity3, "employeeActivity3", "Sample Reviewer A", "reviewer.a@company.example", "REVIEWERA");
            SetupApprove(approveDocumentActivity1, "approveDocumentActivity1");
            
            eventDrivenActivity4.Activities.Add(rejectDocumentActivity2);
            eventDrivenActivity4.Activities.Add(terminateActivity2);
            eventDrivenActivity4.Name = "eventDrivenActivity4";
            eventDrivenActivity3.Activities.Add(approveDocumentActivity2);
            eventDrivenActivity3.Activities.Add(employeeActivity2);
            eventDrivenActivity3.Name = "eventDrivenActivity3";
            eventDrivenActivity2.Activities.Add(rejectDocumentActivity1);
            eventDrivenActivity2.Activities.Add(terminateActivity1);
            eventDrivenActivity2.Name = "eventDrivenActivity2";
            eventDrivenActivity1.Activities.Add(approveDocumentActivity1);
            eventDrivenActivity1.Activities.Add(employeeActivity3);
            eventDrivenActivity1.Name = "eventDrivenActivity1";
            
            listenActivity2.Activities.Add(eventDrivenActivity3);
            listenActivity2.Activities.Add(eventDrivenActivity4);
            listenActivity2.Name = "listenActivity2";
            employeeActivity1.AllowEditOnForm = true;
            SetupEmployee(employeeActivity1, "employeeActivity1", "Sample Approver C", "approver.c@company.example", "APPROVERC");
            listenActivity1.Activities.Add(eventDrivenActivity1);
            listenActivity1.Activities.Add(eventDrivenActivity2);
            listenActivity1.Name = "listenActivity1";
            SetupEmployee(employeeActivity6, "employeeActivity6", "Sample Approver D", "approver.d@company.example", "APPROVERD");
            
            ifElseBranchActivity2.Activities.Add(employeeActivity1);
            ifElseBranchActivity2.Activities.Add(listenActivity2);
            ifElseBranchActivity2.Name = "ifElseBranchActivity2";
            ifElseBranchActivity1.Activities.Add(employeeActivity6);
            ifElseBranchActivity1.Activities.Add(listenActivity1);
            branchCondition.ConditionName = "Condition4";
            ifElseBranchActivity1.Condition = branchCondition;
            ifElseBranchActivity1.Name = "ifElseBranchActivity1";
            
            SetupEmployee(employeeActivity5, "employeeActivity5", "Sample Processor E", "processor.e@company.example", "PROCESSORE");
            SetupEmployee(employeeActivity4, "employeeActivity4", "Sample Reviewer A", "reviewer.a@company.example", "REVIEWERA");
            
            ifElseActivity1.Activities.Add(ifElseBranchActivity1);
            ifElseActivity1.Activities.Add(ifElseBranchActivity2);
            ifElseActivity1.Name = "ifElseActivity1";
            
            System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter> formParameters = new System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter>();
            formParameters.Add(CreateParameter("ctrlname"));
            formParameters.Add(CreateParameter("wfTextBoxOnly12714"));
            formParameters.Add(CreateParameter("wfTextBoxOnly12741"));
            formParameters.Add(CreateParameter("wfTextBoxOnly12706"));
            formParameters.Add(CreateParameter("wfTextBoxOnly12718"));
            formParameters.Add(CreateParameter("wfTextBoxOnly12742"));
            formParameters.Add(CreateParameter("chkDelete"));
            formParameters.Add(CreateParameter("wfCheckBoxList12745"));
            formParameters.Add(CreateParameter("wfCheckBoxList12840"));
            formParameters.Add(CreateParameter("ctrlBranchText"));
            formParameters.Add(CreateParameter("ctrlBranchValue"));
            
            importPageActivity1.ActionButton = "btnSubmit";
            importPageActivity1.DynamicProperties = formParameters;
            importPageActivity1.FilePath = "C:\\inetpub\\wwwroot\\Workflow\\web\\userforms\\informationtechnologyform98d2fornewemployee.aspx";
            importPageActivity1.Name = "importPageActivity1";
            
            base.Activities.Add(importPageActivity1);
            base.Activities.Add(ifElseActivity1);
            base.Activities.Add(employeeActivity4);
            base.Activities.Add(employeeActivity5);
            base.Category = MIBERA.Workflow.DocumentBase.Category.General;
            base.Name = "MyWorkflow";
            base.CanModifyActivities = false;
        }
        
        /// <summary>
        /// Returns a String-typed parameter whose value starts as an empty string. Every parameter
        /// handed to the import step is built here, and each of those names also names a string
        /// dependency property on this class.
        /// </summary>
        private static MIBERA.Workflow.Activities.Parameter CreateParameter(string name)
        {
            MIBERA.Workflow.Activities.Parameter parameter = new MIBERA.Workflow.Activities.Parameter();
            parameter.Name = name;
            parameter.Type = MIBERA.Workflow.Activities.ParameterType.String;
            parameter.Value = "";
            return parameter;
        }
        
        /// <summary>
        /// Copies the display name, activity name, email and user name onto an employee step
        /// without checking them. employeeActivity3 and employeeActivity4 get identical employee
        /// values, so the same person appears after approval on the first branch and again in the
        /// closing steps.
        /// </summary>
        private static void SetupEmployee(MIBERA.Workflow.Activities.EmployeeActivity activity, string name, string employeeName, string userEmail, string userName)
        {
            activity.EmployeeName = employeeName;
            activity.Name = name;
            activity.UserEmail = userEmail;
            activity.UserName = userName;
        }
        
        /// <summary>
        /// Points an approve step at the RaiseApproveDocumentWorkflowEvent event of
        /// IDocumentService, with no document attached at setup. Inside a listen branch this step
        /// must come first, since the branch waits on it before its follower runs.
        /// </summary>
        private static void SetupApprove(MIBERA.Workflow.Activities.ApproveDocumentActivity activity, string name)
        {
            activity.ActionTitle = "Approve";
            activity.Document = null;
            activity.EventName = "RaiseApproveDocumentWorkflowEvent";
            activity.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            activity.Name = name;
        }
        
        /// <summary>
        /// Works like SetupApprove but with the reject event and title; in both listens, the reject
        /// step is followed by a terminate activity.
        /// </summary>
        private static void SetupReject(MIBERA.Workflow.Activities.RejectDocumentActivity activity, string name)
        {
            activity.ActionTitle = "Reject";
            activity.Document = null;
            activity.EventName = "RaiseRejectDocumentWorkflowEvent";
            activity.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            activity.Name = name;
        }
        
        /// <summary>
        /// Registered against MyWorkflow, so the value lives in the instance's property store
        /// through GetValue and SetValue instead of a field. Every property below follows the same
        /// pattern.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty WFInstanceIDProperty = System.Workflow.ComponentModel.DependencyProperty.Register("WFInstanceID", typeof(System.Guid), typeof(MyWorkflow));
        
        public System.Guid WFInstanceID
        {
            get
            {
                return ((System.Guid)(base.GetValue(MyWorkflow.WFInstanceIDProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.WFInstanceIDProperty, value);
            }
        }
        
        /// <summary>
        /// Reads back whatever is stored under InitiatorProperty and casts it to string.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty InitiatorProperty = System.Workflow.ComponentModel.DependencyProperty.Register("Initiator", typeof(string), typeof(MyWorkflow));
        
        public string Initiator
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.InitiatorProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.InitiatorProperty, value);
            }
        }
        
        /// <summary>
        /// Workflow-level document typed as IDocument, separate from the Document values that
        /// SetupApprove and SetupReject set to null on each event step.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty DocumentProperty = System.Workflow.ComponentModel.DependencyProperty.Register("Document", typeof(MIBERA.Workflow.DocumentBase.IDocument), typeof(MyWorkflow));
        
        public MIBERA.Workflow.DocumentBase.IDocument Document
        {
            get
            {
                return ((MIBERA.Workflow.DocumentBase.IDocument)(base.GetValue(MyWorkflow.DocumentProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.DocumentProperty, value);
            }
        }
        
        /// <summary>
        /// Pairs with ctrlBranchText below; both names appear in the import step's parameter list.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty ctrlBranchValueProperty = System.Workflow.ComponentModel.DependencyProperty.Register("ctrlBranchValue", typeof(string), typeof(MyWorkflow));
        
        public string ctrlBranchValue
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.ctrlBranchValueProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.ctrlBranchValueProperty, value);
            }
        }
        
        public static System.Workflow.ComponentModel.DependencyProperty ctrlBranchTextProperty = System.Workflow.ComponentModel.DependencyProperty.Register("ctrlBranchText", typeof(string), typeof(MyWorkflow));
        
        public string ctrlBranchText
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.ctrlBranchTextProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.ctrlBranchTextProperty, value);
            }
        }
        
        /// <summary>
        /// Stored as a single string, as is every form-value property on this class, so any list
        /// selection must come in as one string.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty wfCheckBoxList12840Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfCheckBoxList12840", typeof(string), typeof(MyWorkflow));
        
        public string wfCheckBoxList12840
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfCheckBoxList12840Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfCheckBoxList12840Property, value);
            }
        }
        
        /// <summary>
        /// Same shape as wfCheckBoxList12840 and likewise listed among the import parameters.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty wfCheckBoxList12745Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfCheckBoxList12745", typeof(string), typeof(MyWorkflow));
        
        public string wfCheckBoxList12745
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfCheckBoxList12745Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfCheckBoxList12745Property, value);
            }
        }
        
        /// <summary>
        /// Declared as a string, not a bool, which matches the String type given to its parameter.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty chkDeleteProperty = System.Workflow.ComponentModel.DependencyProperty.Register("chkDelete", typeof(string), typeof(MyWorkflow));
        
        public string chkDelete
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.chkDeleteProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.chkDeleteProperty, value);
            }
        }
        
        /// <summary>
        /// Each of the five wfTextBoxOnly properties shares its name with one import parameter;
        /// their order here differs from the list order, which does not matter because lookups go
        /// through the registered property object.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty wfTextBoxOnly12742Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12742", typeof(string), typeof(MyWorkflow));
        
        public string wfTextBoxOnly12742
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly12742Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfTextBoxOnly12742Property, value);
            }
        }
        
        public static System.Workflow.ComponentModel.DependencyProperty wfTextBoxOnly12718Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12718", typeof(string), typeof(MyWorkflow));
        
        public string wfTextBoxOnly12718
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly12718Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfTextBoxOnly12718Property, value);
            }
        }
        
        public static System.Workflow.ComponentModel.DependencyProperty wfTextBoxOnly12706Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12706", typeof(string), typeof(MyWorkflow));
        
        public string wfTextBoxOnly12706
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly12706Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfTextBoxOnly12706Property, value);
            }
        }
        
        public static System.Workflow.ComponentModel.DependencyProperty wfTextBoxOnly12741Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12741", typeof(string), typeof(MyWorkflow));
        
        public string wfTextBoxOnly12741
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly12741Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfTextBoxOnly12741Property, value);
            }
        }
        
        public static System.Workflow.ComponentModel.DependencyProperty wfTextBoxOnly12714Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12714", typeof(string), typeof(MyWorkflow));
        
        public string wfTextBoxOnly12714
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly12714Property)));
            }
            set
            {
                base.SetValue(MyWorkflow.wfTextBoxOnly12714Property, value);
            }
        }
        
        /// <summary>
        /// Named in the first entry of the parameter list even though it is declared last;
        /// declaration order has no effect on how its value is stored or read.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty ctrlnameProperty = System.Workflow.ComponentModel.DependencyProperty.Register("ctrlname", typeof(string), typeof(MyWorkflow));
        
        public string ctrlname
        {
            get
            {
                return ((string)(base.GetValue(MyWorkflow.ctrlnameProperty)));
            }
            set
            {
                base.SetValue(MyWorkflow.ctrlnameProperty, value);
            }
        }
    }
}
