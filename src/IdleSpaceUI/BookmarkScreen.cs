/*
 * The content screen of a tab, shown or hidden by the inherited SetPressed.
 */
namespace IdleSpaceUI
{
    public class BookmarkScreen : BookmarkTypeDependent
    {
    }
}
