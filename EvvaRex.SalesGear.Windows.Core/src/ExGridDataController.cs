/*
 * Supplies grid error information from row objects that describe their own validation state, for
 * the whole row or for a single property. Rows that do not do this, and any request made while the
 * view's SkipEnhancedErrorInfo is set, use the base controller's behavior.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace EvvaRex.SalesGear.Windows.Core
{
    class ExGridDataController:CurrencyDataController
    {
        /// <summary>
        /// The owning view, read on each call so that a later change to SkipEnhancedErrorInfo takes
        /// effect immediately.
        /// </summary>
        ExGridView _view;

        public ExGridDataController(ExGridView view)
        {
            _view = view;
        }

        public override DevExpress.XtraEditors.DXErrorProvider.ErrorInfo GetErrorInfo(int controllerRow)
        {
            if (!_view.SkipEnhancedErrorInfo)
            {
                // The row object is read directly from the data source; only rows that implement
                // IPropertyStateInfo get the enhanced result.
                var stateInfo = Helper.GetRow(controllerRow) as EvvaRex.SalesGear.Core.Validation.IPropertyStateInfo;
                if (stateInfo != null)
                {
                    var info = new EvvaRex.SalesGear.Core.Validation.PropertyStateInfo();
                    stateInfo.GetInfo(info);
                    return MapPropertyStateInfo.Convert(info);
                }
            }
            return base.GetErrorInfo(controllerRow);
        }



        public override DevExpress.XtraEditors.DXErrorProvider.ErrorInfo GetErrorInfo(int controllerRow, int column)
        {
            if (!_view.SkipEnhancedErrorInfo)
            {
                // Out-of-range column indexes and unbound columns have no matching row property,
                // so they go to the base implementation.
                if (column >= 0 && column < Columns.Count)
                {
                    DataColumnInfo info = Columns[column];
                    if (!info.Unbound)
                    {
                        var stateInfo = Helper.GetRow(controllerRow) as EvvaRex.SalesGear.Core.Validation.IPropertyStateInfo;
                        if (stateInfo != null)
                        {
                            var prop = new EvvaRex.SalesGear.Core.Validation.PropertyStateInfo();
                            // The column's Name is used as the property name when the row is asked
                            // for that property's state.
                            stateInfo.GetInfo(info.Name, prop);

                            return MapPropertyStateInfo.Convert(prop);
                        }
                    }
                }
            }
            return base.GetErrorInfo(controllerRow, column);  
        }
    }
}
