/*
 * Base WinForms dialog for the modal view contract. Execute shows the form modally, owned by an
 * injected main form, and reports whether it closed with OK. The navigation members are fixed
 * stubs, and helper methods turn identified or reference objects into DevExpress radio group
 * items.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EvvaRex.SalesGear.Presentation.Core;

using Unity;

using DevExpress.XtraEditors.Controls;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class ModalView : Form, IModalView
    {
        public ModalView()
        {
            InitializeComponent();
        }

        private Form _mainForm;
        /// <summary>
        /// Unity sets this by property injection under the registration name given here, and
        /// Execute needs it to be set before the dialog is shown.
        /// </summary>
        [Dependency("Sites.MainForm")]
        public Form MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// Each item becomes both the radio item's value and, through ToString, its caption.
        /// </summary>
        protected RadioGroupItem[] ToArray(params EvvaRex.SalesGear.Core.IIdObject[] items)
        {
            return items.Select(item => new RadioGroupItem(item, item.ToString())).ToArray();
        }

        protected RadioGroupItem[] ToArray<T,TKey>(EvvaRex.SalesGear.Core.ReferenceObjectList<T,TKey> list)
            where T : EvvaRex.SalesGear.Core.ReferenceObject<TKey>
            where TKey : IComparable
        {
            return list.Select(item => new RadioGroupItem(item, item.ToString())).ToArray();
        }

        #region IView Members

        void EvvaRex.SalesGear.Presentation.Core.IView.Activate()
        {
            this.Activate();
        }

        bool EvvaRex.SalesGear.Presentation.Core.IView.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        #endregion

        #region IModalView Members

        public void Deactivate()
        {
            this.Hide();
        }
        public void AfterInitialise() { }
        public bool NavigationEnabled {
            get { return false; }
        }
        public EvvaRex.SalesGear.Presentation.Core.INavigator LayoutNavigator {
            get { return null; }
        }
        public void DisableAll(bool disabled) { }
        public void PostCurrentEditor() { }

        /// <summary>
        /// The ShowDialog call goes through MainForm.RequiresInvoke, and only DialogResult.OK
        /// counts as success; Cancel, closing the window or any other result returns false.
        /// </summary>
        public virtual bool Execute()
        {
            return MainForm.RequiresInvoke(() => this.ShowDialog(MainForm)) == DialogResult.OK;
        }

        private Action<bool> _refreshState;
        public Action<bool> RefreshState
        {
            get { return _refreshState; }
            set { _refreshState = value; }
        }

        #region Initialize

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ModalView
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ModalView";
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion
}
