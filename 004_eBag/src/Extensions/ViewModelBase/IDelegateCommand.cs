using System.Windows.Input;

namespace eBag.Extensions.ViewModelBase
{
    public interface IDelegateCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }
}
