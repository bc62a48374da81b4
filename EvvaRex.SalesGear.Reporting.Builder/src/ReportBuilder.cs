/*
 * Turns an RTF report template into a TemplateDocument whose items alternate plain RTF runs with
 * typed items for report tags. A fresh RTFParser parses the template, a TagInterpreter reads its
 * tags, and GetTemplateList walks the parsed element chain, writing the RTF between tags and one
 * item per tag; an iterator tag's body is cut out of the tree, reparsed by another parser and
 * processed the same way into that item's children. The finished document can be written to a file
 * with BinaryFormatter or loaded from a manifest resource. Document stays null until a build or
 * DeSerializeDocument has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Resources;
using System.Threading;

namespace EvvaRex.SalesGear.Reporting.Builder {
    public class ReportBuilder : MarshalByRefObject {
        private RTFParser parser;
        private TemplateDocument document;

        public TemplateDocument Document {
            get {
                return document;
            }
        }

        /// <summary>
        /// Builds from RTF text already in memory; each call replaces the parser and the document.
        /// </summary>
        public void BuildReport(string rtfData) {
            document = new TemplateDocument();
            parser = new RTFParser();
            parser.ParseRTF(rtfData);
            Build();
        }

        public void BuildReportFromFile(string TemplatePath) {
            document = new TemplateDocument();
            parser = new RTFParser();
            // The file is opened read-only and closed in finally even when parsing throws; Build
            // runs only after a successful parse.
            FileStream fileStream = new FileStream(TemplatePath, FileMode.Open, FileAccess.Read);
            try {
                parser.ParseDocument(fileStream);
            }
            finally {
                fileStream.Close();
                fileStream.Dispose();
            }
            Build();
        }

        private void Build() {
            document.TemplateItems = GetTemplateList(parser);
        }

        /// <summary>
        /// Walks the Next chain from the first root; textIndex counts parts of currElement already
        /// written, so an element holding a tag is split, with parts before the tag going into the
        /// RTF item before it and later parts into the following one.
        /// </summary>
        private IList<TemplateItem> GetTemplateList(RTFParser pParser) {
            // Set up tag interpreter.
            TagInterpreter tI = new TagInterpreter(pParser);
            // Elements[0] throws ArgumentOutOfRangeException when the parse produced no elements.
            RTFElement currElement = pParser.Elements[0];
            List<TemplateItem> templateItems = new List<TemplateItem>();

            int tagIndex = 0;
            int textIndex = 0;

            while (tagIndex < tI.Tags.Count) {
                TagElement tag = tI.Tags[tagIndex];

                // First build the RTF upto the tag.
                StringBuilder rtfBuilder = new StringBuilder();

                // Copies tokens up to the tag's element or its group header, whichever the chain
                // reaches first; a group header comes before its children.
                while (currElement != null && !currElement.Equals(tag.Field.ReportElement.RTFObject) && !currElement.Equals(tag.Field.ReportElement.RTFObject.Parent)) {
                    while (textIndex < currElement.TextParts.Count)
                        rtfBuilder.Append(currElement.TextParts[textIndex++]);
                    if (currElement.HasParameter)
                        rtfBuilder.Append(currElement.Paramater);
                    if (currElement.HasDelimiter)
                        rtfBuilder.Append(currElement.Delimiter);
                    currElement = currElement.Next;
                    textIndex = 0;
                }

                // Other tags copy on to the tag element itself and then its parts before
                // ItemIndex; iterator tags stop at the group header, because GetIterationRTF takes
                // the group from there.
                if (tag.Type != TagType.Iterator) {
                    while (currElement != null && !currElement.Equals(tag.Field.ReportElement.RTFObject)) {
                        while (textIndex < currElement.TextParts.Count)
                            rtfBuilder.Append(currElement.TextParts[textIndex++]);
                        if (currElement.HasParameter)
                            rtfBuilder.Append(currElement.Paramater);
                        if (currElement.HasDelimiter)
                            rtfBuilder.Append(currElement.Delimiter);
                        textIndex = 0;
                        currElement = currElement.Next;
                    }
                    if (currElement != null) {
                        while (textIndex < tag.Field.ReportElement.ItemIndex) {
                            rtfBuilder.Append(currElement.TextParts[textIndex++]);
                        }
                        textIndex++; // This will contain the <%....%> tag which will have already been handled.
                    }
                }

                // An empty run between adjacent tags yields no RTF item.
                if (rtfBuilder.Length > 0) {
                    TemplateItem textItem = new TemplateItem(TemplateItemType.RTF);
                    textItem.Text = rtfBuilder.ToString();
                    templateItems.Add(textItem);
                }

                switch (tag.Type) {
                    case TagType.XPath: {
                        TemplateItem pathItem = new TemplateItem(TemplateItemType.DirectRef);
                        pathItem.Text = tag.Text;
                        pathItem.Format = tag.Format;
                        templateItems.Add(pathItem);
                    }
                        break;
                    case TagType.Iterator: {
                        TemplateItem iterator = new TemplateItem(TemplateItemType.Iteration);
                        // First we need to find the tag end before the iteration RTF can be parsed.
                        RTFElement start = tag.Field.ReportElement.RTFObject;
                        iterator.Method = tag.Text;
                        // iterCount counts open iterator tags: one whose text starts with "/"
                        // closes and any other opens, so for texts rows, cols, /cols, /rows the
                        // count goes 1, 2, 1, 0 and the loop stops on /rows.
                        int iterCount = 1;
                        StringBuilder sb = new StringBuilder();
                        while (iterCount > 0 && tagIndex < tI.Tags.Count) {
                            // Running out of tags before the count reaches 0 throws, listing each
                            // nested opening tag with its depth, e.g. "[cols(1)]".
                            if (++tagIndex >= tI.Tags.Count)
                                throw new Exception(String.Format("Closing tag missing somewhere after '{0}'. Stack: {1}.", start.Text, sb.ToString()));
                            tag = tI.Tags[tagIndex];
                            if (tag.Type == TagType.Iterator) {
                                if (tag.Text.StartsWith("/")) {
                                    iterCount--;
                                }
                                else {
                                    sb.AppendFormat("[{0}({1})]", tag.Text, iterCount);
                                    iterCount++;
                                }
                            }
                        }
                        // end is the element holding the matching closing tag.
                        RTFElement end = tag.Field.ReportElement.RTFObject;
                        textIndex = 0;

                        // GetIterationRTF edits this parser's tree and sets start to the reopened
                        // group after the body, so the outer walk resumes there and never revisits
                        // the body's tokens; tagIndex is already past the body's tags.
                        string iterRTF = pParser.GetIterationRTF(ref start, end);

                        // set the current element to the start ready for the next iteration of GetTemplateList.
                        currElement = start;

                        // A fresh parser reparses the body so its own tags are interpreted and
                        // turned into the iteration's children recursively.
                        RTFParser iP = new RTFParser();
                        iP.ParseRTF(iterRTF);
                        iterator.Children = GetTemplateList(iP);

                        templateItems.Add(iterator);
                    }
                        break;
                    case TagType.Function: {
                        TemplateItem methodItem = new TemplateItem(TemplateItemType.Function);
                        methodItem.Method = tag.Text;
                        methodItem.Format = tag.Format;
                        templateItems.Add(methodItem);
                    }
                        break;
                    case TagType.Chart: {
                        TemplateItem methodItem = new TemplateItem(TemplateItemType.Chart);
                        methodItem.Method = tag.Text;
                        methodItem.Format = tag.Format;
                        templateItems.Add(methodItem);
                    }
                        break;
                    case TagType.Image: {
                        TemplateItem imageItem = new TemplateItem(TemplateItemType.Image);
                        imageItem.Text = tag.Text;
                        imageItem.Format = tag.Format;
                        templateItems.Add(imageItem);
                    }
                        break;
                    // Tag types without a case become RTF items carrying the tag text.
                    default: {
                        TemplateItem textItem = new TemplateItem(TemplateItemType.RTF);
                        textItem.Text = tag.Text;
                        templateItems.Add(textItem);
                    }
                        break;
                }

                tagIndex++;
            }

            // Finally, add the rest of the templateString to the document.
            StringBuilder sbout = new StringBuilder();

            // After the last tag, the remaining parts of currElement and every element after it on
            // the chain form one closing RTF item.
            while (currElement != null) {
                while (textIndex < currElement.TextParts.Count)
                    sbout.Append(currElement.TextParts[textIndex++]);
                textIndex = 0;
                if (currElement.HasParameter)
                    sbout.Append(currElement.Paramater);
                if (currElement.HasDelimiter)
                    sbout.Append(currElement.Delimiter);
                currElement = currElement.Next;
            }

            if (sbout.Length > 0) {
                TemplateItem textItem = new TemplateItem(TemplateItemType.RTF);
                textItem.Text = sbout.ToString();
                templateItems.Add(textItem);
            }

            return templateItems;
        }

        /// <summary>
        /// The method for serializing the document object. The destination directory
        /// is created when it does not exist.
        /// </summary>
        /// <param name="path">destination of the serializing.</param>
        public void SerializeDocument(string path) {
            // Missing directories are created; FileMode.Create replaces an existing file.
            string directory = Path.GetDirectoryName(path);
            if (!String.IsNullOrEmpty(directory) && !Directory.Exists(directory)) {
                System.IO.Directory.CreateDirectory(directory);
            }
            using (Stream out1 = new FileStream(path, FileMode.Create, FileAccess.Write)) {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(out1, document);
            }
        }

        /// <summary>
        /// Loads a document stored as a manifest resource named after the type's full name with
        /// ".omr" appended.
        /// </summary>
        public void DeSerializeDocument(Type type) {
            Assembly assemblyToUse;
            string assemblyName = type.FullName + ".omr";
            try {
                // GetSatelliteAssembly throws when no satellite exists for the current UI culture,
                // and the catch falls back to the type's own assembly and the name without
                // culture; with a satellite for "de-DE" the name becomes FullName + ".de-DE.omr".
                assemblyToUse = type.Assembly.GetSatelliteAssembly(Thread.CurrentThread.CurrentUICulture);
                assemblyName = type.FullName + "." + Thread.CurrentThread.CurrentUICulture + ".omr";
            }
            catch {
                assemblyToUse = type.Assembly;
            }
            // GetManifestResourceStream returns null when no resource has that name; the "as" cast
            // leaves document null when the stream holds another type.
            using (Stream stream = assemblyToUse.GetManifestResourceStream(assemblyName)) {
                BinaryFormatter format = new BinaryFormatter();
                // Simple style resolves type names without requiring the exact assembly version
                // recorded at serialization.
                format.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                document = format.Deserialize(stream) as TemplateDocument;
            }
        }
    }
}
