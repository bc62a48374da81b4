/*
 * Breaks an RTF string into RTFElement tokens, nests them into a tree by brace groups, and also
 * threads them on a Previous/Next chain in document order. ParseRTF drives the scan:
 * GetNextElement reads one token through GetKeyWord or GetText, and ParseRTF attaches it under the
 * current group, keeps enclosing groups on a stack and flags destination groups by their first
 * token. While scanning text, GetText spots <%...%> report tags through flags kept in fields
 * between calls, so a tag split over several text runs is gathered into one text part and recorded
 * as a ReportField. The other methods serialize the tree back to RTF or edit it by cutting out
 * iteration bodies, cloning, inserting and removing nodes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace EvvaRex.SalesGear.Reporting.Builder
{
    public class RTFParser
    {
        /// <summary>
        /// Holds the ReportField created for the latest tag start; ParseRTF clears it and each
        /// "&lt;%" replaces it.
        /// </summary>
        private ReportField currentField;
        /// <summary>
        /// Enclosing groups of the current one; a group is pushed only when it already had a
        /// parent, so a top-level group leaves the stack empty.
        /// </summary>
        private Stack<RTFElement> groups;
        /// <summary>
        /// Group that receives newly read tokens as children; null means tokens go into rtfElements
        /// as roots.
        /// </summary>
        private RTFElement parentElement;
        /// <summary>
        /// Set when a '%' outside a tag start was just read, so a following '&gt;' completes
        /// "%&gt;"; most other characters clear it.
        /// </summary>
        private bool possibleTagEnd;
        /// <summary>
        /// Set by a '&lt;' that is held back; a '%' next turns it into a tag start, while '&gt;',
        /// '=' or any other character writes the held '&lt;' first.
        /// </summary>
        private bool possibleTagStart;
        private List<ReportField> reportFields;
        /// <summary>
        /// True between a "&lt;%" and its "%&gt;"; while set, text read into any element is
        /// appended to the tag's part instead. ParseRTF does not reset it.
        /// </summary>
        private bool reportTagOpen;

        // The array of RTF-elements
        private List<RTFElement> rtfElements;
        /// <summary>
        /// Element and part index where the current tag begins; replaced at every '&lt;', even one
        /// that is not followed by '%'.
        /// </summary>
        private ReportField.FieldMapToElement tagStartElement;

        /// <summary>
        /// Builds a new list on each get: every BeginGroup below the root elements, depth first; a
        /// root element itself is never included, so the outer "{" of a document is left out.
        /// </summary>
        public List<RTFElement> Groups
        {
            get
            {
                List<RTFElement> gs = new List<RTFElement>();
                foreach (RTFElement rtfElement in rtfElements)
                {
                    gs.AddRange(GetGroups(rtfElement));
                }
                return gs;
            }
        }

        public List<RTFElement> Elements
        {
            get
            {
                return rtfElements;
            }
        }

        /// <summary>
        /// Created on first use; ParseRTF does not empty it, so fields from an earlier parse on the
        /// same instance stay in the list.
        /// </summary>
        public List<ReportField> ReportFields
        {
            get 
            {
                if (reportFields == null)
                {
                    reportFields = new List<ReportField>();
                }
                return reportFields;
            }
        }

        /// <summary>
        /// Collects BeginGroup descendants of element in pre-order, each group before the groups
        /// nested in it.
        /// </summary>
        private List<RTFElement> GetGroups(RTFElement element)
        {
            List<RTFElement> res = new List<RTFElement>();
            foreach (RTFElement rtfElement in element.Children)
            {
                if (rtfElement.Type == RTFElement.RTFTypes.BeginGroup)
                {
                    res.Add(rtfElement);
                }
                res.AddRange(GetGroups(rtfElement));
            }
            return res;
        }

        /// <summary>
        /// Returns the next character in the RTF-string, i.e. finds the next character
        /// that can be used for translation. We remove all line brakes, tabstops, carrage returns and
        /// null in this method before returning anything.
        /// </summary>
        /// <param name="RTF">The rtf-string in which we search for the next character.</param>
        /// <param name="next">The index in the string we are currently watching.</param>
        /// <returns>The next valid character.</returns>
        private char GetNextRTFChar(string RTF, ref int next)
        {
            next++;
            if (next < RTF.Length)
            {
                char new_c = RTF[next];
                // Line breaks, tabs and NUL characters are skipped, so callers treat a returned 0
                // as end of input; such a character at the very last index is still returned. Past
                // the end, next is left at RTF.Length or beyond.
                while ((next < RTF.Length - 1) && ((new_c == '\r') || (new_c == '\n') || (new_c == '\t') || (new_c == (char)0)))
                {
                    new_c = RTF[++next];
                }
                return (new_c);
            }
            return (char)0;
        }


        /// <summary>
        /// This method determines if a element is a destination element.
        /// A destination element holds key-information about the document and it does not 
        /// display the contained text.
        /// </summary>
        /// <param name="element">The element in which to search for destinations.</param>
        /// <returns>True if the element has a destination, else false.</returns>
        private bool DetermineDestination(RTFElement element)
        {
            if (element != null)
            {
                if (element.Children.Count > 0)
                {
                    // Children[0] is the first token inside the group; a control word's text
                    // excludes its parameter, so "{\f0 Arial;}" yields "\\f" and matches, and
                    // "{\*\generator ...}" matches through the control symbol "\\*".
                    switch (element.Children[0].Text)
                    {
                        case "\\*":
                        case "\\rtf":
                        case "\\annotation":
                        case "\\atnauthor":
                        case "\\atnicn":
                        case "\\atnid":
                        case "\\atnparent":
                        case "\\atntime":
                        case "\\author":
                        case "\\background":
                        case "\\bkmkend":
                        case "\\bkmkstart":
                        case "\\buptim":
                        case "\\category":
                        case "\\colortbl":
                        case "\\comment":
                        case "\\company":
                        case "\\creatim":
                        case "\\doccomm":
                        case "\\docvar":
                        case "\\f":
                        case "\\fchars":
                        case "\\ffdeftext":
                        case "\\ffentrymcr":
                        case "\\ffexitmcr":
                        case "\\ffformat":
                        case "\\ffhelptext":
                        case "\\ffl":
                        case "\\ffname":
                        case "\\ffstattext":
                        case "\\field":
                        case "\\fldinst":
                        case "\\fldrslt":
                        case "\\fldtype":
                        case "\\fname":
                        case "\\fontemb":
                        case "\\fontfile":
                        case "\\fonttbl":
                        case "\\footer":
                        case "\\footerf":
                        case "\\footerl":
                        case "\\footnote":
                        case "\\formfield":
                        case "\\ftncn":
                        case "\\ftnsep":
                        case "\\ftnsepc":
                        case "\\g":
                        case "\\generator":
                        case "\\gridtbl":
                        case "\\header":
                        case "\\headerf":
                        case "\\headerl":
                        case "\\htmltag":
                        case "\\info":
                        case "\\keycode":
                        case "\\keywords":
                        case "\\latentstyles":
                        case "\\lchars":
                        case "\\levelnumbers":
                        case "\\listname":
                        case "\\listtext":
                        case "\\lsdlockedexcept":
                        case "\\manager":
                        case "\\mhtmltag":
                        case "\\nesttableprops":
                        case "\\nextfile":
                        case "\\nonesttables":
                        case "\\objalias":
                        case "\\objclass":
                        case "\\objdata":
                        case "\\object":
                        case "\\objname":
                        case "\\objsect":
                        case "\\objtime":
                        case "\\oldcprops":
                        case "\\oldpprops":
                        case "\\oldsprops":
                        case "\\oldtprops":
                        case "\\operator":
                        case "\\panose":
                        case "\\pgp":
                        case "\\pgptbl":
                        case "\\picprop":
                        case "\\pict":
                        case "\\pntxta":
                        case "\\pntxtb":
                        case "\\printim":
                        case "\\private":
                        case "\\protend":
                        case "\\protstart":
                        case "\\protusertbl":
                        case "\\pwdN":
                        case "\\pxe":
                        case "\\ql":
                        case "\\result":
                        case "\\revtim":
                        case "\\rsidtbl":
                        case "\\rxe":
                        case "\\s":
                        case "\\shppict":
                        case "\\stylesheet":
                        case "\\subject":
                        case "\\svb":
                        case "\\tc":
                        case "\\template":
                        case "\\title":
                        case "\\txe":
                        case "\\ud":
                        case "\\upr":
                        case "\\urtfN":
                        case "\\userprops":
                        case "\\xe":
                        case "\\xmlns":
                            {
                                return true;
                            }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the RTF-input.
        /// </summary>
        /// <param name="RTFStream">The RTF-input.</param>
        public void ParseDocument(Stream RTFStream)
        {
            // Reads the whole stream into one string with the reader's default encoding detection
            // and parses it; the stream is not closed here.
            StreamReader sr = new StreamReader(RTFStream);
            ParseRTF(sr.ReadToEnd());
        }

        public void ParseRTF(string RTF)
        {
            // Resets token lists, group stack and tag-start flags for a fresh parse.
            groups = new Stack<RTFElement>();
            rtfElements = new List<RTFElement>();
            possibleTagStart = false;
            possibleTagEnd = false;
            currentField = null;
            // GetNextRTFChar increments before reading, so starting at -1 makes the first read
            // land on index 0.
            int n = -1;
            bool newelement = true;
            bool isdest = false;
            int wSize = 0;
            // The first token is read before the loop; each pass attaches the current token and
            // reads the next, and the IsLast element that ends the loop is never attached.
            RTFElement newElement = GetNextElement(RTF, ref n, isdest);
            do
            {
                // Either way the new token is linked after the last descendant of the previous
                // sibling or group, keeping Next/Previous in document order across nesting; for
                // "{\rtf1 Hi}" the chain runs "{", "\rtf", "Hi", "}".
                if (parentElement == null)
                {
                    if (rtfElements.Count == 0)
                        newElement.Previous = null;
                    else
                    {
                        rtfElements[rtfElements.Count - 1].GetLastElement().Next = newElement;
                        newElement.Previous = rtfElements[rtfElements.Count - 1].GetLastElement();
                    }
                    rtfElements.Add(newElement);
                }
                else
                {
                    parentElement.GetLastElement().Next = newElement;
                    newElement.Previous = parentElement.GetLastElement();
                    parentElement.Children.Add(newElement);
                    newElement.Parent = parentElement;
                }

                // newelement was set by the previous BeginGroup, so the token just attached is
                // that group's first child and DetermineDestination can inspect it; isdest then
                // applies to the text read next.
                if (newelement)
                {
                    newelement = false;
                    isdest = DetermineDestination(parentElement);
                    if (parentElement != null)
                        parentElement.IsDestination = isdest;
                }

                // An EndGroup has already been attached as the last child of the group it closes,
                // so serializing a group emits its own closing brace.
                switch (newElement.Type)
                {
                    case RTFElement.RTFTypes.BeginGroup:
                        newelement = true;
                        if (parentElement != null)
                        {
                            // The group that was current is saved so its EndGroup can restore it;
                            // a top-level group has nothing to push, so its EndGroup finds the
                            // stack empty and returns to root level.
                            groups.Push(parentElement);
                        }
                        parentElement = newElement;
                        break;
                    case RTFElement.RTFTypes.EndGroup:
                        if (groups.Count > 0)
                        {
                            parentElement = groups.Pop();
                            // Restoring the outer group's flag means text after a nested
                            // destination group closes is typed by the enclosing group again.
                            isdest = parentElement.IsDestination;
                        }
                        else
                        {
                            parentElement = null;
                        }
                        break;
                }
                // wSize is computed here but never read later.
                if ((newElement.Type != RTFElement.RTFTypes.Text) && (newElement.Type != RTFElement.RTFTypes.DestinationText))
                {
                    int size = newElement.Text.Length + newElement.Paramater.ToString().Length;

                    if (size > wSize)
                    {
                        wSize = size;
                    }
                }
                // The isdest passed here decides whether a text token becomes DestinationText or
                // Text.
                newElement = GetNextElement(RTF, ref n, isdest);
            }
            while (!newElement.IsLast);
        }

        /// <summary>
        /// Retrieves the key-word found between the index thats given as a parameter.
        /// E.g. \par or \ansi10
        /// </summary>
        /// <param name="RTF">The RTF-string to search for key-words in.</param>
        /// <param name="index">The current index in the string</param>
        /// <param name="element">The element to add the found key-word.</param>
        /// <param name="isDest">Determines if the element to which the key-word should be added is a destination element.</param>
        /// <returns></returns>
        private int GetKeyWord(string RTF, int index, RTFElement element, bool isDest)
        {
            // index points at the backslash on entry; the return value is the index of the last
            // character this token consumed, so the caller's next GetNextRTFChar moves past it.
            char ch = (char)65535;
            StringBuilder text = new StringBuilder();
            text.Append(RTF[index]);
            ch = GetNextRTFChar(RTF, ref index);
            // A run of letters is a control word such as "\\par"; any other character after the
            // backslash makes a one-character control symbol such as "\\*", "\\{" or "\\'".
            if (char.IsLetter(ch))
            {
                while (index > 0 && (char.IsLetter(ch)))
                {
                    text.Append(ch);
                    ch = GetNextRTFChar(RTF, ref index);
                }
                element.AddString(text.ToString());
                // These five words end a line, paragraph, cell, row or page and are typed
                // TextControl; every other word is a Command.
                if (element.Text == "\\par" || element.Text == "\\line" || element.Text == "\\cell" || element.Text == "\\row" || element.Text == "\\page")
                {
                    element.Type = RTFElement.RTFTypes.TextControl;
                }
                else
                {
                    element.Type = RTFElement.RTFTypes.Command;
                }
            }
            else
            {
                element.Type = RTFElement.RTFTypes.Control;
                text.Append(ch);
                ch = GetNextRTFChar(RTF, ref index);
                element.AddString(text.ToString());
            }
            text = new StringBuilder();
            if (element.Type != RTFElement.RTFTypes.Control)
            {
                // Only control words take a parameter: an optional leading '-' then digits, so
                // "\\li-360" gives text "\\li" with parameter -360, and "\\b0" gives parameter 0
                // with HasParameter true.
                if (ch != (char)0 && ((char.IsDigit(ch) || ch == '-')))
                {
                    text.Append(ch);
                    ch = GetNextRTFChar(RTF, ref index);
                    while (ch != (char)0 && (char.IsDigit(ch)))
                    {
                        text.Append(ch);
                        ch = GetNextRTFChar(RTF, ref index);
                    }
                    element.HasParameter = true;
                    // Convert.ToInt32 throws for a lone "-" and for digit runs outside the Int32
                    // range.
                    element.Paramater = Convert.ToInt32(text.ToString());
                }
            }
            else
            {
                // For "\\'" the two hex digits that follow are kept as a second text part; the
                // character after them takes no delimiter role and is read again as text.
                if (element.Text == "\\'")
                {
                    text.Append(ch);
                    ch = GetNextRTFChar(RTF, ref index);
                    text.Append(ch);
                    ch = GetNextRTFChar(RTF, ref index);
                    element.AddString(text.ToString());
                    return index - 1;
                }
            }
            // A non-structural character is kept as the word's delimiter, usually the space in
            // "\\par ", and serialization writes it back; returning index resumes after it. For
            // '\\', '{' or '}' index - 1 makes the next read return that character again.
            if (ch != '\\' && ch != '{' && ch != '}')
            {
                element.Delimiter = (char)ch;
                return index;
            }
            return index - 1;
        }

        /// <summary>
        /// Returns the text of the plain text that is not a key word or a key character (like \ { }).
        /// </summary>
        /// <param name="RTF">The RTF-code to search in.</param>
        /// <param name="index">The current index in the string.</param>
        /// <param name="element">The element to contain the found text in.</param>
        /// <param name="isDest">Indicates if this element is a destination value.</param>
        /// <returns></returns>
        private int GetText(string RTF, int index, RTFElement element, bool isDest)
        {
            // index is at the first text character; the run ends at a single backslash, a brace or
            // end of input, while an escaped "\\\\" stays inside the run.
            char ch = (char)65535;
            if (index < RTF.Length)
                ch = RTF[index];
            StringBuilder text = new StringBuilder();
            // RTF[index + 1] is looked at only when ch is a backslash.
            while (ch != 0 && ((ch != '\\' || RTF[index + 1] == '\\') && (ch != '{' && ch != '}')))
            {
                switch (ch)
                {
                    case '\r':
                    case '\n':
                    case '\t':
                    case '\0':
                        text.Append(ch);
                        break;
                    // The '<' is held back rather than appended, and this element is remembered in
                    // case a '%' follows.
                    case '<':
                        possibleTagStart = true;
                        tagStartElement = new ReportField.FieldMapToElement();
                        tagStartElement.RTFObject = element;
                        break;
                    // "<%" opens a tag: text read so far is stored as its own part, then "<%"
                    // becomes a new part whose index is saved as ItemIndex, so the tag never
                    // shares a part with surrounding text. For "Total <%Sum%> due" the element
                    // ends with parts "Total ", "<%Sum%>" and " due".
                    case '%':
                        if (possibleTagStart)
                        {
                            possibleTagStart = false;
                            possibleTagEnd = false;
                            if (reportTagOpen)
                            {
                                // A second "<%" before the first one's "%>" stops the parse,
                                // naming the open tag element's text in the message.
                                throw new Exception(String.Format("Tag error: {0} not formatted correctly (should be <%.....%>.",
                                    reportFields[reportFields.Count - 1].ReportElement.RTFObject.Text));
                            }

                            // this is a start tag and we need to find the next %> either on this element or on another element.
                            reportTagOpen = true;
                            currentField = new ReportField();
                            currentField.ReportElement = tagStartElement;
                            if (text.Length > 0)
                                tagStartElement.RTFObject.AddString(text.ToString());
                            tagStartElement.ItemIndex = tagStartElement.RTFObject.TextParts.Count;
                            tagStartElement.RTFObject.AddString("<%");
                            text = new StringBuilder();
                            ReportFields.Add(currentField);
                        }
                        else
                        {
                            // A '%' without a held '<' is ordinary text but marks that a '>' right
                            // after it would close an open tag.
                            text.Append(ch);
                            possibleTagEnd = true; // this may however just be a single % without the '<'
                        }
                        break;
                    case '>':
                        {
                            // The held '<' is written back first, so "<>" passes through
                            // unchanged.
                            if (possibleTagStart)
                            {
                                text.Append('<');
                                possibleTagStart = false; // As above.
                            }
                            text.Append(ch);
                            // When '>' follows '%' and a tag is open, everything collected since
                            // the last flush, e.g. "Sum%>", is appended to the tag element's last
                            // part and the tag closes.
                            if (possibleTagEnd)
                            {
                                possibleTagEnd = false;
                                // there has to have been a start tag...
                                if (reportTagOpen)
                                {
                                    tagStartElement.RTFObject.AddStringToItem(tagStartElement.RTFObject.TextParts.Count - 1, text.ToString());
                                    text = new StringBuilder();
                                    reportTagOpen = false;
                                }
                            }
                        }
                        break;
                    // Behaves like the default case: write back a held '<', keep the character and
                    // drop any pending '%'.
                    case '=':
                        if (possibleTagStart)
                        {
                            text.Append('<');
                            possibleTagStart = false; // As above.
                        }
                        text.Append(ch);
                        possibleTagEnd = false; // this is just a lonely '%'
                        break;
                    // Reached only for an escaped backslash; both characters are kept and index
                    // moves onto the second one so the next read skips it.
                    case '\\':
                        // only for '\\' at this time.
                        text.Append(ch);
                        // Add another '\'
                        text.Append(ch);
                        //jump the next char as it's the second part of the double slash we just added.
                        index++;
                        break;
                    default:
                        if (possibleTagStart)
                        {
                            text.Append('<');
                            possibleTagStart = false; // As above.
                        }
                        text.Append(ch);
                        possibleTagEnd = false; // this is just a lonely '%' or anything else
                        break;
                }
                ch = GetNextRTFChar(RTF, ref index);
            }
            // While a tag is open the leftover text belongs to the tag even when it was read into
            // a different element, such as a tag name split by a formatting command, so this run's
            // element receives nothing.
            if (text.Length > 0)
            {
                if (reportTagOpen)
                {
                    // this goes after the tag start
                    tagStartElement.RTFObject.AddStringToItem(tagStartElement.ItemIndex, text.ToString());
                }
                else
                {
                    element.AddString(text.ToString());
                }
            }
            // The type is set even when no text was stored, so an element whose run went entirely
            // into a tag stays in the tree as an empty text token.
            if (isDest)
                element.Type = RTFElement.RTFTypes.DestinationText;
            else
                element.Type = RTFElement.RTFTypes.Text;
            // The character that stopped the run is read again by the next GetNextElement.
            return index - 1;
        }

        /// <summary>
        /// Retrieves and returns the next element in the RTF-document.
        /// </summary>
        /// <param name="RTF">The RTF-document</param>
        /// <param name="next"></param>
        /// <param name="isDest"></param>
        /// <returns></returns>
        public RTFElement GetNextElement(string RTF, ref int next, bool isDest)
        {
            // Each call reads one token starting at the character after next and leaves next on
            // its last character; at end of input it returns an element with IsLast set and no
            // text.
            RTFElement res = new RTFElement();
            res.IsLast = false;
            char ch = GetNextRTFChar(RTF, ref next);
            if (ch != (char)0)
            {
                switch (ch)
                {
                    case '{':
                        res.Type = RTFElement.RTFTypes.BeginGroup;
                        res.AddString(ch.ToString());
                        break;
                    // A closing brace also stores "\n" as a second part, so serialized RTF gets a
                    // line break after each group.
                    case '}':
                        res.Type = RTFElement.RTFTypes.EndGroup;
                        res.AddString(ch.ToString());
                        res.AddString("\n");
                        break;
                    case '\\':
                        next = GetKeyWord(RTF, next, res, isDest);
                        break;
                    default:
                        next = GetText(RTF, next, res, isDest);
                        break;
                }
            }
            else
            {
                res.IsLast = true;
            }
            return res;
        }

        /// <summary>
        /// Rebuilds the RTF of one subtree: the element's text parts, parameter and delimiter, then
        /// each child in order; an element whose parts were cleared contributes only its parameter
        /// and delimiter.
        /// </summary>
        private string GetElementText(RTFElement element)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(element.Text);
            if (element.HasParameter)
            {
                sb.Append(element.Paramater.ToString());
            }
            if (element.HasDelimiter)
            {
                sb.Append(element.Delimiter);
            }
            foreach (RTFElement e in element.Children)
            {
                string txt = GetElementText(e);
                sb.Append(txt);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the RTF from the root elements to the end.
        /// </summary>
        /// <returns></returns>
        public string GetRTF()
        {
            // Concatenates each root subtree; since a group's EndGroup is its own last child,
            // braces come out nested as they were parsed.
            StringBuilder sb = new StringBuilder();
            foreach (RTFElement element in rtfElements)
            {
                string txt = GetElementText(element);
                sb.Append(txt);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Moves an iteration body out of this tree and returns it as separate RTF. from holds the
        /// start tag and to the end tag; the result opens with from's group header and the
        /// formatting tokens before the tag, then holds everything after the start tag's line up to
        /// the end tag. In the tree the start tag's group is closed right after the content before
        /// the tag, and a copy of its header opens a new group that takes the tokens after the end
        /// tag's line; from is set to that copy.
        /// </summary>
        public string GetIterationRTF(ref RTFElement from, RTFElement to)
        {
            StringBuilder result = new StringBuilder();

            RTFElement iter = from.Parent;
            // First hang onto the iteration instruction
            result.Append(iter.Text);

            // curr copies only the header token of the group, not its children; it becomes the
            // reopened group.
            RTFElement curr = new RTFElement();
            curr.Type = iter.Type;
            curr.AddString(iter.Text);
            curr.HasParameter = iter.HasParameter;
            curr.Paramater = iter.Paramater;
            if (iter.HasDelimiter)
            {
                curr.Delimiter = iter.Delimiter;
            }

            // Walking the Next chain from the header to the tag element replays the formatting
            // state; only Text and TextControl tokens such as "\\par" are left out.
            iter = iter.Next;
            while (!iter.Equals(from))
            {
                if (iter.Type != RTFElement.RTFTypes.Text && iter.Type != RTFElement.RTFTypes.TextControl)
                {
                    result.Append(iter.Text);
                    if (iter.HasParameter)
                        result.Append(iter.Paramater.ToString());
                    if (iter.HasDelimiter)
                        result.Append(iter.Delimiter);
                }
                iter = iter.Next;
            }
            // Next chuck the iteration element, will have been parsed into the document by getTemplateList.
            RTFElement previter = iter.Previous;
            RTFElement parent = iter.Parent;

            // The start tag element leaves its container; its Next link is still intact and is
            // followed below.
            if (parent != null)
            {
                parent.Children.Remove(iter);
            }
            else
            {
                Elements.Remove(iter);
            }
            RTFElement following = iter;

            // remove any carriage returns between the iteration statement and the gernal start.
            do
            {
                // Each token after the start tag up to and including the first "\\par" is taken
                // out of its container, so the start tag's line is dropped; iter ends on that
                // "\\par".
                following = following.Next;
                if (following != null)
                {
                    iter = following;
                    if (following.Parent != null)
                    {
                        following.Parent.Children.Remove(iter);
                    }
                    else
                    {
                        Elements.Remove(iter);
                    }
                }
            }
            while (following != null && !following.Text.Equals("\\par"));

            // The body starts at the token after that "\\par".
            iter = iter.Next;
            // The new brace closes the start tag's group after previter, the last token before the
            // tag, so the content before the tag stays a closed group.
            RTFElement groupEnd = new RTFElement();
            groupEnd.Parent = parent;
            groupEnd.Type = RTFElement.RTFTypes.EndGroup;
            groupEnd.TextParts.Add("}");
            groupEnd.Previous = previter;
            previter.Next = groupEnd;
            parent.Children.Add(groupEnd);

            // curr is chained right after the new brace and inserted one level above the start
            // tag's group, just after the group holding the body's first token.
            groupEnd.Next = curr;
            curr.Previous = groupEnd;
            curr.Parent = parent.Parent;
            if (curr.Parent == null)
            {
                int i = Elements.IndexOf(iter.Parent);
                Elements.Insert(i + 1, curr);
            }
            else
            {
                int i = curr.Parent.Children.IndexOf(iter.Parent);
                curr.Parent.Children.Insert(i + 1, curr);
            }

            RTFElement end = iter;

            // Body tokens up to the end tag are appended with text, parameter and delimiter and
            // removed from their containers; tags inside the body stay in the text, so the
            // reparsed body finds them again.
            while (iter != null && !iter.Equals(to))
            {
                result.Append(iter.Text);
                if (iter.HasParameter)
                    result.Append(iter.Paramater.ToString());
                if (iter.HasDelimiter)
                    result.Append(iter.Delimiter);
                if (iter.Parent != null)
                {
                    iter.Parent.Children.Remove(iter);
                }
                else
                {
                    Elements.Remove(iter);
                }
                iter = iter.Next;
            }
            // The end tag's element and the rest of its line up to "\\par" are dropped without
            // being appended.
            while (iter != null && !iter.Text.Equals("\\par"))
            {
                if (iter.Parent != null)
                {
                    iter.Parent.Children.Remove(iter);
                }
                else
                {
                    Elements.Remove(iter);
                }
                iter = iter.Next;
            }
            // The "\\par" ending that line is dropped as well.
            if (iter != null)
            {
                if (iter.Parent != null)
                {
                    iter.Parent.Children.Remove(iter);
                }
                else
                {
                    Elements.Remove(iter);
                }
            }
            iter = iter != null ? iter.Next : null;

            // When that next token has a parent, tokens up to the first EndGroup are moved in
            // chain order into curr and relinked after its last child, so the reopened group holds
            // the rest of the original group.
            if (iter != null && iter.Parent != null)
            {
                while (iter != null && iter.Type != RTFElement.RTFTypes.EndGroup)
                {
                    iter.Parent.Children.Remove(iter);
                    RTFElement last = null;
                    if (curr.Children.Count == 0)
                    {
                        last = curr;
                    }
                    else
                    {
                        last = curr.Children[curr.Children.Count - 1];
                    }
                    last.Next = iter;
                    iter.Previous = last;
                    curr.Children.Add(iter);
                    iter.Parent = curr;
                    iter = iter.Next;
                }
                // The EndGroup found is moved too and its text appended, closing the group the
                // result opened with.
                if (iter != null)
                {
                    iter.Parent.Children.Remove(iter);
                    RTFElement last = null;
                    if (curr.Children.Count == 0)
                    {
                        last = curr;
                    }
                    else
                    {
                        last = curr.Children[curr.Children.Count - 1];
                    }
                    last.Next = iter;
                    iter.Previous = last;
                    curr.Children.Add(iter);
                    iter.Parent = curr;
                    result.Append(iter.Text);
                    if (iter.HasParameter)
                        result.Append(iter.Paramater.ToString());
                    if (iter.HasDelimiter)
                        result.Append(iter.Delimiter);
                }
            }

            // Callers continue from the reopened group, whose Next link leads to the moved tokens.
            from = curr;

            return result.ToString();
        }


        /// <summary>
        /// Flattened pre-order list of all descendants of parent, not including parent itself.
        /// </summary>
        public List<RTFElement> GetElementChildren(RTFElement parent)
        {
            List<RTFElement> ret = new List<RTFElement>();
            foreach (RTFElement child in parent.Children)
            {
                ret.Add(child);
                ret.AddRange(GetElementChildren(child));
            }
            return ret;
        }

        /// <summary>
        /// Deep-copies element's tree with type, text parts, parameter and IsLast; each node is
        /// linked after previous and each child after the last node of the previous child's copy,
        /// so the copy's Next chain runs in document order. The last node's Next is left for the
        /// caller.
        /// </summary>
        private RTFElement CloneElementTree(RTFElement parent, RTFElement previous, RTFElement element)
        {
            RTFElement node = new RTFElement();
            node.Parent = parent;
            node.Previous = previous;
            if (previous != null)
                previous.Next = node;
            node.HasParameter = element.HasParameter;
            node.IsLast = element.IsLast;
            node.Paramater = element.Paramater;
            // possibly needs a 'deeper' copy, but strings are immutable objects so no probs.
            node.TextParts.AddRange(element.TextParts);
            node.Type = element.Type;

            RTFElement prev = node;
            foreach (RTFElement child in element.Children)
            {
                RTFElement childNode = CloneElementTree(node, prev, child);
                node.Children.Add(childNode);
                prev = childNode.GetLastElement();
            }

            return node;
        }

        // Inserts the element and all children at the same level as InsertAt.
        // Updates InsertAt to the last element in the newly inserted tree.
        public void InsertElementAfter(ref RTFElement InsertAt, RTFElement element)
        {
            // InsertAt is found by reference among its siblings, and the copy of element goes
            // directly after it at the same level.
            int i = 0;

            if (InsertAt == null)
            {
                // With no anchor the copy becomes the first root.
                RTFElement newNode = CloneElementTree(null, null, element);
                rtfElements.Insert(0, newNode);
                InsertAt = newNode;
            }
            else if (InsertAt.Parent == null)
            {
                element.Parent = null;
                while (i < rtfElements.Count)
                {
                    if (rtfElements[i].Equals(InsertAt))
                    {
                        RTFElement oldNext = InsertAt.Next;
                        // The copy is linked after InsertAt, and its last node before InsertAt's
                        // old Next; for a childless InsertAt that old Next is the token after it.
                        RTFElement newNode = CloneElementTree(null, InsertAt, element);
                        newNode.GetLastElement().Next = oldNext;
                        if (oldNext != null)
                            oldNext.Previous = newNode.GetLastElement();
                        rtfElements.Insert(i + 1, newNode);
                        InsertAt = newNode;
                        break;
                    }
                    i++;
                }
                // When InsertAt is not among the roots the copy is appended after them without
                // chain links.
                if (i == rtfElements.Count)
                {
                    RTFElement newNode = CloneElementTree(null, null, element);
                    rtfElements.Add(newNode);
                    InsertAt = newNode;
                }
            }
            else
                while (i < InsertAt.Parent.Children.Count)
                {
                    // Same splice inside the parent's child list; if InsertAt is not found there
                    // nothing is inserted and InsertAt is unchanged.
                    if (InsertAt.Parent.Children[i].Equals(InsertAt))
                    {
                        RTFElement oldNext = InsertAt.Next;
                        RTFElement newNode = CloneElementTree(InsertAt.Parent, InsertAt, element);
                        newNode.GetLastElement().Next = oldNext;
                        if (oldNext != null)
                            oldNext.Previous = newNode.GetLastElement();
                        InsertAt.Parent.Children.Insert(i + 1, newNode);
                        InsertAt = newNode;
                        break;
                    }
                    i++;
                }
        }

        // Removes the range of nodes from 'from' to 'to' where from is a backwards node of to (to's
        // ancestry can be searched to find from)
        public void RemoveElements(RTFElement from, RTFElement to)
        {
            // Walks backward from to along Previous links and stops after handling from; if from
            // is never met the walk runs to the start of the chain.
            RTFElement node = to;

            while (node != null)
            {
                // Only childless nodes are removed; since the backward walk meets a group's
                // children before the group itself, a group whose children all fell in the range
                // is empty by then and goes too. Roots are unlinked from the chain but stay in
                // rtfElements.
                if (node.Children.Count == 0)
                {
                    if (node.Parent != null)
                    {
                        // The parent is kept in case we need to remove more than one node
                        node.Parent.Children.Remove(node);
                    }
                    if (node.Previous != null)
                    {
                        node.Previous.Next = node.Next;
                    }
                    if (node.Next != null)
                    {
                        node.Next.Previous = node.Previous;
                    }
                }
                if (!node.Equals(from))
                    node = node.Previous;
                else
                    node = null;
            }
        }

        // Removes the first RTFElement of the given type with the specified text after the RTFElement 'After'.
        public void RemoveElementType(RTFElement After, RTFElement.RTFTypes Type, string text)
        {
            // Searches forward from the token after After for the first element whose type and
            // joined text both match.
            RTFElement node = After.Next;

            while (node != null && (!node.Type.Equals(Type) || !node.Text.Equals(text)))
            {
                node = node.Next;
            }
            // Clearing the parts keeps the element in tree and chain, where it then serializes as
            // its parameter and delimiter only; with no match nothing changes.
            if (node != null)
                node.TextParts.Clear();
        }
    }
}
