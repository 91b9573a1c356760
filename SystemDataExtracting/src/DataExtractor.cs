/*
 * Downloads the page at the stored address as one string and, when the requested types include
 * Email, collects each email-like match into a list of unique items tagged with the group name
 * Email.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace System.Data.Extracting
{
    // The kinds of data a page can be asked for; they can be combined.
    [Flags]
    public enum DataTypes
    {
        Email = 1
    }

    public class ExtractedItemInfo
    {
        public string GroupName { get; set; }
        public string Value { get; set; }
    }

    public class DataExtractor
    {
        private Uri uri;
        private DataTypes types;

        public DataExtractor(Uri uri, DataTypes types)
        {
            this.uri = uri;
            this.types = types;
        }

        // Each item found once, in the order of the page.
        public List<ExtractedItemInfo> GetExtractedResults()
        {
            var page = new WebClient().DownloadString(uri);
            var list = new List<ExtractedItemInfo>();
            // The bit test lets Email be honoured even when it is combined with other flags.
            if ((types & DataTypes.Email) == DataTypes.Email)
            {
                foreach (Match match in Regex.Matches(page, @"[\w.%+-]+@[\w-]+(\.[\w-]+)+"))
                {
                    // The linear search keeps only the first occurrence of each exact value, so
                    // copies that differ only in letter case are all kept.
                    if (!list.Exists(i => i.Value == match.Value))
                    {
                        list.Add(new ExtractedItemInfo { GroupName = "Email", Value = match.Value });
                    }
                }
            }
            // The list is empty when Email isn't requested or nothing matches.
            return list;
        }
    }
}
