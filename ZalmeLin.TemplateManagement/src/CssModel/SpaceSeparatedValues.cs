/*
 * Splits a CSS-style value string into tokens and offers search and slicing over the token list.
 * Create first splits on quote characters. Text that was inside quotes is kept as one token
 * wrapped in double quotes. Text outside quotes is split on spaces and lowercased. Remove, Left
 * and Right copy the list before changing it, so they return new instances and leave the source
 * list alone. IndexOf finds a contiguous run of tokens, and ToString joins the tokens with single
 * spaces.
 */
using System;
using System.Collections;
using System.Text;

namespace ZalmeLin.TemplateManagement.CssModel {

    public class SpaceSeparatedValues: ICloneable, IEnumerable {

        /// <summary>
        /// Shared instance over an empty list, so Count is 0 and ToString gives "".
        /// </summary>
        public static readonly SpaceSeparatedValues Empty = new SpaceSeparatedValues(new ArrayList());

        /// <summary>
        /// Non-breaking space also separates tokens, alongside the ordinary space.
        /// </summary>
        private static readonly char[] WhiteSpaces = new char[] {' ', '\u00A0'};
        /// <summary>
        /// Either quote character opens or closes a quoted run. Because of this, a single quote can
        /// close a run that a double quote opened.
        /// </summary>
        private static readonly char[] Quotes = new char[] { '"',  '\'' };

        private IList parts;

        /// <summary>
        /// Keeps the caller's list reference as is, so later changes the caller makes to that list
        /// show up here.
        /// </summary>
        public SpaceSeparatedValues(IList parts) {
            this.parts = parts;
        }

        public static SpaceSeparatedValues Create(string spaceSeparatedValues) {
            ArrayList items = new ArrayList(); 
            // Example: Arial "Times New" serif splits into ["Arial ", "Times New", " serif"],
            // which gives the tokens arial, "Times New" and serif. Single-quoted text is rewritten
            // with double quotes.
            string[] quotedItems = spaceSeparatedValues.Split(Quotes);
            for (int i = 0; i < quotedItems.Length; i++) {
                string quotedItem = quotedItems[i];
                // Splitting on quotes makes the pieces alternate outside/inside, so odd indexes
                // are the quoted text. Quoted text keeps its case and spaces.
                if (i%2 == 1) {
                    items.Add(string.Format("\"{0}\"", quotedItem));
                }
                else {
                    string[] unquotedItems = quotedItem.Split(WhiteSpaces);

                    foreach (string unquotedItem in unquotedItems) {
                        // Consecutive or leading spaces produce empty pieces, and those are
                        // skipped.
                        if (unquotedItem.Length > 0) {
                            string value = unquotedItem.ToLower();
                            items.Add(value);
                        }
                    }
                }
            }
            return new SpaceSeparatedValues(items);
        }

        /// <summary>
        /// Parses with Create and then takes over the list it built.
        /// </summary>
        public SpaceSeparatedValues(string spaceSeparatedValues)
            : this(Create(spaceSeparatedValues).parts) {
        }
       
        public string this[int index] {
            get {
                return (string) parts[index];
            }
        }

        public override string ToString() {
            return ToString(0);
        }

        /// <summary>
        /// Joins count tokens starting at index, with one space between them and none at either
        /// end.
        /// </summary>
        private string ToString(int index, int count) {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < count; i++) {
                if (result.Length > 0) {
                    result.Append(" ");
                }
                result.Append(this[i + index]);
            }
            return result.ToString();
        }

        private string ToString(int index) {
            return ToString(index, Count - index);
        }

        public int Count {
            get {
                return parts.Count;
            }
        }

        public IEnumerator GetEnumerator() {
            return parts.GetEnumerator();
        }

        public SpaceSeparatedValues Remove(int index) {
            return Remove(index, 1);
        }

        /// <summary>
        /// RemoveRange throws if index plus count runs past the end.
        /// </summary>
        public SpaceSeparatedValues Remove(int index, int count) {
            ArrayList parts = new ArrayList(this.parts);
            parts.RemoveRange(index, count);
            return new SpaceSeparatedValues(parts);
        }


        /// <summary>
        /// Keeps the first index tokens; for example, Left(2) on [a,b,c,d] gives [a,b].
        /// </summary>
        public SpaceSeparatedValues Left(int index) {
            ArrayList parts = new ArrayList(this.parts);
            parts.RemoveRange(index, parts.Count - index);
            return new SpaceSeparatedValues(parts);
        }

        /// <summary>
        /// Drops the first index tokens; for example, Right(2) on [a,b,c,d] gives [c,d].
        /// </summary>
        public SpaceSeparatedValues Right(int index) {
            ArrayList parts = new ArrayList(this.parts);
            parts.RemoveRange(0, index);
            return new SpaceSeparatedValues(parts);
        }

        /// <summary>
        /// Returns the first start position where every token matches in order. String == compares
        /// by value. Example: searching [a,b,c,b,c] for [b,c] gives 1. An empty search, or one
        /// longer than this list, gives -1.
        /// </summary>
        public int IndexOf(SpaceSeparatedValues findingValues) {
            if (findingValues.Count > 0) {
                for (int i = 0; i + findingValues.Count <= Count; i++) {
                    int j = 0;
                    while (j < findingValues.Count && this[i + j] == findingValues[j]) {
                        j++;
                    }
                    if (j == findingValues.Count) {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies the list itself, not just the reference, so changes to the clone's list do not
        /// reach this one.
        /// </summary>
        public object Clone() {
            return new SpaceSeparatedValues(new ArrayList(parts));
        }
    }
}
