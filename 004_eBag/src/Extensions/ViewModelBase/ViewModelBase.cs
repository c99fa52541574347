/*
 * Supplies WPF view models with change notification and a command built from delegates; both post
 * their events to the application dispatcher instead of raising them on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace eBag.Extensions.ViewModelBase
{
	public class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected bool SetProperty<T>(ref T storage, T Value, [CallerMemberName] string propertyName = null)
		{
			// object.Equals handles null on either side; an equal value is neither stored nor
			// announced, and false is returned.
			if (Equals(storage, Value))
			{
				return false;
			}
			storage = Value;
			OnPropertyChanged(propertyName);
			return true;
		}

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// InvokeAsync queues the event, so handlers run later on the UI thread even when this
			// is called from it; Application.Current must exist.
			Application.Current.Dispatcher.InvokeAsync(delegate
			{
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			});
		}
	}
	internal class DelegateCommand : IDelegateCommand, ICommand
	{
		private readonly Action<object> _execute;
		private readonly Func<object, bool> _canExecute;

		public event EventHandler CanExecuteChanged;

		public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
		{
			this._execute = execute;
			this._canExecute = canExecute;
		}

		public DelegateCommand(Action<object> execute)
		{
			this._execute = execute;
			// Without a predicate the command is always enabled.
			this._canExecute = new Func<object, bool>(AlwaysCanExecute);
		}

		public bool CanExecute(object parameter)
		{
			return this._canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			this._execute(parameter);
		}

		public void RaiseCanExecuteChanged()
		{
			Application.Current.Dispatcher.InvokeAsync(delegate
			{
				this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
			});
		}

		private bool AlwaysCanExecute(object param)
		{
			return true;
		}
	}
}
