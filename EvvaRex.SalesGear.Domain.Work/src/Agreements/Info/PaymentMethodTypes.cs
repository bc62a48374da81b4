/*
 * Holds the fixed list of payment method types, each built with a default name, an af-ZA name and
 * an interop code. The constructor is private, so the only instance is the one Items creates on
 * first use. The named static accessors and GetItem all look entries up in that shared list by
 * their string ids.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    public class PaymentMethodTypes : ReferenceObjectList<PaymentMethodType, string>
    {

        #region Attributes

        /// <summary>
        /// These ids are the keys that the accessors below pass to the Items indexer.
        /// </summary>
        public const string id_Deposit = "Deposit";
        public const string id_DebitOrder = "DebitOrder";
        public const string id_OnceOffDebitOrder = "OnceOffDebitOrder";
        public const string id_StopOrder = "StopOrder";
        public const string id_InternalTransfer = "InternalTransfer";

        static PaymentMethodTypes _default;

        #endregion Attributes

        #region Constructor

        private PaymentMethodTypes()
        {
            // Each entry gets its default name under the empty culture key. en-ZA, and any culture
            // without its own entry, reads that name. af-ZA reads its own name.
            PaymentMethodType deposit = new PaymentMethodType(id_Deposit);
            deposit.set_Name("", "Deposit / EFT");
            deposit.set_Name("af-ZA", "Deposito/EFT");
            deposit.InteropCode = 0;
            InnerList.Add(deposit);

            PaymentMethodType debitOrder = new PaymentMethodType(id_DebitOrder);
            debitOrder.set_Name("", "Debit order");
            debitOrder.set_Name("af-ZA", "Debietorder");
            debitOrder.InteropCode = 1;
            InnerList.Add(debitOrder);

            PaymentMethodType onceOffDebitOrder = new PaymentMethodType(id_OnceOffDebitOrder);
            onceOffDebitOrder.set_Name("", "Once-off debit order");
            onceOffDebitOrder.set_Name("af-ZA", "Eenmalige debietorder");
            onceOffDebitOrder.InteropCode = 2;
            InnerList.Add(onceOffDebitOrder);

            PaymentMethodType stopOrder = new PaymentMethodType(id_StopOrder);
            stopOrder.set_Name("", "Stop Order");
            stopOrder.set_Name("af-ZA", "Aftrekorder");
            // The interop codes run 0, 1, 2, 4, 5, and no entry here uses 3.
            stopOrder.InteropCode = 4;
            InnerList.Add(stopOrder);

            PaymentMethodType internalTransfer = new PaymentMethodType(id_InternalTransfer);
            internalTransfer.set_Name("", "Internal Transfer");
            internalTransfer.set_Name("af-ZA", "Interne Oordrag");
            internalTransfer.InteropCode = 5;
            InnerList.Add(internalTransfer);

        }

        #endregion Constructor

        #region Get Methods

        public static PaymentMethodTypes Items
        {
            get
            {
                // The list is built only on first access. Later calls return the same instance, so
                // every caller shares one set of PaymentMethodType objects.
                if (_default == null)
                    _default = new PaymentMethodTypes();

                return _default;
            }
        }

        public static PaymentMethodType Deposit
        {
            get { return Items[id_Deposit]; }
        }

        public static PaymentMethodType DebitOrder
        {
            get { return Items[id_DebitOrder]; }
        }

        public static PaymentMethodType OnceOffDebitOrder
        {
            get { return Items[id_OnceOffDebitOrder]; }
        }

        public static PaymentMethodType StopOrder
        {
            get { return Items[id_StopOrder]; }
        }

        public static PaymentMethodType InternalTransfer
        {
            get { return Items[id_InternalTransfer]; }
        }

        /// <summary>
        /// Looks an entry up by its id; for example, GetItem(id_StopOrder) returns the entry whose
        /// interop code is 4.
        /// </summary>
        public static PaymentMethodType GetItem(string key)
        {
            return Items[key];
        }

        #endregion Get Methods
    }
}
