using System;
using System.Collections.Generic;
using System.Linq;

namespace InstallerInfra
{
    /// <summary>
    /// Moves a MainWizardDialog through a list of steps. Each step starts with the buttons as the
    /// dialog first had them and is told which way the user was going. The wizard ends with true
    /// after the last step's Next, and with false on Cancel or when the window is closed, after
    /// the dialog's cancel action has run.
    /// </summary>
    public class WizardFlowController : IWizardActions
    {
        private readonly Action<bool> m_onEnd;
        private readonly MainWizardDialog m_dialog;
        private readonly string m_nextText;
        private readonly string m_prevText;
        private readonly string m_cancelText;
        private List<IGuiWizardStep> m_steps;
        private int m_currentIndex;
        private bool m_ended;

        public WizardFlowController(Action<bool> onEnd, MainWizardDialog dialog)
        {
            m_onEnd = onEnd;
            m_dialog = dialog;
            m_nextText = dialog.Next.Text;
            m_prevText = dialog.Prev.Text;
            m_cancelText = dialog.Cancel.Text;

            // A step that handles the buttons itself (to save its choices first) gets the click;
            // any other step leaves it to this controller.
            dialog.Next.Click += (sender, e) => GetCurrentActions().Next();
            dialog.Prev.Click += (sender, e) => GetCurrentActions().Prev();
            dialog.Cancel.Click += (sender, e) => GetCurrentActions().Cancel();
            dialog.FormClosing += (sender, e) =>
            {
                if (!m_ended)
                {
                    Cancel();
                }
            };
        }

        public void Start(List<IGuiWizardStep> steps)
        {
            m_steps = steps;
            m_dialog.SetStepNames(steps.Select(step => step.GetOptionalStepName()).Where(name => name != null));
            ShowStep(0, InstallerWizardDirection.Forward);
        }

        public void Next()
        {
            if (m_currentIndex == m_steps.Count - 1)
            {
                End(true);
            }
            else
            {
                ShowStep(m_currentIndex + 1, InstallerWizardDirection.Forward);
            }
        }

        public void Prev()
        {
            if (m_currentIndex > 0)
            {
                ShowStep(m_currentIndex - 1, InstallerWizardDirection.Backward);
            }
        }

        public void Cancel()
        {
            if (m_ended)
            {
                return;
            }
            m_dialog.CancelWizardAction?.Cancel();
            End(false);
        }

        private IWizardActions GetCurrentActions()
        {
            return m_steps[m_currentIndex] as IWizardActions ?? this;
        }

        private void End(bool completed)
        {
            m_ended = true;
            m_onEnd(completed);
        }

        private void ShowStep(int index, InstallerWizardDirection direction)
        {
            m_currentIndex = index;
            IGuiWizardStep step = m_steps[index];

            m_dialog.Next.Text = m_nextText;
            m_dialog.Prev.Text = m_prevText;
            m_dialog.Cancel.Text = m_cancelText;
            m_dialog.Next.Enabled = true;
            m_dialog.Prev.Enabled = index > 0;
            m_dialog.Cancel.Enabled = true;

            // A step without a name of its own belongs to the named step before it.
            string stepName = m_steps.Take(index + 1).Select(s => s.GetOptionalStepName()).LastOrDefault(name => name != null);
            m_dialog.ShowStep(step.GetView(), stepName);
            step.StartStep(m_dialog, this, direction);
        }
    }
}
