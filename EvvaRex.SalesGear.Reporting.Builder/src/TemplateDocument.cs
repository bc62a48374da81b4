/*
 * Declares the serializable data for a report template: a TemplateDocument holds top-level
 * TemplateItem entries, and each item has a kind, text, format, method and optional child items,
 * forming a tree. Two enums list the tag kinds and the matching item kinds.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Reporting.Builder
{
    public enum TagType
    {
        Unknown,//rtf
        XPath,//direct reference
        Iterator, //iteration
        Function, //function
        Chart, //chart
        Image //image
    }

    public enum TemplateItemType
    {
        RTF,//rtf
        DirectRef,//direct reference
        Function, //function
        Iteration, //iteration
        Chart, //chart
        Image //image
    }

    [Serializable]
    public class TemplateItem
    {
        private TemplateItemType type;
        private string text;
        /// <summary>
        /// Format starts as an empty string, while text, method and children start as null, so
        /// Format can be read without a null check.
        /// </summary>
        private string format = string.Empty;
        private string method;
        private IList<TemplateItem> children;

        public TemplateItem()
        {
        }

        public TemplateItem(TemplateItemType itemType)
        {
            this.type = itemType;
        }

        /// <summary>
        /// Neither constructor creates this list, so it stays null until it is assigned.
        /// </summary>
        public IList<TemplateItem> Children
        {
            get { return children; }
            set { children = value; }
        }

        public TemplateItemType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Format
        {
            get { return format; }
            set { format = value; }
        }
        public string Method
        {
            get { return method; }
            set { method = value; }
        }
    }

    [Serializable]
    public class TemplateDocument
    {
        #region Public Attributes
        /// <summary>
        /// The constructor leaves this null, so it must be assigned before items are added.
        /// </summary>
        public IList<TemplateItem> TemplateItems { get; set; }
        #endregion     
   
        #region Constructor
        public TemplateDocument()
        {
        }
        #endregion
    }
}
