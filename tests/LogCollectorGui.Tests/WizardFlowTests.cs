using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CallHomeServerAPI;
using InstallerInfra;
using InstallerInfra.ActionStep;
using Ixdavan.Zalrolin.Common.LogCollection;
using Xunit;

namespace LogCollectorGui.Tests
{
    public class WizardFlowTests
    {
        [Fact]
        public void ActionStepsRunForwardAFalseConditionSkipsAndTheLastNextEndsWithTrue()
        {
            var ran = new List<string>();
            var dialog = new MainWizardDialog(false);
            bool? completed = null;
            var controller = new WizardFlowController(result => completed = result, dialog);
            var skipped = NewActionStep(ran, "skipped", false);
            skipped.StepCondition = () => false;
            dialog.Show();

            controller.Start(new List<IGuiWizardStep> { NewActionStep(ran, "first", false), skipped, NewActionStep(ran, "last", true) });
            TestSupport.WaitFor(() => dialog.Next.Enabled && ran.Contains("last"));
            dialog.Next.PerformClick();

            Assert.Equal(new[] { "first", "last" }, ran);
            Assert.True(completed);
            dialog.Dispose();
        }

        [Fact]
        public void AlertAndVpgStepsPassOverWhenNothingIsAvailableEitherWay()
        {
            var context = TestSupport.NewContext();
            var dialog = new MainWizardDialog(false);
            var controller = new WizardFlowController(result => { }, dialog);
            var connectionStep = new ZalrolinConnectionDetailsStep(context, true);
            var siteStep = new LogCollectorSiteSelectionStep(context);
            dialog.Show();
            controller.Start(new List<IGuiWizardStep> { connectionStep, new AlertSelectionStep(context), new LogCollectionVpgSelectionStep(context), siteStep });

            dialog.Next.PerformClick();
            Assert.NotNull(siteStep.Parent);
            dialog.Prev.PerformClick();
            Assert.NotNull(connectionStep.Parent);
            Assert.Null(siteStep.Parent);
            dialog.Dispose();
        }

        [Fact]
        public void AFailedPhaseStopsTheStepAndShowsItsMessage()
        {
            bool laterPhaseRan = false;
            var dialog = new MainWizardDialog(false);
            var controller = new WizardFlowController(result => { }, dialog);
            var step = new GenericActionStep(new List<SingleActionPhase>
            {
                new SingleActionPhase("Connecting", 1, progressView => throw new InvalidOperationException("server unreachable")),
                new SingleActionPhase("Later", 1, () => { laterPhaseRan = true; })
            }, "Connecting", "Connect", false);
            dialog.Show();

            controller.Start(new List<IGuiWizardStep> { new ZalrolinConnectionDetailsStep(TestSupport.NewContext(), true), step });
            dialog.Next.PerformClick();
            TestSupport.WaitFor(() => dialog.Prev.Enabled);

            Assert.Contains(TestSupport.Find<Label>(step), label => label.Text == "Connecting failed: server unreachable");
            Assert.False(laterPhaseRan);
            Assert.False(dialog.Next.Enabled);
            dialog.Dispose();
        }

        [Fact]
        public void CancelReportsTheAbortAndEndsTheWizardUnsuccessfully()
        {
            UseNewDataFolder();
            string cancelMessage = null;
            LogCollectionPhase? cancelPhase = null;
            var flow = NewFlow((context, message, phase) =>
            {
                cancelMessage = message;
                cancelPhase = phase;
                return true;
            });
            flow.MainDialog.Show();

            flow.MainDialog.Cancel.PerformClick();

            Assert.Equal("Process was aborted by user", cancelMessage);
            Assert.Equal(LogCollectionPhase.DownloadCanceled, cancelPhase);
            Assert.False(flow.Res);
        }

        [Fact]
        public void TheNextRunShowsTheSavedChoices()
        {
            UseNewDataFolder();
            var saved = LogCollectorGuiUserChoices.InitializeNewChoices(LogBundleFtpSite.US);
            saved.ZalrolinAddress = "zalrolin.example";
            saved.Organization = "Acme";
            saved.CaseNumber = 123456;
            new LogCollectorClientStorage().SaveLogCollectionData(saved);

            var flow = NewFlow((context, message, phase) => true);

            Assert.Equal("zalrolin.example", TestSupport.Find<TextBox>(flow.MainDialog, "addressTextBox").Text);
            Assert.Equal("Acme", TestSupport.Find<TextBox>(flow.MainDialog, "organizationTextBox").Text);
            Assert.Equal(123456m, TestSupport.Find<NumericUpDown>(flow.MainDialog, "caseNumberNumericUpDown").Value);
            flow.MainDialog.Dispose();
        }

        private static GenericActionStep NewActionStep(List<string> ran, string name, bool waitForNextWhenDone)
        {
            return new GenericActionStep(new List<SingleActionPhase> { new SingleActionPhase(name, 1, () => ran.Add(name)) }, name, name, waitForNextWhenDone);
        }

        private static void UseNewDataFolder()
        {
            Environment.SetEnvironmentVariable("localappdata", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
        }

        private static LogCollectorGuiFlow NewFlow(Func<LogCollectionGuiContext, string, LogCollectionPhase, bool> cancel)
        {
            var succeeded = new ActionPhaseResult(true);
            return new LogCollectorGuiFlow(context => succeeded, (progressView, context) => succeeded, (progressView, context) => succeeded, (progressView, context) => succeeded,
                (progressView, context) => succeeded, (progressView, context) => succeeded, context => succeeded, context => succeeded, cancel, (sites, requiredMB) => "");
        }
    }
}
