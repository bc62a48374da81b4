/*
 * Shows a toolkit item's body as an HTML page in a browser control that fills the view. On
 * activation, it reads a stylesheet from the toolkit folder, wraps it and the item's body in a
 * minimal page, and hands that page to the browser, which the constructor must have created first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Presentation.Toolkit;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Toolkit
{
    public class ToolkitHtmlView : SubjectView<ToolkitItem>, IToolkitHtmlView
    {
        private IContainer components;
        private WebBrowser wbToolkit;
        
        public ToolkitHtmlView()
        {
            InitializeComponent();
        }

        public override void Activate(ToolkitItem subject)
        {
            base.Activate(subject);

            string css;

            // The stylesheet is read again on every activation, and a missing file throws before
            // the browser is updated.
            using (System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Path.Combine(ToolkitItem.ToolkitPath, @"templates\template1stylesheet.css")))
            {
                css = sr.ReadToEnd();
            }

            // The body goes into the page unchanged, so any markup it holds is rendered as HTML.
            string html = string.Format("<html><head><style>{0}</style></head><body>{1}</body></html>", css, subject.Body);

            wbToolkit.DocumentText = html;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wbToolkit = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.wbToolkit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbToolkit.Location = new System.Drawing.Point(0, 0);
            this.wbToolkit.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbToolkit.Name = "webBrowser1";
            this.wbToolkit.Size = new System.Drawing.Size(150, 150);
            this.wbToolkit.TabIndex = 0;
            // 
            // ToolkitHtmlPresenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wbToolkit);
            this.Name = "ToolkitHtmlPresenter";
            this.ResumeLayout(false);

        }
    }
}
