using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Presentation.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
	/// <summary>
	/// Basic node
	/// </summary>
	public class PresenterTreeNode : TreeNode, IDisposable
	{
		private readonly IPresentationNode _presenter;
		private Dictionary<IPresentationNode, PresenterTreeNode> _children;
		private bool _disposed;
		/// <summary>
		/// Initializes a new instance of the <see cref="PresenterTreeNode"/> class.
		/// </summary>
		/// <param name="presenter">The presenter.</param>
		public PresenterTreeNode(IPresentationNode presenter)
		{
			Text = presenter.Text;
			_presenter = presenter;
			// Subscribing to the presenter's child and text events lets the tree follow later
			// changes without a rebuild.
			_presenter.ChildAdded += ChildAdded;
			_presenter.ChildRemoved += ChildRemoved;
			_presenter.TextChanged += TextChanged;
			// A negative image index becomes 0. The selected image matches it, so selecting a node
			// does not change its icon.
			ImageIndex = Math.Max(0, presenter.ImageIndex);
			SelectedImageIndex = ImageIndex;

		}
		/// <summary>
		/// Finalizes an instance of the <see cref="PresenterTreeNode"/> class. 
		/// </summary>
		~PresenterTreeNode()
		{
			Dispose(false);
		}
		/// <summary>
		/// Gets the children.
		/// </summary>
		/// <returns></returns>
		Dictionary<IPresentationNode, PresenterTreeNode> GetChildren()
		{
			// The child map is created on first use.
			return _children ?? (_children = new Dictionary<IPresentationNode, PresenterTreeNode>());
		}
		/// <summary>
		/// Populates the node.
		/// </summary>
		public void PopulateNode()
		{
			// ChildAdded populates each new node in turn, so this builds the whole subtree below
			// before expanding it.
			foreach (var item in _presenter.Children)
			{
				ChildAdded(this, new PresenterNodeEventArgs(item));
			}
			ExpandAll();
		}
		/// <summary>
		/// Called when [child added].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EvvaRex.SalesGear.Presentation.Core.PresenterNodeEventArgs"/> instance containing the event data.</param>
		void ChildAdded(object sender, PresenterNodeEventArgs e)
		{
			var node = new PresenterTreeNode(e.Presenter);
			// Other locations insert at e.Index, which must lie between 0 and Nodes.Count.
			if (e.Location == Location.APPEND)
				Nodes.Add(node);
			else
				Nodes.Insert(e.Index, node);

			// The map lets ChildRemoved find the node that belongs to a presenter.
			GetChildren()[e.Presenter] = node;
			node.PopulateNode();
			Expand();

		}
		/// <summary>
		/// Called when [child removed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EvvaRex.SalesGear.Presentation.Core.PresenterNodeEventArgs"/> instance containing the event data.</param>
		void ChildRemoved(object sender, PresenterNodeEventArgs e)
		{
			// Removals arriving after the tree view is disposed are ignored.
			if (TreeView == null || !TreeView.IsDisposed)
			{
				if (GetChildren().ContainsKey(e.Presenter))
				{
					var node = GetChildren()[e.Presenter];
					GetChildren().Remove(e.Presenter);
					Nodes.Remove(node);
					
				}
			}
		}
		/// <summary>
		/// Called when [text changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void TextChanged(object sender, EventArgs e)
		{
			// Text changes arriving after dispose are ignored.
			if (!_disposed)
				Text = Presenter.Text;
		}

		/// <summary>
		/// Gets the presenter.
		/// </summary>
		/// <value>The presenter.</value>
		public IPresentationNode Presenter
		{
			get
			{
				return _presenter;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.TreeNode"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				// The presenter is disposed only on an explicit Dispose and only when one is
				// assigned. Child nodes are disposed on both paths, so disposing a node disposes
				// its subtree.
				if (disposing)
				{
					//Only dispose when we are assigned a presenter
					if (_presenter.PresenterAssigned)
						_presenter.Presenter.Dispose();
				}

				//Also call dispose on all our child 
				foreach (PresenterTreeNode item in Nodes)
					item.Dispose();

				// Set last, so any later call does nothing.
				_disposed = true;
			}
		}
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.TreeNode"/> and optionally releases the managed resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
	}
}
