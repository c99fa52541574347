/*
 * Lets derived classes store property values and notify bindings: SetProperty assigns only when
 * the value differs, then raises PropertyChanged on the WPF dispatcher thread.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ralsaTor {

    class BindableBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage,
                T Value,
                [CallerMemberName] string propertyName = null) {
            if (object.Equals(storage, Value)) {
                return false;
            }
            storage = Value;
            OnPropertyChanged(propertyName);
            return true;
        }
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null) {
            // Invoke is synchronous, so a setter called off the UI thread waits until handlers
            // finish.
            Application.Current.Dispatcher.Invoke(() =>
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            });
        }
    }
}
