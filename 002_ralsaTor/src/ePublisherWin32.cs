// MainWindow imports this namespace of the publisher SDK and uses nothing from it. It is declared
// here, empty: a namespace without types in a referenced assembly cannot be imported.
namespace ePublisher.Common.Win32
{
}
