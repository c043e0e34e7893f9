/*
 * Base for tab buttons and screens. It holds the tab type and the panel given in Init, and by
 * default SetPressed shows or hides the GameObject.
 */
namespace IdleSpaceUI
{
    using UnityEngine;

    public class BookmarkTypeDependent : MonoBehaviour
    {
        [SerializeField] protected BookmarkType bookmarkType;

        public BookmarkType BookmarkType => bookmarkType;

        protected BookmarksPanel panel;

        public void Init(BookmarksPanel panel)
        {
            this.panel = panel;
        }

        public virtual void SetPressed(bool value)
        {
            gameObject.SetActive(value);
        }
    }
}
