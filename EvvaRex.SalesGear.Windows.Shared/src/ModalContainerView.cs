/*
 * Hosts a presenter's view in a modal dialog with OK and Cancel buttons and a Messages panel
 * docked at the bottom. The constructor shares the Messages panel through the Unity container and
 * starts a message presenter. Execute places the view, takes accept and cancel callbacks from a
 * persistable presenter, shows the dialog over MainForm, and afterwards restores the message
 * provider's service. The OK and Cancel handlers and the closing handler ask the presenter or
 * those callbacks before they deactivate it and set DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using Unity;
using Unity.Lifetime;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Shared.Properties;
using IMessageService = EvvaRex.SalesGear.Core.IMessagingService;

namespace EvvaRex.SalesGear.Windows.Shared
{
    public class ModalContainerView : Form, IModalContainer
    {
        /// <summary>
        /// Created once by the constructor; Execute points its CurrentPresenter at the hosted
        /// presenter so that presenter's messages are routed through it.
        /// </summary>
        private readonly MessagePresenter _messagePresenter;
        private IMessageService _lastService;
        /// <summary>
        /// Set by Execute. The button and closing handlers call Deactivate on it, so they rely on
        /// Execute having run first.
        /// </summary>
        private IPresenter _presenter;

        private IContainer components;
        private Panel pnlButtons;
        private Button btnOK;
        private Button btnCancel;
        private DockManager dmMain;
        private DockPanel dpMessages;
        private ControlContainer dockPanel1_Container;
        private DockPanel dockPanel1;
        private ControlContainer controlContainer1;

        /// <summary>
        /// Injected by Unity under this name and passed to ShowDialog as the dialog's owner.
        /// </summary>
        [Dependency("Sites.MainForm")]
        public Form MainForm { get; set; }
		
        public ModalContainerView(IApplicationController appController, IUnityContainer iocContainer)
        {
            InitializeComponent();
            // Registered before the message presenter runs, so anything resolved during that run
            // can obtain the panel; not owned by the container, which would dispose it once a dialog
            // opened from this one registers its own.
            iocContainer.RegisterInstance("Sites.Messages", dpMessages, new ExternallyControlledLifetimeManager());
            _messagePresenter = appController.Run<MessagePresenter>();
        }
        /// <summary>
        /// Called by the OK button: null or true closes with OK, and false keeps the dialog open.
        /// Execute overwrites it only for persistable presenters.
        /// </summary>
        public Func<bool> AcceptAction { get; set; }
        public Func<bool> CancelAction { get; set; }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
            // Draws a separator along the top edge of the button panel.
            e.Graphics.DrawLine(SystemPens.ScrollBar,0,0,Width,0);
        }
        /// <summary>
        /// Returns false without showing anything if the view is already disposed after activation.
        /// The optional action runs after the view is placed and before the dialog blocks.
        /// </summary>
        public bool Execute<TPresenter>(TPresenter presenter, Action<TPresenter> action) where TPresenter : IPresenter
        {
            _presenter = presenter;
            presenter.Activate();
            var view = (Control)presenter.View;
            if (presenter == null || view.IsDisposed)
            {
                return false;
            }
            var messageProvider = presenter as IMessageProvider;
            if (messageProvider != null)
            {
                // The provider's current service is kept here and put back once the dialog closes,
                // undoing any change made to it meanwhile.
                _lastService = messageProvider.Service;
            }
            _messagePresenter.CurrentPresenter = presenter;
            var persistable = presenter as IPersistablePresenter;
            if (persistable != null)
            {
                AcceptAction = persistable.Accept;
                CancelAction = persistable.Cancel;
                if (!persistable.AllowCancel)
                {
                    // For example, Cancel sits at x 699 and OK at 619, so OK moves to 699.
                    btnCancel.Visible = false;
                    // With Cancel hidden, OK takes its slot so it stays at the right edge.
                    btnOK.Location = btnCancel.Location;
                }
            }

            Controls.Add(view);

            Text = presenter.Text;
            view.Dock = DockStyle.Fill;
            view.Visible = true;
            // BringToFront puts the view first in the z-order, so WinForms docks it last and Fill
            // takes only the space left by the Messages panel and the button panel.
            view.BringToFront();
            if (action != null)
                action(presenter);
            // Blocks until the dialog closes; only an OK result counts as success.
            var result = ShowDialog(MainForm) == DialogResult.OK;
            if (messageProvider != null)
            {
                messageProvider.Service = _lastService;
            }
            return result;
        }

        /// <summary>
        /// Docks the view, the Messages panel and the buttons: Mono's Form lays out no control of an AutoSize form
        /// whose size its own measure leaves as it is.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutEngine.Layout(this, levent);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Deactivation and the OK result happen only once the accept callback agrees;
            // otherwise the result is reset so the dialog stays open.
            if (AcceptAction== null || AcceptAction())
            {
                _presenter.Deactivate();
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult = DialogResult.None;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelAction == null || CancelAction())
            {
                _presenter.Deactivate();
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Setting None keeps the dialog open; otherwise btnCancel's designer DialogResult
            // would close it.
            DialogResult = DialogResult.None;
        }

        private void ModalContainerView_FormClosing(object sender, FormClosingEventArgs e)
        {
            var presenter = _presenter as IPersistablePresenter;
            // Only title-bar or Alt+F4 closes get here; other close reasons pass unchecked.
            if (presenter == null || e.CloseReason != CloseReason.UserClosing) return;
            // Cancel is tried first when allowed; if it refuses, Accept is tried, and the window
            // stays open only if both refuse.
            var cancelled = presenter.AllowCancel && presenter.Cancel();
            // For example, with AllowCancel true, Cancel returning false and Accept returning
            // true, the result is true and cancelled is false, so the dialog closes with OK.
            var result = (cancelled || presenter.Accept());
            e.Cancel = !result;
            if (!result) return;
            _presenter.Deactivate();
            // After a successful cancel, DialogResult is left as the close set it.
            if (!cancelled) DialogResult = DialogResult.OK;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Messages panel's size is bound to the MessageViewSize setting and written back on
        /// each change. OK and Cancel are also the AcceptButton and CancelButton, so Enter and Esc
        /// go through the same click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlButtons = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            dmMain = new DockManager(components);
            dpMessages = new DockPanel();
            dockPanel1_Container = new ControlContainer();
            dockPanel1 = new DockPanel();
            controlContainer1 = new ControlContainer();
            pnlButtons.SuspendLayout();
            ((ISupportInitialize)dmMain).BeginInit();
            dpMessages.SuspendLayout();
            dockPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = SystemColors.Control;
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Location = new Point(0, 523);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(784, 41);
            pnlButtons.TabIndex = 1;
            pnlButtons.Paint += pnlButtons_Paint;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(619, 8);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.TabIndex = 0;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(699, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // dmMain
            // 
            dmMain.DockingOptions.ShowCloseButton = false;
            dmMain.Form = this;
            dmMain.RootPanels.AddRange(new DockPanel[] { dpMessages });
            dmMain.TopZIndexControls.AddRange(new string[]
            {
                "DevExpress.XtraBars.BarDockControl",
                "System.Windows.Forms.StatusBar",
                "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
                "DevExpress.XtraBars.Ribbon.RibbonControl",
                "DevExpress.XtraNavBar.NavBarControl",
                "DevExpress.XtraEditors.SplitterControl",
                "System.Windows.Forms.Panel"
            });
            // 
            // dpMessages
            // 
            dpMessages.Controls.Add(dockPanel1_Container);
            dpMessages.DataBindings.Add(new Binding("Size", Settings.Default, "MessageViewSize", true, DataSourceUpdateMode.OnPropertyChanged));
            dpMessages.Dock = DockingStyle.Bottom;
            dpMessages.FloatVertical = true;
            dpMessages.ID = new Guid("6cdd262f-ca15-415a-929d-cfebf8eb7a04");
            dpMessages.Location = new Point(0, 323);
            dpMessages.Name = "dpMessages";
            dpMessages.OriginalSize = new Size(200, 200);
            dpMessages.Size = Settings.Default.MessageViewSize;
            dpMessages.Text = "Messages";
            // 
            // dockPanel1_Container
            // 
            dockPanel1_Container.Location = new Point(3, 25);
            dockPanel1_Container.Name = "dockPanel1_Container";
            dockPanel1_Container.Size = new Size(778, 172);
            dockPanel1_Container.TabIndex = 0;
            // 
            // dockPanel1
            // 
            dockPanel1.Controls.Add(controlContainer1);
            dockPanel1.Dock = DockingStyle.Float;
            dockPanel1.ID = new Guid("b5844778-2947-4744-8fd0-ff1ec84ea68d");
            dockPanel1.Location = new Point(0, 0);
            dockPanel1.Name = "dockPanel1";
            dockPanel1.OriginalSize = new Size(0, 0);
            dockPanel1.Size = new Size(200, 200);
            dockPanel1.Text = "dockPanel1";
            // 
            // controlContainer1
            // 
            controlContainer1.Location = new Point(2, 24);
            controlContainer1.Name = "controlContainer1";
            controlContainer1.Size = new Size(196, 174);
            controlContainer1.TabIndex = 0;
            // 
            // ModalContainerView
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = btnCancel;
            ClientSize = new Size(784, 564);
            Controls.Add(dpMessages);
            Controls.Add(pnlButtons);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "ModalContainerView";
            ShowInTaskbar = false;
            Text = "ModalView";
            FormClosing += ModalContainerView_FormClosing;
            pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)dmMain).EndInit();
            dpMessages.ResumeLayout(false);
            dockPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
