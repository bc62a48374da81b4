using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
	/// <summary>
	/// Settings class to set and hold the MRU list
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class MRUListSettings<T> : ApplicationSettingsBase where T : IMruItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRUListSettings&lt;T&gt;"/> class.
		/// </summary>
		public MRUListSettings()
		{
			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRUListSettings&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="component">The owner component.</param>
		public MRUListSettings(IComponent component) : base(component)
		{
		}

		/// <summary>
		/// User-scoped and binary-serialized, so T must be serializable. No default is declared, so
		/// the getter yields null until the first save, which the MruList constructor checks.
		/// </summary>
		[UserScopedSetting()]
		[SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
		public List<T> MRUList
		{
			get {return (List<T>)this["MRUList"];}
			set { this["MRUList"] = value;}
		}
	}

	/// <summary>
	/// Interacts with the Backstage view to create a file list
	/// </summary>
	public class MruList<T>  : IDisposable where T : IMruItem
	{
		/// <summary>
		/// Keeps at most nine entries, so the caption mnemonics stay single digits, &amp;1 to
		/// &amp;9.
		/// </summary>
		private const int maxRecentFiles = 9;
		private readonly Control _container;
		private readonly MRUListSettings<T> _settings = new MRUListSettings<T>();
		private readonly List<T> _list = new List<T>();
		
		private readonly Image _imgChecked;
		private readonly Image _imgUnchecked;

		/// <summary>
		/// Initializes a new instance of the <see cref="MruList&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="containerParent">The container parent.</param>
		/// <param name="iChecked">The i checked.</param>
		/// <param name="iUnchecked">The i unchecked.</param>
		public MruList(Control containerParent, Image iChecked, Image iUnchecked)
		{
			_imgChecked = iChecked;
			_imgUnchecked = iUnchecked;
			_container = containerParent;

			// Stored items are replayed through Add, which builds a label for each and keeps each
			// saved Pinned flag.
			var data = _settings.MRUList;
			if (data != null)
			{
				for (int i = data.Count - 1; i >= 0; i--)
					Add(data[i]);
			}
		}
		/// <summary>
		/// Occurs when LabelClicked.
		/// </summary>
		public event EventHandler LabelClicked;
		/// <summary>
		/// Adds the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		public void Add(T value)
		{
			var pinned = value.Pinned;
			// The container must hold only AppMenuFileLabel controls, because the foreach cast
			// fails on anything else. Re-adding a shown item drops its old label but keeps that
			// label's pin state.
			foreach (AppMenuFileLabel ctr in _container.Controls)
			{
				if (ctr.Tag.Equals(value))
				{
					pinned = ctr.Checked;
					_list.Remove(value);
					ctr.LabelClick -= OnLabelClick;
					ctr.Dispose();
					break;
				}
			}

			var success = true;
			// When full, the first unpinned label makes room. If every label is pinned, nothing is
			// added, but value.Pinned is still set below.
			if(_list.Count >= maxRecentFiles)
				success = RemoveLastElement();

			if(success)
			{
				_list.Insert(0, value);
				var lbl = new AppMenuFileLabel();
				_container.Controls.Add(lbl);
				lbl.Tag = value;
				lbl.ToolTip = value.Description;
				lbl.Text = value.Description;
				lbl.Caption = value.Description;
				lbl.Checked = pinned;
				lbl.AutoHeight = true;
				lbl.Dock = DockStyle.Top;
				lbl.Image = _imgUnchecked;
				lbl.SelectedImage = _imgChecked;
				lbl.LabelClick += OnLabelClick;
				lbl.CheckedChanged += OnCheckChanged;
				SetElementsRange();
			}
			value.Pinned = pinned;
		}
		/// <summary>
		/// Determines whether [on check changed] [the specified sender].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnCheckChanged(object sender, EventArgs e)
		{
			var label = (AppMenuFileLabel)sender;
			var value = (IMruItem)label.Tag;
			value.Pinned = label.Checked;
		}
		/// <summary>
		/// Called when [label click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnLabelClick(object sender, EventArgs e)
		{
			if (LabelClicked != null)
				LabelClicked(((AppMenuFileLabel)sender).Tag, e);

		}
		/// <summary>
		/// Removes the last element.
		/// </summary>
		/// <returns></returns>
		public bool RemoveLastElement()
		{
			// Labels are appended to Controls, so the earliest added unpinned label is removed
			// first and pinned ones are skipped.
			for (int i = 0; i < _container.Controls.Count; i++)
			{
				var item = _container.Controls[i] as AppMenuFileLabel;
				if (item.Checked)
				{
					continue;
				}
				else
				{
					_list.Remove((T)item.Tag);
					item.LabelClick -= OnLabelClick;
					item.Dispose();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Removes the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Remove(T item)
		{
			for (int i = 0; i < _container.Controls.Count; i++)
			{
				var ctr = _container.Controls[i] as AppMenuFileLabel;
				if (!ctr.Tag.Equals(item)) continue;
				_list.Remove(item);
				ctr.LabelClick -= OnLabelClick;
				ctr.Dispose();
				return;
			}
		}
		/// <summary>
		/// Sets the elements range.
		/// </summary>
		private void SetElementsRange()
		{
			var c = 0;
			foreach (AppMenuFileLabel item in _container.Controls)
			{
				// The newest label, last in Controls, gets &1. With three labels, the captions run
				// &3, &2, &1 in Controls order.
				item.Caption = string.Format("&{0}", _container.Controls.Count - c);
				c++;
			}
		}
		/// <summary>
		/// Gets if item is checked.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns></returns>
		public bool GetLabelChecked(string name)
		{
			foreach (AppMenuFileLabel item in _container.Controls)
			{
				if (((T)item.Tag).Description == name)
					return item.Checked;
			}
			return false;
		}
		/// <summary>
		/// Finds the specified match.
		/// </summary>
		/// <param name="match">The match.</param>
		/// <returns></returns>
		public T Find(Predicate<T> match)
		{
			return _list.Find(match);
		}
		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		/// <filterpriority>2</filterpriority>
		public void Dispose()
		{
			// The list is written to user settings only here, so recent items persist only if this
			// list is disposed.
			_settings.MRUList = _list;
			// Mono names the user.config section after the settings class's full name, which for a
			// generic class is no XML name and leaves the file unreadable; there the list isn't kept.
			if (Type.GetType("Mono.Runtime") == null)
				_settings.Save();
			GC.SuppressFinalize(this);
		}
	}
}
