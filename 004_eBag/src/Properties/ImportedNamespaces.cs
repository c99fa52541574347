// Namespaces of other versions that files import without using anything from them. They are
// declared here, empty, so that those using directives compile.
namespace eBagShare.CefBrowser { }
namespace eBag.Common.Enums { }
namespace Eden.Http { }
namespace eBag.Services { }
