// Namespaces of other versions, or of outside libraries, that files import without using
// anything from them. They are declared here, empty, so that those using directives compile.
namespace eBagShare.CefBrowser { }
namespace eBag.Common.Enums { }
namespace Eden.Http { }
namespace eBag.Services { }
namespace eBag.Compose { }
namespace eBag.Cloud { }
namespace eBag.Common.Controls { }
namespace eBag.Core.Models { }
namespace eBag.Core.ViewModels { }
namespace eBag.Service { }
namespace eBag.Settings { }
namespace eBag.UserControlHelper { }
namespace eBag.UserControls { }
namespace eBag.Win.Events { }
namespace eBag.Win.ViewModels { }
namespace eBag.Win.Views { }
namespace Eden.Share.Constans { }
namespace CefSharp.WinForms { }
namespace CefSharp.Wpf { }
namespace HZH_Controls.Forms { }
namespace HZH_Controls.Robot { }
