/*
 * Lets cross-platform callers fill a ribbon gallery with item groups that are found by caption.
 * GalleryInterop keeps its own list of group wrappers next to the gallery's Groups collection.
 * AddGroup adds each new DevExpress group and its wrapper to both lists, and Clear empties both,
 * so the two stay in step. Each group wrapper forwards caption and visibility to its group and
 * adds items tagged with an integer id.
 */
using System.Collections.Generic;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Windows.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
	internal class GalleryInterop : IGallery, IHYCrossPlatformInterface
	{
		private readonly string _name;
		private readonly GalleryEvents _gallery;
		private readonly List<GalleryItemGroupInterop> _groups = new List<GalleryItemGroupInterop>();

		public GalleryInterop(GalleryEvents gallery, string name)
		{
			_gallery = gallery;
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}

		public void Clear()
		{
			_groups.Clear();
			_gallery.Gallery.Groups.Clear();
		}

		public GalleryEvents Gallery
		{
			get { return _gallery; }
		}

		public IGalleryItemGroup AddGroup(string caption)
		{
			// Captions act as keys. Asking for an existing caption returns the same wrapper
			// instead of creating a second group, and only the first match is used.
			var interop = _groups.Find(g => g.Caption == caption);
			if (interop == null)
			{
				var group = new GalleryItemGroup();
				interop = new GalleryItemGroupInterop(group);
				interop.Caption = caption;
				_gallery.Gallery.Groups.Add(group);
				_groups.Add(interop);
			}

			return interop;
		}

		private class GalleryItemGroupInterop : IGalleryItemGroup, IHYCrossPlatformInterface
		{
			private readonly GalleryItemGroup _group;

			public GalleryItemGroupInterop(GalleryItemGroup group)
			{
				_group = group;
			}

			public void Clear()
			{
				_group.Items.Clear();
			}

			public string Caption
			{
				get { return _group.Caption; }
				set { _group.Caption = value; }
			}

			public bool Visible
			{
				get { return _group.Visible; }
				set { _group.Visible = value; }
			}

			public IGalleryItem AddItem(int id)
			{
				// The caller's id is stored in the item's Tag, and every new item starts at image
				// index 0. The item is handed back through a dynamic IGalleryItem wrapper.
				var item = new GalleryItem {Tag = id, ImageIndex = 0};
				_group.Items.Add(item);
				return DynamicInterfaceWrapper.GetWrapper<IGalleryItem, GalleryItem>(item);
			}
		}
	}
}
