/*
 * Extracts email-type items from the address in the first argument, or a default one, and prints
 * each item's group name and value.
 */
using System;
using System.Collections.Generic;
using System.Data.Extracting;

namespace VS2010Demo
{
    class Program
    {
        static void Main(string[] args)
        {
            // Arguments past the first are ignored.
            DataExtractor ex = new DataExtractor(new Uri(args.Length > 0 ? args[0] : @"http://usergroup.example/"), DataTypes.Email);
            List<ExtractedItemInfo> list = ex.GetExtractedResults();

            foreach (ExtractedItemInfo info in list)
            {
                Console.WriteLine("{0}: {1}",info.GroupName,info.Value);
            }

            Console.Write("\nPress any key to exit...");
            // Waits for a key so the output stays visible.
            Console.ReadKey();
        }
    }
}
