/*
 * Extension methods that convert between string dictionaries and lists of name/value models, in
 * both directions.
 */
using FrontDesk.Models;
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk.Helpers
{
    public static class Converters
    {
        public static List<NameValueModel> ToNameValue(this Dictionary<string, string> data)
        {
            var items = new List<NameValueModel>();
            // ElementAt re-enumerates the dictionary for each index, so the list order follows
            // dictionary enumeration.
            for (var i = 0; i < data.Count; i++)
            {
                items.Add(new NameValueModel
                {
                    Name = data.ElementAt(i).Key,
                    Value = data.ElementAt(i).Value
                });
            }

            return items;
        }

        public static Dictionary<string, string> ToDictionary(this List<NameValueModel> data)
        {
            var dic = new Dictionary<string, string>();
            foreach (var d in data)
            {
                // Add throws ArgumentException on a repeated Name and ArgumentNullException on a
                // null Name.
                dic.Add(d.Name, d.Value);
            }

            return dic;
        }
    }
}
