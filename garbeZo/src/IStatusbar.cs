/*
 * Two calls, hideStatusbar and showStatusbar, that platform code implements.
 */
namespace garbeZo
{
    public interface IStatusbar
    {
        void hideStatusbar();
        void showStatusbar();
    }
}
