/*
 * Backs the class picker with the class list, the selected class and the placeholder's visibility.
 * Each setter raises PropertyChanged only when the new value differs from the old one. Choosing a
 * different class collapses the placeholder, and nothing here makes it visible again.
 */
using System.Collections.Generic;
using eBag.OneClickUpdate.Model;
using System.Windows;

namespace eBag.OneClickUpdate.ViewModel
{
    public class ClassInfoViewModel : BaseViewModel
    {
        private List<ClassInfo> _classList;
        private ClassInfo selectedClassInfo;
        private Visibility _comboBoxClassListPlaceholderVisible;
        public ClassInfoViewModel(List<ClassInfo> classlist)
        {
            _classList = classlist;
            // Starts as an empty ClassInfo rather than null, so the setter can call Equals on it.
            // ClassInfo does not override Equals, so the comparison is by reference.
            selectedClassInfo = new ClassInfo();
            _comboBoxClassListPlaceholderVisible = Visibility.Visible;
        }
        public List<ClassInfo> ClassList
        {
            get { return _classList; }
            set
            {
                // Lists are compared by reference, so a new list with the same items still raises
                // the notification.
                if (!_classList.Equals(value))
                {
                    _classList = value;
                    OnPropertyChanged("ClassList");
                }
            }
        }

        public Visibility ComboBoxClassListPlaceholderVisible
        {
            get { return _comboBoxClassListPlaceholderVisible; }
            set
            {
                if (!_comboBoxClassListPlaceholderVisible.Equals(value))
                {
                    _comboBoxClassListPlaceholderVisible = value;
                    OnPropertyChanged("ComboBoxClassListPlaceholderVisible");
                }
            }
        }

        public ClassInfo SelectedClassInfo
        {
            get { return selectedClassInfo; }
            set
            {
                if (!selectedClassInfo.Equals(value))
                {
                    // The placeholder is collapsed before the new value is stored, so its change
                    // notification goes out before SelectedClassInfo's.
                    ComboBoxClassListPlaceholderVisible = Visibility.Collapsed;
                    selectedClassInfo = value;

                    OnPropertyChanged("SelectedClassInfo");
                }
            }
        }

    }
}
