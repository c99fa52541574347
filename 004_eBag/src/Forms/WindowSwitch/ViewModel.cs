/*
 * Raises PropertyChanged synchronously on whichever thread calls it, and does nothing when no
 * handler is attached.
 */
using System.ComponentModel;

namespace eBag.Forms.WindowSwitch
{
	public abstract class ViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChangedEvent(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
