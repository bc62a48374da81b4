/*
 * Holds one interpreted tag: its text, optional format, its TagType and the ReportField locating
 * it in the parsed RTF. GetTemplateList chooses the template item kind from Type, copies Text and
 * Format into it, and uses Field to find where the preceding RTF run ends.
 */
using System;

namespace EvvaRex.SalesGear.Reporting.Builder {
    public class TagElement {
        private string text;
        private string format;
        private TagType type;
        private ReportField field;

        public string Text {
            get {
                return text;
            }
            set {
                text = value;
            }
        }

        public string Format {
            get {
                return format;
            }
            set {
                format = value;
            }
        }

        public TagType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }

        public ReportField Field {
            get {
                return field;
            }
            set {
                field = value;
            }
        }
    }
}
