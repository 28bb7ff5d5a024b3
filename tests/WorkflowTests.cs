/*
 * Calls Example.Program.Main in process, with posted fields as arguments and answers fed through
 * Console. It then checks the printed lines. Run swaps Console.In and Console.Out and restores
 * both in finally, so later tests and the runner get the real streams back.
 */
using System;
using System.IO;
using Xunit;

namespace MIBERA.Workflow.Tests
{
    /// <summary>
    /// Runs the example host as a user would: posted fields as arguments, answers on standard input.
    /// </summary>
    public class WorkflowTests
    {
        private const string ApproverD = "Sent to Sample Approver D <approver.d@company.example> as APPROVERD";
        private const string ApproverC = "Sent to Sample Approver C <approver.c@company.example> as APPROVERC, who may edit the form";
        private const string ReviewerA = "Sent to Sample Reviewer A <reviewer.a@company.example> as REVIEWERA";
        private const string ReviewerB = "Sent to Sample Reviewer B <reviewer.b@company.example> as REVIEWERB";
        private const string ProcessorE = "Sent to Sample Processor E <processor.e@company.example> as PROCESSORE";

        private static string[] Run(string input, params string[] args)
        {
            TextReader standardInput = Console.In;
            TextWriter standardOutput = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                Example.Program.Main(args);
            }
            finally
            {
                Console.SetIn(standardInput);
                Console.SetOut(standardOutput);
            }
            // Empty lines are dropped, so lines[lines.Length - 1] is the last printed text, such
            // as "Completed".
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string[] Sends(string[] lines)
        {
            // Keeps only the SendTo lines, in order, so each test can compare the route step by
            // step.
            return Array.FindAll(lines, delegate(string line) { return line.StartsWith("Sent to "); });
        }

        [Fact]
        public void RuleRouteApprovedRunsEveryStepInOrderAndCompletes()
        {
            // ctrlBranchValue=1 routes to Approver D. After approval the route sends to Reviewer A
            // twice and then to Processor E.
            string[] lines = Run("approve\n", "ctrlBranchValue=1", "wfTextBoxOnly12714=Jane Doe");

            Assert.Equal(new string[] { ApproverD, ReviewerA, ReviewerA, ProcessorE }, Sends(lines));
            Assert.Contains("wfTextBoxOnly12714 = Jane Doe", lines);
            // chkDelete was not posted, so it ends as an empty string and prints with nothing
            // after "= ".
            Assert.Contains("chkDelete = ", lines);
            Assert.Equal("Completed", lines[lines.Length - 1]);
        }

        [Fact]
        public void OtherRouteApprovedGoesThroughApproverCAndReviewerB()
        {
            // An empty branch value takes the other route, through Approver C, who may edit, and
            // then Reviewer B.
            string[] lines = Run("approve\n", "ctrlBranchValue=");

            Assert.Equal(new string[] { ApproverC, ReviewerB, ReviewerA, ProcessorE }, Sends(lines));
            Assert.Equal("Completed", lines[lines.Length - 1]);
        }

        [Theory]
        [InlineData("1", ApproverD)]
        [InlineData("", ApproverC)]
        public void RejectAfterAnOtherAnswerTerminatesWithNoLaterStep(string branchValue, string approver)
        {
            // "maybe" only brings a second prompt. The rejection then terminates the instance
            // before any step after the first approver.
            string[] lines = Run("maybe\nreject\n", "ctrlBranchValue=" + branchValue);

            Assert.Equal(new string[] { approver }, Sends(lines));
            Assert.Equal(2, Array.FindAll(lines, delegate(string line) { return line == "approve or reject?"; }).Length);
            Assert.StartsWith("Terminated: ", lines[lines.Length - 1]);
        }

        [Fact]
        public void EndOfInputLeavesTheRouteWaitingAtItsFirstStep()
        {
            // With no input, the route stops after the first send and one prompt, and prints
            // neither Completed nor Terminated.
            string[] lines = Run("", "ctrlBranchValue=1");

            Assert.Equal(new string[] { ApproverD, "approve or reject?" }, lines);
        }
    }
}
