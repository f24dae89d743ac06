/*
 * Declares an empty class ViewGALMEVO whose constructor does nothing.
 */
namespace SteamPropertyGALMEVO3
{
    class ViewGALMEVO
    {
        public ViewGALMEVO()
        {
        }
    }
}
