using System;

namespace InstallerInfra.ActionStep
{
    /// <summary>
    /// One piece of work of a GenericActionStep. Its weight is its share of the step's progress
    /// bar. An exception counts as a failure with the exception's message; on a failure the
    /// rollback action, if any, runs.
    /// </summary>
    public class SingleActionPhase
    {
        private readonly Func<IGuiProgressView, ActionPhaseResult> m_action;
        private readonly Action m_rollbackAction;

        public SingleActionPhase(string name, int weight, Func<IGuiProgressView, ActionPhaseResult> action, Action rollbackAction = null)
        {
            Name = name;
            Weight = weight;
            m_action = action;
            m_rollbackAction = rollbackAction;
        }

        public SingleActionPhase(string name, int weight, Func<ActionPhaseResult> action, Action rollbackAction = null)
            : this(name, weight, progressView => action(), rollbackAction)
        {
        }

        public SingleActionPhase(string name, int weight, Action action)
            : this(name, weight, progressView =>
            {
                action();
                return new ActionPhaseResult(true);
            })
        {
        }

        public string Name { get; }

        public int Weight { get; }

        internal ActionPhaseResult Run(IGuiProgressView progressView)
        {
            ActionPhaseResult result;
            try
            {
                result = m_action(progressView);
            }
            catch (Exception exc)
            {
                result = new ActionPhaseResult(false, exc.Message);
            }
            if (!result.Succeeded)
            {
                m_rollbackAction?.Invoke();
            }
            return result;
        }
    }
}
