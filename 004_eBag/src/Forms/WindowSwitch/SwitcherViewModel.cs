/*
 * Exposes the open windows found by an IWindowSwitcher to a WPF view, plus a command that
 * activates the selected one. Enumeration runs on a background task and each window is added on
 * the UI thread through the dispatcher. FlushWindows appends without clearing, so call
 * CleanWindows first to avoid duplicate entries.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace eBag.Forms.WindowSwitch
{
	public class SwitcherViewModel : ViewModel
	{
		private readonly IWindowSwitcher _switcher;
		private ObservableCollection<IWindow> windows;
		private IWindow selectedWindow;

		public IWindow SelectedWindow
		{
			get
			{
				return this.selectedWindow;
			}
			set
			{
				this.selectedWindow = value;
				base.RaisePropertyChangedEvent("SelectedWindow");
			}
		}

		public ICollectionView Windows
		{
			get
			{
				CollectionViewSource.GetDefaultView(this.windows).Filter = delegate (object item)
				{
					IWindow window = item as IWindow;
					if (window == null || string.IsNullOrWhiteSpace(window.Title))
					{
						return true;
					}
					return true;
				};
				ICollectionView defaultView = CollectionViewSource.GetDefaultView(this.windows);
				// Reading Windows selects the first item when nothing is current and copies the
				// current item into SelectedWindow, raising its change event on every read.
				if (defaultView.CurrentItem == null && !defaultView.IsEmpty)
				{
					defaultView.MoveCurrentToFirst();
				}
				this.SelectedWindow = (defaultView.CurrentItem as IWindow);
				return defaultView;
			}
		}

		public ICommand Activate
		{
			get;
			private set;
		}

		public SwitcherViewModel(IWindowSwitcher iswitcher)
		{
			this._switcher = iswitcher;
			this.windows = new ObservableCollection<IWindow>();
			Task.Run(delegate ()
			{
				this._switcher.GetWindows(delegate (IWindow window)
				{
					// Invoke blocks the background task until the add has run, since a collection
					// bound to the view must change on the UI thread.
					Application.Current.Dispatcher.Invoke(delegate ()
					{
						this.windows.Add(window);
					});
				});
				RaisePropertyChangedEvent("FilterState");
			});
			this.Activate = new LambdaCommand(delegate (object _)
			{
				this._switcher.ActivateWindow(this.SelectedWindow);
			}, (object _) => this.SelectedWindow != null);
		}

		public void CleanWindows()
		{
			this.windows.Clear();
		}

		public void FlushWindows()
		{
			Task.Run(delegate ()
			{
				this._switcher.GetWindows(delegate (IWindow window)
				{
					Application.Current.Dispatcher.Invoke(delegate ()
					{
						this.windows.Add(window);
					});
				});
				RaisePropertyChangedEvent("FilterState");
			});
		}
	}
}
