// eBag's helpers that ralsaTor's files call by their plain names (ralsaTor references eBag)
global using JsonHelper = eBag.Helper.JsonHelper;
global using MyMessageBox = eBag.Dialog.MyMessageBox;
global using static eBag.Extensions.WindowExtension;
