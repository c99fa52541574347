/*
 * Supplies a fixed theme name, "Black", through a static property.
 */
namespace eBag.Helper
{

    public  class ConfigManage
    {
        public static string CurrentTheme
        {
            get { return "Black"; }
        }
    }
}
