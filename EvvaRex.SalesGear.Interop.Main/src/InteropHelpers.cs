/*
 * Gives the front-office plugin helper operations through the cross-platform interface. These
 * cover report generation and PDF export, zip and e-mail, code lookups, safe-income figures,
 * application settings and reflection-based reference data lookups. Reports and commands are
 * created by reflection or by direct construction, and the Unity container injects their
 * dependencies before they run. The reference-object methods find a type by name, read its static
 * Items list, and can switch the thread to af-ZA for the lookup only, restoring the culture in
 * finally. SetLanguage and RestoreLanguage instead share the _currentCulture field between calls,
 * so they must be used as a pair.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using Unity;
using SevenZip;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Windows.TaskDialog;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
	public class InteropHelpers : IInteropHelpers, IHYCrossPlatformInterface
	{
		private ICodeHelper _codeHelper;
		private IUnityContainer _container;
		private CultureInfo _currentCulture;
        /// <summary>
        /// This field is static, so the safety-income helper is fetched from the code helper once
        /// and then shared by every instance. Each calculation method fills it on first use.
        /// </summary>
        private static ISafetyIncomeCodeHelper _safteyIncomeCodeHelper;

		public InteropHelpers(ICodeHelper codeHelper,IUnityContainer container)
		{
			_codeHelper = codeHelper;
			_container = container;
		}

        /// <summary>
        /// Returns the rates that SARSCountriesUtils lists for the country code, copied into an
        /// array for the interop caller.
        /// </summary>
        public string[] GetDoubleTaxRatesByCountryCode(string countryCode)
        {
            List<string> rateList = SARSCountriesUtils.GetRatesByCountryCode(countryCode);
            string[] rateArray = rateList.ToArray();
            return rateArray;
        }

        /// <summary>
        /// Loads the assembly from the given path and creates reportClass through a constructor
        /// taking (xml, language). A FrontOfficeReport is checked first and run directly. A
        /// BaseReportSelector first picks the report to run. Any other type gives an empty string.
        /// BuildUp injects container dependencies before either kind runs.
        /// </summary>
        public string GenerateReport(string xml, string reportClass, string assembly, string language)
        {
            Assembly classAssembly = Assembly.LoadFrom(assembly);
            Type selectorType = classAssembly.GetType(reportClass);

            object selectorInstance = null;

            selectorInstance = Activator.CreateInstance(selectorType, new object[] { xml, language });

            FrontOfficeReport selectedReport = selectorInstance as FrontOfficeReport;
            if (selectedReport != null)
            {
                _container.BuildUp(selectedReport);
                return selectedReport.RunReport();
            }

            BaseReportSelector selector = selectorInstance as BaseReportSelector;
            if (selector != null)
            {
                _container.BuildUp(selector);
                selectedReport = selector.SelectReport();
                return selectedReport.RunReport();
            }

            return string.Empty;
        }

        /// <summary>
        /// The command is constructed directly, so BuildUp must inject its container dependencies
        /// before Execute runs.
        /// </summary>
        public void SaveReportAsPdf(string reportData, string path)
        {
            CreatePdfReportCommand command = new CreatePdfReportCommand(path, reportData);
            _container.BuildUp(command);
            command.Execute();
        }

		/// <summary>
		/// File paths are flattened: with no directory structure and no directory root, each file
		/// goes into the root of the zip under its own name.
		/// </summary>
		public void CreateZipFile(string fileName, params string[] files)
		{
			SevenZipCompressor compressor = new SevenZipCompressor 
                                                { 
                                                    ArchiveFormat = OutArchiveFormat.Zip, 
                                                    PreserveDirectoryRoot = false,
                                                    DirectoryStructure = false
                                                };
            compressor.CompressFiles(fileName, files);
		}

		public bool SendEMail(string fileName, string to, string cc, string subject, string body, bool showUi)
		{
			// Puts the single attachment, recipient and cc into one-element arrays for Email.Send;
			// showUi is passed through unchanged.
			return Email.Send(new[] { fileName }, new[] { to }, new[] { cc }, subject, body, showUi);
		}

		public ITaskDialog CreateTaskDialog(bool emulate)
		{
			return TaskDialog.Create(emulate);
		}

		/// <summary>
		/// Wraps the code found by name as ICode, using the code object's runtime type for the
		/// wrapper.
		/// </summary>
		public ICode GetCode(string name)
		{
			CodeCore item = _codeHelper.FindCode(name);
			return (ICode)DynamicInterfaceWrapper.GetWrapper(typeof(ICode), item.GetType(), item);
		}

        /// <summary>
        /// Maps the plugin's letter codes. Exactly "F" gives Female and anything else gives Male;
        /// exactly "S" gives SingleLife and anything else gives JointLife. Both strings must be
        /// non-null. A missing threshold becomes 0. The decimal is turned into a double by
        /// formatting it and parsing it back under the current culture, for example 12.5m gives
        /// "12.5" and then 12.5.
        /// </summary>
        public double GetThresholdPercentage(int age, string gender, string annType, double escalationRate)
        {
            double result = 0;

            if(_safteyIncomeCodeHelper == null)
            {
                _safteyIncomeCodeHelper = _codeHelper.GetSafteyIncomeCodeHelper();
            }
            Gender genderCode = Genders.Male;
            if(gender.Equals("F"))
            {
                genderCode = Genders.Female;
            }

            GuaranteedAnnuityType annCode = GuaranteedAnnuityTypes.JointLife;

            if(annType.Equals("S"))
            {
                annCode = GuaranteedAnnuityTypes.SingleLife;
            }
            decimal? thresold =_safteyIncomeCodeHelper.GetDrawdownThreshold(age, genderCode, annCode, (decimal)escalationRate);

            if (!thresold.HasValue)
            {
                thresold = new decimal(0);
            }
            result = double.Parse(thresold.ToString());
            return result;
        }

        /// <summary>
        /// Uses the same mapping and zero default as GetThresholdPercentage, but reads the safe
        /// income instead of the drawdown threshold.
        /// </summary>
        public double GetSafeIncomePercentage(int age, string gender, string annType, double escalationRate)
        {
            double result = 0;
            if (_safteyIncomeCodeHelper == null)
            {
                _safteyIncomeCodeHelper = _codeHelper.GetSafteyIncomeCodeHelper();
            }
            Gender genderCode = Genders.Male;
            if (gender.Equals("F"))
            {
                genderCode = Genders.Female;
            }

            GuaranteedAnnuityType annCode = GuaranteedAnnuityTypes.JointLife;

            if (annType.Equals("S"))
            {
                annCode = GuaranteedAnnuityTypes.SingleLife;
            }
            decimal? safeIncome = _safteyIncomeCodeHelper.GetSafeIncome(age, genderCode, annCode, (decimal)escalationRate);

            if (!safeIncome.HasValue)
            {
                safeIncome = new decimal(0);
            }
            result = double.Parse(safeIncome.ToString());
            return result;
        }

        /// <summary>
        /// Joins the escalation rates with commas and then drops the trailing comma. Rates 3, 5 and
        /// 10 give "3,5,10", and no rates give an empty string.
        /// </summary>
        public string GetEscalationRates(int age, string gender, string annType)
        {
            List<int> rates = new List<int>();

            if (_safteyIncomeCodeHelper == null)
            {
                _safteyIncomeCodeHelper = _codeHelper.GetSafteyIncomeCodeHelper();
            }
            Gender genderCode = Genders.Male;
            if (gender.Equals("F"))
            {
                genderCode = Genders.Female;
            }

            GuaranteedAnnuityType annCode = GuaranteedAnnuityTypes.JointLife;

            if (annType.Equals("S"))
            {
                annCode = GuaranteedAnnuityTypes.SingleLife;
            }
            rates = _safteyIncomeCodeHelper.GetEscalationRates(age, genderCode, annCode);
            StringBuilder builder = new StringBuilder();
            foreach(int rate in rates)
            {
                builder.Append(rate).Append(",");
            }
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        }

		/// <summary>
		/// These properties read the application's saved settings each time they are accessed.
		/// </summary>
		public string Stage
		{
			get { return Properties.Settings.Default.Stage; }
		}

		public string Territories
		{
			get { return Properties.Settings.Default.Territories; }
		}

		public string ApplicationName
		{
			get { return Properties.Settings.Default.ApplicationName; }
		}

		public string Release
		{
			get { return Properties.Settings.Default.Release; }
		}

		public string ReleaseYear
		{
			get { return Properties.Settings.Default.ReleaseYear; }
		}

		public string Version
		{
			get { return Properties.Settings.Default.Version; }
		}

		public string BuildVersion
		{
			get { return Properties.Settings.Default.BuildVersion; }
		}

		public int UserData2Version
		{
			get { return Properties.Settings.Default.UserData2Version; }
		}

		public string ArchiveEMail
		{
			get { return Properties.Settings.Default.ArchiveEMail; }
		}

		/// <summary>
		/// Returns whatever was stored under DataDirectory in the current AppDomain, or null if
		/// nothing was stored there.
		/// </summary>
		public string DataPath
		{
			get { return (string) AppDomain.CurrentDomain.GetData("DataDirectory"); }
		}

		public int UserMode
		{
			get { return Properties.Settings.Default.UserMode; }
		}

		/// <summary>
		/// The text is parsed as a Guid first, so different accepted spellings of the same GUID
		/// hash alike. Text that is not a GUID throws FormatException.
		/// </summary>
		public int HashGuid(string guid)
		{
			return new Guid(guid).GetHashCode();
		}

		/// <summary>
		/// Inverts the setting: this is true when offering to save clients on close is turned off.
		/// </summary>
		public bool DontAskSaveClients
		{
			get { return !Properties.Settings.Default.OfferToSaveClientsWhenClosing; }
		}

		public bool AutoSubmit
		{
			get { return Properties.Settings.Default.StartSubmissionWhenComplete; }
		}

		public int QuestionFontSize
		{
			get { return Properties.Settings.Default.QuestionFontSizeOption; }
		}

        /// <summary>
        /// A null code returns null before any reflection runs. collectionType must be a type name
        /// that Type.GetType can resolve, and the type must expose a public static Items list,
        /// which may be inherited. If the indexer finds no item for the code, the result is also
        /// null.
        /// </summary>
        private object DoReferenceObjectValue(string collectionType, object code, string property, bool afrikaans)
        {
            if (code == null)
            {
                return null;
            }

            Type type = Type.GetType(collectionType);
            PropertyInfo itemsProperty = type.GetProperty("Items", BindingFlags.FlattenHierarchy | BindingFlags.Static | BindingFlags.Public);
            IReferenceObjectList list = (IReferenceObjectList)itemsProperty.GetValue(null, new object[] { });

            IIdObject classInstance = list[code];
            if (classInstance == null)
            {
                return null;
            }

            // Both cultures are captured before the switch and restored in finally, so the
            // caller's thread culture is kept even if reading the property throws.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            if (afrikaans)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("af-ZA");
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("af-ZA");
            }

            try
            {
                // A nested reference object is reduced to its IdObject, and a CultureString to its
                // text. That text is produced while the Afrikaans culture may still be active.
                PropertyInfo valueProperty = classInstance.GetType().GetProperty(property);
                object value = valueProperty.GetValue(classInstance, new object[] { });
                if (value is IIdObject)
                {
                    return ((IIdObject)value).IdObject;
                }
                if (value is CultureString)
                {
                    return value.ToString();
                }
                return value;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }

        /// <summary>
        /// The overloads differ only in whether the code is a string or an int and whether
        /// Afrikaans is requested. The code is boxed and matched by the list indexer.
        /// </summary>
        public object ReferenceObjectValue(string collectionType, string code, string property)
		{
            return DoReferenceObjectValue(collectionType, code, property, false);
		}

        public object ReferenceObjectValue(string collectionType, string code, string property, bool afrikaans)
        {
            return DoReferenceObjectValue(collectionType, code, property, afrikaans);
        }

        public object ReferenceObjectValue(string collectionType, int code, string property)
		{
            return DoReferenceObjectValue(collectionType, code, property, false);
		}

        public object ReferenceObjectValue(string collectionType, int code, string property, bool afrikaans)
        {
            return DoReferenceObjectValue(collectionType, code, property, afrikaans);
        }

		public object ReferenceObjectCode(string collectionType, object value, string property)
		{
            return ReferenceObjectCode(collectionType, value, property, false);
		}

        /// <summary>
        /// Scans the list in order and returns the IdObject of the first item whose property equals
        /// value under object Equals. The boxed types must match, so an int 5 does not equal a long
        /// 5. Only CurrentCulture is switched here, not CurrentUICulture. If nothing matches, the
        /// result is null.
        /// </summary>
        public object ReferenceObjectCode(string collectionType, object value, string property, bool afrikaans)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            if (afrikaans)
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("af-ZA");
            }
            try
            {
                Type type = Type.GetType(collectionType);
                PropertyInfo itemsProperty = type.GetProperty("Items", BindingFlags.FlattenHierarchy | BindingFlags.Static | BindingFlags.Public);
                IReferenceObjectList list = (IReferenceObjectList)itemsProperty.GetValue(null, new object[] { });
                // The property is looked up on the first item's type and then reused for every
                // item.
                PropertyInfo valueProperty = (list[0]).GetType().GetProperty(property);
                foreach (IIdObject classInstance in list)
                {
                    if (Equals(valueProperty.GetValue(classInstance, new object[] { }), value))
                    {
                        return classInstance.IdObject;
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ci;
            }
            return null;
        }
		public object ReferenceObjectCode(string collectionType, string value, string property)
		{
            return ReferenceObjectCode(collectionType, value, property, false);
		}
        /// <summary>
        /// String variant: a null Items list or a missing property gives null. The property must be
        /// string-typed, and its value is compared with value using ordinal string equality.
        /// </summary>
        public object ReferenceObjectCode(string collectionType, string value, string property, bool afrikaans)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            if (afrikaans)
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("af-ZA");
            }
            try
            {
                Type type = Type.GetType(collectionType);
                PropertyInfo itemsProperty = type.GetProperty("Items", BindingFlags.FlattenHierarchy | BindingFlags.Static | BindingFlags.Public);
                IReferenceObjectList list = (IReferenceObjectList)itemsProperty.GetValue(null, new object[] { });

                if (list != null)
                {
                    System.Collections.IEnumerator enumerator = list.GetEnumerator();
                    // Only the first element is read here, to find the property on its runtime
                    // type.
                    enumerator.MoveNext();
                    PropertyInfo valueProperty = enumerator.Current.GetType().GetProperty(property);
                    if (valueProperty != null)
                    {
                        foreach (IIdObject classInstance in list)
                        {
                            object classValue = valueProperty.GetValue(classInstance, new object[] { });
                            if ((string)classValue == value)
                            {
                                return classInstance.IdObject;
                            }
                        }
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ci;
            }
            return null;
        }
		/// <summary>
		/// Unwraps the interop work item to its underlying WorkItem and builds a new info wrapper
		/// around it.
		/// </summary>
		public IWorkItemInfoInterop CreateInfo(IWorkItemInterop workItem)
		{
			return new WorkItemInfoInterop((WorkItem)((IInterop)workItem).Class);
		}

		/// <summary>
		/// Saves the current UI culture on every call, and only "AF" changes the culture. A second
		/// call before RestoreLanguage overwrites the saved culture with the current one.
		/// </summary>
		public void SetLanguage(string language)
		{
			_currentCulture = Thread.CurrentThread.CurrentUICulture;
			if (language == "AF")
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("af-ZA");
			}
		}

		/// <summary>
		/// Clearing the saved culture makes any further restore do nothing.
		/// </summary>
		public void RestoreLanguage()
		{
			if (_currentCulture != null)
			{
				Thread.CurrentThread.CurrentUICulture = _currentCulture;
				_currentCulture = null;
			}
		}
	}
}
