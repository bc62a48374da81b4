/*
 * Binds a code string to per-class user settings and exposes its decoded rates. CodeCore keeps a
 * CodeSettings keyed by the runtime class name, applies any saved string on construction, and on
 * each CodeString set saves it and raises change notices. Code builds its RatesEncoded from the
 * EncodedAttribute on its own class and routes the string, start date, validity and rate indexers
 * to it. CodeSettings stores the one CodeString value.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;

namespace EvvaRex.SalesGear.Core.Codes
{
    public abstract class CodeCore : INotifyPropertyChanged
    {
        public abstract bool IsValid { get; }
        public abstract void Validate();
        public abstract DateTime StartDate { get; set; }

        readonly CodeSettings _settings;
        PropertyChangedEventHandler _propertyChanged;

        protected CodeCore()
        {
            _settings = new CodeSettings(this);

            // This runs before a derived constructor body, so the virtual setter runs with derived
            // fields unset; Code's setter skips its work in that case, and its own constructor
            // applies the saved string again.
            if (!String.IsNullOrEmpty(Settings.CodeString))
            {
                CodeString = Settings.CodeString;
            }
        }

        protected CodeSettings Settings
        {
            get { return _settings; }
        }

        public virtual string CodeString
        {
            get { return _settings.CodeString; }
            set
            {
                _settings.CodeString = value;
                _settings.Save();
                // An empty property name tells listeners that every property may have changed,
                // since decoded values follow the string.
                OnPropertyChanged(string.Empty);
                OnPropertyChanged("CodeString");
            }
        }

        public virtual bool IsValidBackDatedCode(DateTime BackDatedDate)
        {
            return false;
        }

        public void Save()
        {
            Settings.Save();
        }

        public void Load()
        {
            Settings.Reload();
        }

        public virtual bool IsApplicable
        {
            get { return true; }
        }

        /// <summary>
        /// The base holds no rates: reads give 0 and writes are ignored unless a subclass overrides
        /// them.
        /// </summary>
        public virtual decimal this[int index]
        {
            get { return 0; }
            set { }
        }

        public virtual decimal this[int index, bool signed]
        {
            get { return 0; }
            set { }
        }

        public virtual decimal this[int from, int to, bool signed]
        {
            get { return 0; }
        }
        public String Description
        {
            get
            {
                // InfoAttribute is declared not inherited, so only an attribute on the runtime
                // class itself is found even with inherit true; without one the result is empty.
                object[] attribs = this.GetType().GetCustomAttributes(
                    typeof(InfoAttribute), true);
                if (attribs.Length > 0)
                {
                    return ((InfoAttribute)attribs[0]).Description;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Implemented explicitly, so handlers attach through an INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

    public class Code : CodeCore
    {
        private readonly RatesEncoded _encoded;

        public Code()
        {
            // EncodedAttribute isn't inherited, so each concrete code class must carry it
            // directly; otherwise info is null here.
            EncodedAttribute info = (EncodedAttribute)Attribute.GetCustomAttribute(GetType(), typeof(EncodedAttribute));
            _encoded = new RatesEncoded(info.Rates, info.Key, info.ValidPeriod, info.PeriodType, info.Divider);
            if (!String.IsNullOrEmpty(Settings.CodeString))
            {
                CodeString = Settings.CodeString;
            }
        }

        public override string CodeString
        {
            get { return _encoded.Code; }
            set
            {
                // An empty value becomes CodeLength copies of _encoded's ZeroChar; spaces and
                // dashes are then removed, so ABCDE-FGHIJ turns into ABCDEFGHIJ. A result of any
                // other length is dropped without saving or notice.
                if (String.IsNullOrEmpty(value))
                {
                    value = new string(_encoded.ZeroChar, _encoded.CodeLength);
                }

                value = value.Replace(" ", string.Empty);
                value = value.Replace("-", string.Empty);

                if (_encoded != null && value.Length == _encoded.CodeLength)
                {
                    _encoded.Code = value;
                    base.CodeString = value;
                }
            }
        }

        public override bool IsValid
        {
            get { return _encoded.IsValid(); }
        }

        public override void Validate()
        {
            _encoded.Validate();
        }

        public override DateTime StartDate
        {
            get { return _encoded.StartDate; }
            set { _encoded.StartDate = value; OnPropertyChanged(string.Empty); }
        }

        public override bool IsValidBackDatedCode(DateTime BackDatedDate)
        {
            return _encoded.IsValid(BackDatedDate);
        }

        public RatesEncoded Encoded
        {
            get { return _encoded; }
        }

        public override decimal this[int index, bool signed]
        {
            get
            {
                return _encoded[index, signed];
            }
            set
            {
                _encoded[index, signed] = value;
                // Only CodeString is raised because a new rate changes the encoded string.
                OnPropertyChanged("CodeString");
            }
        }

        public override decimal this[int index]
        {
            get
            {
                return this[index, false];
            }
            set
            {
                this[index, false] = value;
            }
        }

        public override decimal this[int from, int to, bool signed]
        {
            get
            {
                decimal result = 0;
                // Sums rates from from up to but not including to: 2 to 5 adds rates 2, 3 and 4;
                // from at or past to yields 0.
                for (int i = from; i < to; i++)
                {
                    result += this[i, signed];
                }

                return result;
            }
        }
    }

    [SettingsProvider(typeof(GroupSettingsProvider))]
    public class CodeSettings : ApplicationSettingsBase
    {
        public CodeSettings(CodeCore code)
        {
            // The class name as key gives each code class its own saved CodeString.
            SettingsKey = code.GetType().Name;
            // Mono leaves the key out of the context its provider is handed; the provider saves each code apart by it.
            Context["SettingsKey"] = SettingsKey;
        }

        [UserScopedSetting]
        public String CodeString
        {
            get { return (String)this["CodeString"]; }
            set { this["CodeString"] = value; }
        }
    }
	/// <summary>
	/// Plain set of virtual properties with no logic of its own.
	/// </summary>
	public class SafteyIncomeCode
	{
		public virtual DateTime StartDate { get; set; }
		public virtual int AgeFrom { get; set; }
		public virtual int AgeTo { get; set; }
		public virtual String Gender { get; set; }
		public virtual decimal SafeIncome { get; set; }
		public virtual decimal EscalationRate { get; set; }
		public virtual String JointSingle { get; set; }
		public virtual int FundRiskCategory { get; set; }
		public virtual decimal SafetyFee { get; set; }
		public virtual decimal Threshold { get; set; }
	}
}
