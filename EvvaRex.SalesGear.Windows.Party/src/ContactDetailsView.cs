/*
 * Edits a person's addresses, contact numbers and e-mail addresses in three grids, each fed by a
 * child binding source on obsView's Addresses, ContactNumbers and EmailAddresses lists. User
 * actions become calls on public delegate properties that the owner assigns: toolbar add, copy and
 * remove clicks, the Delete key, a double-click, and a new grid row. Focus entering or leaving a
 * grid is reported through SelectionChanged, and row navigation through the matching selected-item
 * delegate. The constructor fills the combo editors and the toolbar drop-down lists from the same
 * type collections, and the click handlers later read those collections back by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;
using Unity;
// ReSharper disable PossibleMistakenCallToGetType.2
namespace EvvaRex.SalesGear.Windows.Party
{
  public partial class ContactDetailsView : ContactDetailsViewGen, IContactDetailsView
  {
    /// <summary>
    /// Each item is turned into its ToString text, in enumeration order, so a string's position in
    /// the list equals the item's position in the source collection. An empty source gives an empty
    /// array.
    /// </summary>
    private object[] AsArray<T>(IEnumerable<T> items)
    {
      var array = new ArrayList();
      foreach (var item in items)
      {
        array.Add(item.ToString());
      }
      return array.ToArray();
    }

    public ContactDetailsView()
    {
      InitializeComponent();
      rcbEMailKind.AddItems(EmailAddressTypes.Items);
      rcbeContactType.AddItems(ContactNumberTypes.Items);
      ricbAddressType.AddItems(AddressTypes.Items);

      // The dialing-code combo lists Country objects; rcbeDialingCode_ParseEditValue turns a
      // picked Country into its DialingCode before it reaches the row.
      rcbeDialingCode.AddItems(Countries.Items);
      bliEmailAddressAdd.Strings.AddRange(AsArray(EmailAddressTypes.Items));
      bliEmailAddressCopy.Strings.AddRange(AsArray(EmailAddressTypes.Items));
      bliContactNumberAdd.Strings.AddRange(AsArray(ContactNumberTypes.Items));
      bliContactNumberCopy.Strings.AddRange(AsArray(ContactNumberTypes.Items));
      bliAddressAdd.Strings.AddRange(AsArray(AddressTypes.Items));
    }

    /// <summary>
    /// The delete delegate is read when the key is pressed, so reassigning DeleteEmailAddress later
    /// still takes effect here.
    /// </summary>
    private void gvEmailAddresses_KeyDown(object sender, KeyEventArgs e)
    {
      DeleteRowFromGrid<EmailAddress>(e, obsEmailAddresses, DeleteEmailAddress);
    }

    private void gvContactNumbers_KeyDown(object sender, KeyEventArgs e)
    {
      DeleteRowFromGrid<ContactNumber>(e, obsContactNumbers, DeleteContactNumber);
    }

    private void gvAddresses_KeyDown(object sender, KeyEventArgs e)
    {
      DeleteRowFromGrid<Address>(e, obsAddresses, DeleteAddress);
    }

    /// <summary>
    /// The Enter and Leave handlers call this without a null check, so it must be assigned before
    /// any grid can receive focus.
    /// </summary>
    public Action<PartySelection> SelectionChanged { get; set; }

    private void gvAddresses_InitNewRow(object sender, InitNewRowEventArgs e)
    {
      NewAddressRow(gvAddresses, e.RowHandle);
    }

    private void gcContactNumbers_Enter(object sender, EventArgs e)
    {
      SelectionChanged(PartySelection.ContactNumbers);
    }

    /// <summary>
    /// Shared by the Leave event of all three grids, so leaving any of them reports
    /// PartySelection.None.
    /// </summary>
    private void Selection_Leave(object sender, EventArgs e)
    {
      SelectionChanged(PartySelection.None);
    }

    private void gcAddresses_Enter(object sender, EventArgs e)
    {
      SelectionChanged(PartySelection.Addresses);
    }

    private void gcEmailAddresses_Enter(object sender, EventArgs e)
    {
      SelectionChanged(PartySelection.EMailAddresses);
    }

    private void gvAddresses_DoubleClick(object sender, EventArgs e)
    {
      // The cursor's screen position is converted to grid client coordinates. Clicks on headers,
      // empty space or group rows are ignored, and the hit row is focused first so GetFocusedRow
      // returns it.
      var hitInfo = gvAddresses.CalcHitInfo(gcAddresses.PointToClient(Cursor.Position));
      if (!hitInfo.InRow || gvAddresses.IsGroupRow(hitInfo.RowHandle)) return;
      gvAddresses.FocusedRowHandle = hitInfo.RowHandle;
      var address = (Address)gvAddresses.GetFocusedRow();
      if (EditAddress != null)
      {
        EditAddress(address);
      }
    }

    protected void NewAddressRow(GridView view, int rowHandle)
    {
      var address = (Address)view.GetRow(rowHandle);
      // Unity's BuildUp injects dependencies into the Address object the grid has just created for
      // the new row.
      IocContainer.BuildUp(address);
      // If the user started the new row by choosing a type in the Type combo, that choice is kept
      // as the address type.
      if (view.ActiveEditor != null && view.ActiveEditor.EditValue is AddressType)
      {
        address.Type = (AddressType)view.ActiveEditor.EditValue;
      }

      // When EditAddress accepts the address, its values are written back into the row by field
      // name. Otherwise, including when no handler is set, the new row is cancelled through
      // BeginInvoke, which defers the cancel until the InitNewRow event has finished.
      if (EditAddress != null && EditAddress(address))
      {
        view.SetRowCellValue(rowHandle, "Type", address.Type);
        view.SetRowCellValue(rowHandle, "Line1", address.Line1);
        view.SetRowCellValue(rowHandle, "Line2", address.Line2);
        view.SetRowCellValue(rowHandle, "Line3", address.Line3);
        view.SetRowCellValue(rowHandle, "Suburb", address.SuburbString);
        view.SetRowCellValue(rowHandle, "City", address.CityString);
        view.SetRowCellValue(rowHandle, "PostalCode", address.PostalCode);
      }
      else
        BeginInvoke(new MethodInvoker(view.CancelUpdateCurrentRow));
    }

    /// <summary>
    /// The bool results of these delete delegates are ignored by the toolbar handlers.
    /// </summary>
    public Func<EmailAddress, bool> DeleteEmailAddress { get; set; }

    public Func<ContactNumber, bool> DeleteContactNumber { get; set; }

    public Func<Address, bool> DeleteAddress { get; set; }

    public Func<Address, bool> EditAddress { get; set; }

    public Action<EmailAddress> EMailAddressSelected { get; set; }

    public Action<ContactNumber> ContactNumberSelected { get; set; }

    public Action<Address> AddressSelected { get; set; }

    public Action<AddressType> NewAddress { get; set; }

    public Action<EmailAddressType> NewEmailAddress { get; set; }
    
    public Action<EmailAddress, EmailAddressType> CopyEmailAddress { get; set; }

    public Action<ContactNumberType> NewContactNumber { get; set; }

    public Action<ContactNumber, ContactNumberType> CopyContactNumber { get; set; }

    /// <summary>
    /// ListChanged and PositionChanged both report the current row, so the selected-item delegate
    /// fires on navigation and also when the list's contents change.
    /// </summary>
    private void obsEmailAddresses_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
      CurrentRowChanged<EmailAddress>(obsEmailAddresses, EMailAddressSelected);
    }

    private void obsContactNumbers_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
      CurrentRowChanged<ContactNumber>(obsContactNumbers, ContactNumberSelected);
    }

    private void obsAddresses_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
      CurrentRowChanged<Address>(obsAddresses, AddressSelected);
    }

    private void obsEmailAddresses_PositionChanged(object sender, EventArgs e)
    {
      CurrentRowChanged<EmailAddress>(obsEmailAddresses, EMailAddressSelected);
    }

    private void obsContactNumbers_PositionChanged(object sender, EventArgs e)
    {
      CurrentRowChanged<ContactNumber>(obsContactNumbers, ContactNumberSelected);
    }

    private void obsAddresses_PositionChanged(object sender, EventArgs e)
    {
      CurrentRowChanged<Address>(obsAddresses, AddressSelected);
    }

    private void lciAddresses_Hidden(object sender, EventArgs e)
    {
      // Copies the address item's visibility onto the horizontal splitter, so the splitter goes
      // away along with the address panel.
      siHorizontal.Visibility = lciAddresses.Visibility;
    }

    private void bliEmailAddressAdd_ListItemClick(object sender, ListItemClickEventArgs e)
    {
      // e.Index is the clicked string's position, which AsArray made equal to its position in
      // EmailAddressTypes.Items.
      var emailAddressType = EmailAddressTypes.Items.ItemByIndex(e.Index);
      if (NewEmailAddress != null)
      {
        NewEmailAddress(emailAddressType);
      }
    }

    private void bliEmailAddressCopy_ListItemClick(object sender, ListItemClickEventArgs e)
    {
      var otherType = EmailAddressTypes.Items.ItemByIndex(e.Index);
      // A copy needs a focused EmailAddress; with no focused row or no handler the click does
      // nothing.
      var address = gvEmailAddresses.GetFocusedRow() as EmailAddress;
      if (CopyEmailAddress != null && address != null)
      {
        CopyEmailAddress(address, otherType);
      }
    }

    private void bbiEmailAddressRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      var address = gvEmailAddresses.GetFocusedRow() as EmailAddress;
      if (DeleteEmailAddress != null && address != null)
      {
        DeleteEmailAddress(address);
      }
    }

    private void bliContactNumberAdd_ListItemClick(object sender, ListItemClickEventArgs e)
    {
      var contactNumberType = ContactNumberTypes.Items.ItemByIndex(e.Index);
      if (NewContactNumber != null)
      {
        NewContactNumber(contactNumberType);
      }
    }

    private void bbiContactNumberRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      var contactNumber = gvContactNumbers.GetFocusedRow() as ContactNumber;
      if (DeleteContactNumber != null && contactNumber != null)
      {
        DeleteContactNumber(contactNumber);
      }
    }

    private void bliContactNumberCopy_ListItemClick(object sender, ListItemClickEventArgs e)
    {
      var otherType = ContactNumberTypes.Items.ItemByIndex(e.Index);
      var contactNumber = gvContactNumbers.GetFocusedRow() as ContactNumber;
      if (CopyContactNumber != null && contactNumber != null)
      {
        CopyContactNumber(contactNumber, otherType);
      }
    }

    private void bliAddressAdd_ListItemClick(object sender, ListItemClickEventArgs e)
    {
      var otherType = AddressTypes.Items.ItemByIndex(e.Index);
      if (NewAddress != null)
      {
        NewAddress(otherType);
      }
    }

    private void bbiAddressRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      var address = gvAddresses.GetFocusedRow() as Address;
      if (DeleteAddress != null && address != null)
      {
        DeleteAddress(address);
      }
    }

    private void bmContactDetails_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Fires for every bar item click and validates the parent form's active control; the view
      // must be hosted in a form, or ParentForm is null.
      ParentForm.Validate();
    }

    private void rcbeDialingCode_ParseEditValue(object sender, ConvertEditValueEventArgs e)
    {
      // Non-Country values pass through unchanged with Handled left false.
      if (e.Value is Country)
      {
        e.Value = ((Country)e.Value).DialingCode;
        e.Handled = true;
      }
    }

    private void PostOnLeave(object sender, EventArgs e)
    {
      // Attached to both the dialing-code and the number editors, and always posts to
      // gvContactNumbers, committing the edited value to the row once the editor loses focus.
      gvContactNumbers.PostEditor();
    }
  }
}
