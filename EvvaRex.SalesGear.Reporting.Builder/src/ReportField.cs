/*
 * Ties a parsed report tag to the element and text-part index where its "<%...%>" text was
 * gathered, so the tag can be read or rewritten in place.
 */
namespace EvvaRex.SalesGear.Reporting.Builder
{
    public class ReportField
    {
        private FieldMapToElement reportElement;

        public string TagText
        {
            get
            {
                // A null part reads as empty; an ItemIndex outside TextParts throws.
                return ReportElement.RTFObject.TextParts[ReportElement.ItemIndex] ?? string.Empty;
            }
            set
            {
                ReportElement.RTFObject.TextParts[ReportElement.ItemIndex] = value;
            }
        }

        public FieldMapToElement ReportElement
        {
            get { return reportElement; }
            set { reportElement = value; }
        }

        public class FieldMapToElement
        {
            public RTFElement RTFObject;
            public int ItemIndex;
        }
    }
}
