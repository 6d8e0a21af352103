/*
 * Adapts two delegates to ICommand: CanExecute returns true when no predicate is set, and Execute
 * does nothing when no action is set.
 */
using System;
using System.Windows.Input;

namespace ToolControlSystem
{
    public class SimpleCommand : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }
        public Action<object> ExecuteDelegate { get; set; }

        public bool CanExecute(object parameter)
        {
            if (CanExecuteDelegate != null)
                return CanExecuteDelegate(parameter);
            return true; // if there is no can execute default to true
        }

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to CommandManager.RequerySuggested ties re-evaluation to WPF's global
            // requery, so no method here raises the event itself.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public virtual void Execute()
        {
            ExecuteDelegate?.Invoke(null);
        }

        public virtual void Execute(object parameter)
        {
            ExecuteDelegate?.Invoke(parameter);
        }
    }
}
