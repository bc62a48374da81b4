using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// Tree node that may carry a presenter. InsertChild places the child at a given position among
  /// the existing children, while AddChild takes no position. The Guid identifies the interface
  /// across the Hydra boundary, so host and plug-ins must use the same value.
  /// </summary>
  [Guid("2F1E6DE0-7849-4fd4-8DD3-1D16B49D1A20")]
  /// <summary>
  /// Summary description for PresentationNodeInterop.
  /// </summary>
  public interface IPresentationNodeInterop : IHYCrossPlatformInterface
  {
    #region Interface Definitions
    /// <summary>
    /// Gets the text to display for this node.
    /// </summary>
    string Text { get ; }

    /// <summary>
    /// Gets the imageIndex for this node.
    /// </summary>
    int ImageIndex { get ; }
	
    /// <summary>
    /// Gets and sets the parent for this node.
    /// </summary>
    IPresentationNodeInterop Parent { get ; set ; }

    /// <summary>
    /// Gets whether this node has a presenter assigned to it.
    /// </summary>
    bool PresenterAssigned { get ; }

    /// <summary>
    /// Gets the presenter for this node.
    /// </summary>
    IPresenterInterop Presenter { get ; }

    /// <summary>
    /// Asks whether this node or one of its children has the specified presenter.
    /// </summary>
    /// <param name="presenter">The presenter in question.</param>
    /// <returns>Returns true if this node or a child has the presenter, else false.</returns>
    bool ContainsPresenter (IPresenterInterop presenter);

    /// <summary>
    /// Clears the node of its presenter.
    /// </summary>
    void ClearPresenter ();

    /// <summary>
    /// Adds a child node to this node.
    /// </summary>
    /// <param name="child">The child node to add.</param>
    void AddChild (IPresentationNodeInterop child);

    /// <summary>
    /// Inserts a child node to this node.
    /// </summary>
    /// <param name="index">The index where the child  must be inserted.</param>
    /// <param name="child">The child node to insert.</param>
    void InsertChild (int index, IPresentationNodeInterop child);

    /// <summary>
    /// Removes a child node to this node.
    /// </summary>
    /// <param name="child">The child node to remove.</param>
    void RemoveChild (IPresentationNodeInterop child);

    /// <summary>
    /// Removes all child nodes of this child.
    /// </summary>
    void Clear ();
    #endregion
  } // IPresentationNodeInterop
} // EvvaRex.SalesGear.Interop.Main
