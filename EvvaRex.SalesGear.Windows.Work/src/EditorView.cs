/*
 * Shows an explorer tree beside a ribbon gallery of allowed products, grouped by subcategory name.
 * The constructor builds a TreeController over the tree and resolves the gallery only once,
 * keeping it in a static field. Presenter code supplies callbacks through write-only properties:
 * AddProduct runs when a gallery item is clicked, and RefreshRibbon runs on each application idle
 * cycle. Activate(subject) hands MessagePresenter to the tree controller before base activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work
{
	public class EditorViewGen : SubjectView<IEditorController>
	{
	}

	public class EditorView : EditorViewGen, IEditorView
	{
		private readonly TreeController _treeController;
		/// <summary>
		/// Static, so every EditorView shares one gallery; setting AllowedProducts or AddProduct in
		/// any view replaces the content or handler for all views.
		/// </summary>
		private static GalleryEvents _productsGallery;

		private IContainer components;
		private ImageList ilTree;
		private TreeViewEx tvExplorer;
		private SplitterControl splitterControl1;

		public IMessagePresenter MessagePresenter { get; set; }

		public EditorView(IUnityContainer iocContainer)
		{
			InitializeComponent();

			_treeController = new TreeController(tvExplorer, this, iocContainer.Resolve<IWaitingService>(),
			                                     iocContainer.Resolve<IApplicationController>());

			if (_productsGallery == null)
			{
				_productsGallery = iocContainer.Resolve<GalleryEvents>("Gallery.AddProducts");
			}

			// Removed again in Dispose; otherwise the static Application.Idle event would keep
			// this view alive.
			Application.Idle += IdleEvent;
		}

		protected override void Dispose(bool disposing)
		{
			// Persists the EditorTree setting, which the tree's Size binding updates.
			Properties.Settings.Default.Save();

			if (disposing && components != null) components.Dispose();
			Application.Idle -= IdleEvent;
			base.Dispose(disposing);
		}

		public override void Activate()
		{
			base.Activate();
		}

		public override void Activate(IEditorController subject)
		{
			_treeController.MessagePresenter = MessagePresenter;
			base.Activate(subject);
		}

		private GalleryItemGroup FindOrAddGroup(string groupName)
		{
			foreach (var grp in _productsGallery.Gallery.Groups.Cast<GalleryItemGroup>().Where(grp => grp.Caption == groupName))
				return grp;

			var newGrp = new GalleryItemGroup { Caption = groupName };
			_productsGallery.Gallery.Groups.Add(newGrp);
			return newGrp;
		}

		public IEnumerable<ProductInfo> AllowedProducts
		{
			set
			{
				// Clearing first makes each assignment replace the gallery rather than append;
				// e.g. two products in subcategory "A" and one in "B" give group A with two items
				// and group B with one.
				_productsGallery.Gallery.Groups.Clear();

				foreach (var productInfo in value)
				{
					var grp = FindOrAddGroup(productInfo.SubCategory.Name);

					var info = new GalleryItem
					{
						Caption = productInfo.Name,
						ImageIndex = 0,
						Tag = productInfo
					};

					grp.Items.Add(info);
				}
			}
		}

		public ITreeController TreeController
		{
			get { return _treeController; }
		}

		public Action RefreshAddProducts
		{
			set { _productsGallery.RefreshGallery = value; }
		}

		public Action<ProductInfo> AddProduct
		{
			set
			{
				_productsGallery.ItemClicked = i => value((ProductInfo)i);
			}
		}

		private void IdleEvent(object sender, EventArgs e)
		{
			if(RefreshRibbon != null)
				RefreshRibbon();
		}

		public Action RefreshRibbon { get; set; }

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(EditorView));
			ilTree = new ImageList(components);
			splitterControl1 = new SplitterControl();
			tvExplorer = new TreeViewEx();
			((ISupportInitialize)obsView).BeginInit();
			((ISupportInitialize)eepView).BeginInit();
			SuspendLayout();
			// 
			// ilTree
			// 
			ilTree.ImageStream = (ImageListStreamer)resources.GetObject("ilTree.ImageStream");
			ilTree.TransparentColor = Color.Transparent;
			ilTree.Images.SetKeyName(0, "Folder_16.png");
			ilTree.Images.SetKeyName(1, "Organizer_16.png");
			ilTree.Images.SetKeyName(2, "QuickPartsInsertGallery_16.png");
			ilTree.Images.SetKeyName(3, "Head_16.png");
			ilTree.Images.SetKeyName(4, "Organizer_16.png");
			ilTree.Images.SetKeyName(5, "_3DStyle_16.png");
			// 
			// splitterControl1
			// 
			splitterControl1.Location = new Point(200, 0);
			splitterControl1.Name = "splitterControl1";
			splitterControl1.Size = new Size(6, 455);
			splitterControl1.TabIndex = 1;
			splitterControl1.TabStop = false;
			// 
			// tvExplorer
			// 
			tvExplorer.DataBindings.Add(new Binding("Size", Properties.Settings.Default, "EditorTree", true, DataSourceUpdateMode.OnPropertyChanged));
			tvExplorer.Dock = DockStyle.Left;
			tvExplorer.HideSelection = false;
			tvExplorer.HotTracking = true;
			tvExplorer.ImageIndex = 0;
			tvExplorer.ImageList = ilTree;
			tvExplorer.Location = new Point(0, 0);
			tvExplorer.Name = "tvExplorer";
			tvExplorer.SelectedImageIndex = 0;
			tvExplorer.ShowLines = false;
			tvExplorer.Size = Properties.Settings.Default.EditorTree;
			tvExplorer.TabIndex = 0;
			// 
			// EditorView
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitterControl1);
			Controls.Add(tvExplorer);
			Name = "EditorView";
			Size = new Size(1045, 455);
			((ISupportInitialize)obsView).EndInit();
			((ISupportInitialize)eepView).EndInit();
			ResumeLayout(false);
		}
	}
}
