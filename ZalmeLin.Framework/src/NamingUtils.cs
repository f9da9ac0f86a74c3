using System;
using System.Collections;
using System.Web;

using ZalmeLin.Framework.Exceptions;
using CommonUtils = ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework {
	public class NamingUtils {
		public static readonly char InPathParameterMarker = '$';
		public static readonly char Underscore = '_';

		public static bool IsValidChar(char ch) {
            return
				ch != InPathParameterMarker && (Char.IsLetterOrDigit(ch) || Char.IsWhiteSpace(ch) || ch == '_' || ch == '-');
		}

		public static void ValidateNameChars(string name) {
			if (CommonUtils.StringUtils.IsEmpty(name))
				throw new MandatoryValueIsEmptyException("Name");

			foreach (char ch in name)
				if (!IsValidChar(ch))
					throw new InvalidCharInNameException(ch, name);
		}

		public static string NormalizeName(string name) {
            return name.ToLower();
        }

		/// <summary>
		/// Remove characters in URI that would prevent it from being 
		/// correctly saved to a file name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string FormatUriForFileName(string name) {
            return HttpUtility.UrlPathEncode(name.Replace("%", "%25"));
		}

        /// <summary>
        /// Generate next name by appending/incrementing an index to the base name.
        /// </summary>
        /// <param name="baseName"></param>
        /// <param name="index"></param>
        public static string GenerateNextName(string baseName, int index) {
            return baseName + (index > 0 ? " " + index : "");
        }

        /// <summary>
        /// Create a unique id.
        /// The id is exactly 40 characters so it can be the size varchar(40)
        /// or char(40) column.
        /// </summary>
        public static string CreateId() {
            string id = "cms" + "-" + Guid.NewGuid().ToString();
            return id.Replace('-', '_');
        }

        public static string CreateUnconflictedName(IDictionary nameToOwner, string baseName) {
            baseName = baseName.Trim();

            // A trailing number separated by a space is taken as the
            // repeated name index and counting continues from it.
            int seq = 0;
            int lastSpace = baseName.LastIndexOf(" ");
            string lastSegment;
            if (lastSpace > -1) {
                lastSegment = baseName.Substring(lastSpace + 1);
                try {
                    seq = Int32.Parse(lastSegment);
                    baseName = baseName.Substring(0, lastSpace);
                }
                catch (Exception) {}
            }

            CommonUtils.InfiniteLoopGuard loopGuard = new CommonUtils.InfiniteLoopGuard();
            for (; ; ) {
                string uniqueName = GenerateNextName(baseName, seq);

                if (!nameToOwner.Contains(uniqueName))
                    return uniqueName;

                loopGuard.NextLoop();
                seq++;
            }
        }
	}
}
