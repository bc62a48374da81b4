/*
 * Displays categories for submissions. Activation first runs the inherited category activation
 * with the given items, then, if the view has no parent yet, resolves the control named
 * SubmissionsSideBar from the IoC container and adds itself to that control.
 */
using Unity;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Work;

namespace EvvaRex.SalesGear.Windows.Work
{
    public class CategorySubmissionView : CategoryView, ICategorySubmissionView
    {
        private IContainer components;

        public CategorySubmissionView()
        {
            InitializeComponent();
        }

        [Dependency]
        public IUnityContainer IoCContainer { protected get; set; }

        #region ISubmissionView Members

        public override void Activate(IEnumerable<CategoryInfo> subject)
        {
            base.Activate(subject);

            //Submissions
            if (Parent == null)
            {
                Control parent = IocContainer.Resolve<Control>("SubmissionsSideBar");
                parent.Controls.Add(this);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)ilbcCategories).BeginInit();
            ((ISupportInitialize)obsView).BeginInit();
            ((ISupportInitialize)eepView).BeginInit();
            SuspendLayout();
            // 
            // ilbcCategories
            // 
            ilbcCategories.Size = new Size(373, 331);
            // 
            // CategorySubmissionView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "CategorySubmissionView";
            ((ISupportInitialize)ilbcCategories).EndInit();
            ((ISupportInitialize)obsView).EndInit();
            ((ISupportInitialize)eepView).EndInit();
            ResumeLayout(false);
        }
    }
}
