using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.SqlServer.MessageBox;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Windows.TaskDialog;

namespace EvvaRex.SalesGear.Windows.Core
{
	/// <summary>
	/// Displays messages, questions and file dialogs to the user
	/// </summary>
	public class MessagingService : IMessagingService
	{
		/// <summary>
		/// Displays the specified message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns></returns>
		private int DisplayMessage(IMessage message)
		{
			// Builds a task dialog from an IMessage and returns the raw result of Show. OK is the
			// default button set, and the Yes/No kinds replace it below.
			var dlg = TaskDialog.TaskDialog.Create();

			dlg.WindowTitle = message.Title;
			dlg.Content = message.Description;
			dlg.ExpandedInformation = message.LongDescription;
			dlg.CommonButtons = TaskDialogCommonButtons.OK;

			switch (message.MessageType)
			{
				case MessageType.YesNoCancel:
					dlg.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel;
					dlg.MainIcon = TaskDialogIcon.Warning;
					break;
				case MessageType.Warning:
					dlg.MainIcon = TaskDialogIcon.Warning;
					break;
				case MessageType.YesNo:
					dlg.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
					dlg.MainIcon = TaskDialogIcon.Warning;
					break;
				default:
					dlg.MainIcon = TaskDialogIcon.Information;
					break;
			}

			// The active form is read once and passed as owner, so the dialog is modal to
			// whichever form is active at call time.
			var frm = Form.ActiveForm;
			return frm.RequiresInvoke(() =>
			{
				bool veri;
				int radio;
				return dlg.Show(frm, out radio, out veri);
			});
		}
		/// <summary>
		/// Simple asks the specified question.
		/// </summary>
		/// <param name="question">The question.</param>
		/// <returns></returns>
		public bool Ask(string question)
		{
			// With only a question, the dialog offers Yes and No, and true means the user chose
			// Yes.
			return Ask(string.Empty, question, string.Empty, string.Empty, true);
		}
		/// <summary>
		/// Simple asks the specified question.
		/// </summary>
		/// <param name="question">The question.</param>
		/// <param name="yesNo">if set to <c>true</c> [yes no].</param>
		/// <returns></returns>
		public bool Ask(string question, bool yesNo)
		{
			return Ask(string.Empty, question, string.Empty, string.Empty, yesNo);
		}
		/// <summary>
		/// Asks the specified question with the given parameters.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="question">The question.</param>
		/// <param name="content">The content.</param>
		/// <param name="extra">The extra.</param>
		/// <param name="yesNo">if set to <c>true</c> [yes no].</param>
		/// <returns></returns>
		public bool Ask(string title, string question, string content, string extra, bool yesNo)
		{
			var dlg = TaskDialog.TaskDialog.Create();

			dlg.WindowTitle = title;
			dlg.MainInstruction = question;
			dlg.Content = content;
			dlg.ExpandedInformation = extra;
			dlg.CommonButtons = yesNo ? TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No : TaskDialogCommonButtons.OK | TaskDialogCommonButtons.Cancel;
			var frm = Form.ActiveForm;
			var r = (DialogResult)frm.RequiresInvoke(() =>
			{
				bool veri;
				int radio;
				return dlg.Show(frm, out radio, out veri);
			});
			// Yes and OK both count as agreement, so callers need not know which button set was
			// used. No, Cancel or closing the dialog gives false.
			return r == DialogResult.Yes || r == DialogResult.OK;
		}
		/// <summary>
		/// Presents a simple message
		/// </summary>
		/// <param name="description">Message</param>
		public void Show(string description)
		{
			Show(description, string.Empty, MessageType.Information);
		}
		/// <summary>
		///	Presents a simple message
		/// </summary>
		/// <param name="description">Message</param>
		/// <param name="extra">Long descriptiion</param>
		public void Show(string description, string extra)
		{
			Show(description, extra, MessageType.Information);
		}
		/// <summary>
		/// Presents a simple message
		/// </summary>
		/// <param name="description">Message</param>
		/// <param name="messageType">The message type</param>
		public void Show(string description, MessageType messageType)
		{
			Show(description, string.Empty, messageType);
		}
		/// <summary>
		/// Presents a simple message
		/// </summary>
		/// <param name="description">Message</param>
		/// <param name="extra">Long descriptiion</param>
		/// <param name="messageType">The message type</param>
		public void Show(string description, string extra, MessageType messageType)
		{
			var dlg = TaskDialog.TaskDialog.Create();
			dlg.Content = description;
			dlg.ExpandedInformation = extra;
			switch (messageType)
			{
				case MessageType.YesNoCancel:
					dlg.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel;
					dlg.MainIcon = TaskDialogIcon.Warning;
					break;
				case MessageType.Warning:
					dlg.MainIcon = TaskDialogIcon.Warning;
					break;
				case MessageType.YesNo:
					dlg.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
					dlg.MainIcon = TaskDialogIcon.Warning;
					break;
				default:
					dlg.MainIcon = TaskDialogIcon.Information;
					dlg.CommonButtons = TaskDialogCommonButtons.OK;
					break;
			}

			var frm = Form.ActiveForm;

			// The result is discarded, because this overload only informs.
			frm.RequiresInvoke(() =>
			{
				bool veri;
				int radio;
				return dlg.Show(frm, out radio, out veri);
			});
		}
	 
