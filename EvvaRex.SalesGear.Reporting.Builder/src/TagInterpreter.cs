/*
 * Turns each report field's tag text from an RTFParser into a TagElement. The third character
 * picks the type, and the text after the first three characters and before the last two is split
 * on '|' into text and optional format. The list is built on the first read of Tags and then kept.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Reporting.Builder
{
    public class TagInterpreter
    {
        private RTFParser parser;
        private List<TagElement> tags;

        private TagElement GetTagElement(string tag)
        {
            TagElement t = new TagElement();
            // Shorter tags have no room for the type character plus at least one content
            // character, so null is returned and GenerateTags drops the field.
            if (tag.Length < 6)
                return null;
            char tp = tag[2];
            // For example, "ab#Total|N2cd" (13 characters) gives "Total|N2": Text "Total", Format
            // "N2", type XPath; any parts after a second '|' are ignored.
            string s1 = tag.Substring(3, tag.Length - 5); //get the part between braces
            string[] s2 = s1.Split(new char[] { '|' });
            t.Text = s2[0];
            if (s2.Length > 1)
                t.Format = s2[1];

            switch (tp)
            {
                case '#':
                    t.Type = TagType.XPath;
                    break;
                case '@':
                    t.Type = TagType.Function;
                    break;
                case '!':
                    t.Type = TagType.Iterator;
                    break;
                case '$':
                    t.Type = TagType.Chart;
                    break;
                case '&':
                    t.Type = TagType.Image;
                    break;
                default:
                    t.Type = TagType.Unknown;
                    break;
            }
            return t;
        }

        private void GenerateTags()
        {
            tags = new List<TagElement>();
            TagElement t;
            // Null fields and tags rejected by GetTagElement are skipped, and each kept tag links
            // back to its field.
            foreach (ReportField f in parser.ReportFields)
            {
                if (f != null)
                {
                    t = GetTagElement(f.TagText);
                    if (t != null)
                    {
                        t.Field = f;
                        tags.Add(t);
                    }
                }
            }
        }

        public TagInterpreter(RTFParser p)
        {
            parser = p;
        }

        public List<TagElement> Tags
        {
            get
            {
                // Built only once, so fields added to the parser later are not picked up.
                if (tags == null)
                    GenerateTags();
                return tags;
            }
        }
    }
}
