/*
 * A typed view that shows one subject object by handing it to the binding source inherited from
 * ViewCore.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class SubjectView<T> : ViewCore, ISubjectView<T>
        where T : class
    {
        private System.ComponentModel.IContainer components = null;

        public SubjectView()
        {
            this.InitializeComponent();
        }

        public virtual void Activate(T subject)
        {
            AssignSubject(subject);
        }

        public void AssignSubject(Object subject)
        {
            // obsView is the binding source that eepView reads from, so replacing DataSource
            // rebinds the whole view. AssignSubject takes any object; Activate limits it to T.
            this.obsView.DataSource = subject;
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ( (System.ComponentModel.ISupportInitialize)( this.obsView ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.eepView ) ).BeginInit();
            this.SuspendLayout();
            // 
            // SubjectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Name = "SubjectView";
            ( (System.ComponentModel.ISupportInitialize)( this.obsView ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.eepView ) ).EndInit();
            this.ResumeLayout( false );

        }

        #region IView Members

        bool IView.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        #endregion
    }
}
