/*
 * Three integer title style codes, zero through two.
 */
namespace Eden.Share.Win32
{
    public static class TitleStyle
    {
        public const int None = 0;
        public const int Normal = 1;
        public const int Tool = 2;

    }
}
