/*
 * Adapts an in-dropdown ribbon gallery to two optional callbacks: RefreshGallery runs just before
 * the dropdown opens, and ItemClicked receives the Tag of the item that was clicked. A callback
 * left null is skipped.
 */
using System;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.Ribbon;
using System.ComponentModel;
using DevExpress.XtraBars.Helpers;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class GalleryEvents
    {
        public GalleryEvents(InDropDownGallery gallery)
        {
            gallery.GalleryDropDown.BeforePopup += BeforePopup;
            gallery.ItemClick+=new GalleryItemClickEventHandler(ItemClick);
            // Reassigning Gallery later does not move these handlers, which stay attached to the
            // gallery passed in here.
            this.Gallery=gallery;
        }

        void ItemClick(object sender, GalleryItemClickEventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(e.Item.Tag);
        }

        private void BeforePopup(object sender, CancelEventArgs e)
        {
            if (RefreshGallery != null)
                RefreshGallery();
        }

        public Action<object> ItemClicked
        {
            get;
            set;
        }

        public Action RefreshGallery { get; set; }

        public InDropDownGallery Gallery
        {
            get;
            set;
        }
    }
}
