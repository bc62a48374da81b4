/*
 * Represents one report whose content comes from a callback under this report's index. Data is
 * fetched on first read, asking the callback with language code 0 for English and 1 for anything
 * else, plus the colour flag. The result is cached until ResetData or an assignment replaces it.
 */
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Interop.Main
{
	internal class InteropReport : IReportGenerator, EvvaRex.SalesGear.Core.IReport
	{
		private readonly string _description;
		private readonly int _index;
		private readonly IReportCallback _callback;
		private string _data;
		private IPresenter _presenter;

		public InteropReport(string description, IPresenter presenter, int index, IReportCallback callback)
		{
			_description = description;
			_index = index;
			_callback = callback;
			_presenter = presenter;
		}

		public string Description
		{
			get { return _description; }
		}

		public string Data
		{
			get
			{
				// An empty or null result is not cached, so the callback is asked again on the
				// next read.
				if (string.IsNullOrEmpty(_data))
				{
					var language = Language == Languages.ENG ? 0 : 1;
					_data = _callback.GetReportData(_index, language, Colour);
				}
				return _data;
			}
			set { _data = value; }
		}

		public bool DataChanged
		{
			get { return _callback.DataChanged(_index); }
		}

		public bool Html
		{
			// The search is case-sensitive. Reading this property may trigger the data fetch.
			get { return Data.IndexOf("<html") >= 0; }
		}

		public Language Language { get; set; }
		public bool Colour { get; set; }
		public void ResetData()
		{
			_data = string.Empty;
		}

		public IPresenter Presenter
		{
			get { return _presenter; }
			// Assigning a presenter also sends its text to the callback for this report's index.
			set
			{
				_presenter = value;
				_callback.Presenter(_index, _presenter.Text);
			}
		}
	}
}
