using System;
using System.Collections.Generic;
using System.Text;

namespace EvvaRex.SalesGear.Reporting.Builder
{
    /// <summary>
    /// A node of the parsed tree. Next and Previous chain every node in document order across
    /// groups, while Parent and Children record group nesting.
    /// </summary>
    public class RTFElement
    {
        #region RTFTypes Enum

        // RTF-types
        // BeginGroup:   Indicates a starting group
        // EndGroup:     Indicates closing of a group
        // Control:      Indicates the begining of a control sequence
        // TextControl:  Indicates control sequence that terminates all "valuable" text, e.g. those that defines a new line.
        // Command:      Indicates an RTF command
        // Text:         Plain text
        // DestinationText: Text inside a destination area of the RTF-code.
        public enum RTFTypes { BeginGroup, EndGroup, Control, TextControl, Command, Text, DestinationText, Delimiter }

        #endregion

        private List<RTFElement> childElements;
        private RTFTypes type;
        private int parameter; // The number following RTF-command words
        private bool hasparam; // Indicator of whether or not a RTF command has parameter.
        private bool isDest;
        private bool isLast;
        private bool hasDelimiter;
        private char delimiter;

        private RTFElement nextElement;
        private RTFElement prevElement;
        private RTFElement parentElement;

        // Brevity property accessors
        public bool HasDelimiter
        {
            get { return hasDelimiter; }
        }

        /// <summary>
        /// Setting any delimiter, even a space, marks the element as having one; nothing clears the
        /// flag.
        /// </summary>
        public char Delimiter
        {
            set
            {
                hasDelimiter = true;
                delimiter = value;
            }
            get { return delimiter; }
        }

        /// <summary>
        /// Created on first access, so Children is never null.
        /// </summary>
        public List<RTFElement> Children
        {
            get
            {
                if (childElements == null)
                {
                    childElements = new List<RTFElement>();
                }
                return childElements;
            }
        }

        /// <summary>
        /// Returns the deepest last descendant, which is the node the document-order Next chain
        /// should continue from.
        /// </summary>
        public RTFElement GetLastElement()
        {
            RTFElement ret = this;
            if (Children.Count > 0)
            {
                ret = Children[Children.Count - 1].GetLastElement();
            }
            return ret;
        }

        
        public RTFElement Next
        {
            get { return nextElement; }
            set { nextElement = value; }
        }

        public RTFElement Previous
        {
            get { return prevElement; }
            set { prevElement = value; }
        }

        public RTFElement Parent
        {
            get { return parentElement; }
            set { parentElement = value; }
        }

        public RTFTypes Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Joins all parts without parameter or delimiter; comparisons such as "\\par" rely on the
        /// command being a single part.
        /// </summary>
        public string Text
        {
            get 
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in textParts)
                    sb.Append(s);
                return sb.ToString(); 
            }
        }


        private List<string> textParts = new List<string>();

        public List<string> TextParts
        {
            get { return textParts; }
        }

        public void AddString(string text)
        {
            textParts.Add(text);
        }

        /// <summary>
        /// When index is past the end, the text is appended as a new part rather than merged, and
        /// empty or null text is ignored.
        /// </summary>
        public void AddStringToItem(int index, string text)
        {
            if (text != null && text.Length > 0)
            {
                if (textParts.Count > index)
                    textParts[index] = textParts[index] + text;
                else
                    textParts.Add(text); // ignore index and better hope they knew what they were doing.
            }
        }

        public int Paramater
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }

        public bool HasParameter
        {
            get
            {
                return hasparam;
            }
            set
            {
                hasparam = value;
            }
        }

        public bool IsDestination
        {
            get
            {
                return isDest;
            }
            set
            {
                isDest = value;
            }
        }

        public bool IsLast
        {
            get
            {
                return isLast;
            }
            set
            {
                isLast = value;
            }
        }
    }
}