		/// <summary>
		/// Shows the specified e.
		/// </summary>
		/// <param name="e">The exception.</param>
		public void Show(Exception e)
		{
			// ExceptionMessageBox shows the exception with its details, owned by the active form.
			var box = new ExceptionMessageBox(e);
			var frm = Form.ActiveForm;
			frm.RequiresInvoke(() => box.Show(frm));
		}

	
		/// <summary>
		/// Displays a question to the confirm a user action
		/// </summary>
		/// <param name="question">Question format</param>
		/// <param name="args">Other parameters</param>
		/// <returns>Returns the result of the question</returns>
		public ConfirmResult Confirm(string question, params object[] args)
		{
			var dlg = TaskDialog.TaskDialog.Create();
			// The question is a composite format string, so literal braces in it must be written
			// as {{ and }}.
			dlg.MainInstruction = string.Format(question, args);
			dlg.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
			var frm = Form.ActiveForm;
			var result = (DialogResult)frm.RequiresInvoke(() =>
			{
				bool veri;
				int radio;
				return dlg.Show(frm, out radio, out veri);
			});
			
			// The cast is numeric, so ConfirmResult members must keep the DialogResult values, for
			// example Yes = 6 and No = 7.
			return (ConfirmResult)result;
		}
		/// <summary>
		/// Choose the specified description.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <param name="options">The options.</param>
		/// <returns></returns>
		public int Choose(string description, params string[] options)
		{
			var dlg = TaskDialog.TaskDialog.Create();
			dlg.MainInstruction = description;
			// Cancel is offered beside the option command links, so callers must tell its result
			// apart from an option's result.
			dlg.CommonButtons = TaskDialogCommonButtons.Cancel;
			dlg.CommandLinks = CommandLinks.ForceCommandLinks;
			dlg.CreateButtons(options);

			var frm = Form.ActiveForm;
			return frm.RequiresInvoke(() =>
			{
				bool veri;
				int radio;
				return dlg.Show(frm, out radio, out veri);
			});
		}
		/// <summary>
		/// Processes the message.
		/// </summary>
		/// <param name="message">The message.</param>
		public void ProcessMessage(IMessage message)
		{
			// Messages of type None are dropped without showing anything.
			if (message.MessageType == MessageType.None) return;
			DisplayMessage(message);
		}
		/// <summary>
		/// Removes the message.
		/// </summary>
		/// <param name="message">The message.</param>
		public void RemoveMessage(IMessage message)
		{
		}
		/// <summary>
		/// Removes the messages.
		/// </summary>
		/// <param name="origin">The origin.</param>
		public void RemoveMessages(object origin)
		{
		}
		/// <summary>
		/// Gets the open file.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="defaultExt">The default ext.</param>
		/// <returns></returns>
		public bool GetOpenFile(ref string path, string filter, string defaultExt)
		{
			var dialog = new OpenFileDialog(){FileName = path, Filter = filter, DefaultExt = defaultExt};
			// The path is only replaced when the user confirms. On cancel it keeps the caller's
			// value and false is returned.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				path = dialog.FileName;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Gets the save file.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="defaultExt">The default ext.</param>
		/// <returns></returns>
		public bool GetSaveFile(ref string path, string filter, string defaultExt)
		{
			var dialog = new SaveFileDialog() { FileName = path, Filter = filter, DefaultExt = defaultExt }; ;
			// As with opening, the path is only overwritten on OK.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				path = dialog.FileName;
				return true;
			}
			return false;
		}
	}
}
