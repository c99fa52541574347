/*
 * Wraps an action and an optional predicate as a WPF command whose enabled state is re-queried
 * through CommandManager.
 */
using System;
using System.Windows.Input;

namespace eBag.Forms.WindowSwitch
{
	public class LambdaCommand : ICommand
	{
		private Action<object> action;
		private Func<object, bool> predicate;

		public LambdaCommand(Action<object> _action, Func<object, bool> _predicate = null)
		{
			this.action = _action ?? throw new ArgumentNullException("_action");
			// A missing predicate means always executable; a missing action throws at
			// construction.
			this.predicate = _predicate ?? ((object _) => true);
		}

		event EventHandler ICommand.CanExecuteChanged
		{
			add
			{
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(object parameter)
		{
			return predicate(parameter);
		}

		public void Execute(object parameter)
		{
			action(parameter);
		}
	}
}
