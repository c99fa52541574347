/*
 * Plain pair of an action name and an untyped value.
 */
namespace eBag.Helper
{
    class LinkAssistantStrcut
    {
        public string action { get; set; }
        public object value { get; set; }
    }
}
