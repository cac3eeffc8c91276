/*
 * WritePrivateProfileString as the parameter writer calls it: sets key=value in [section] of an
 * INI file, adding the section or the key when absent and creating the file when needed. Written
 * in managed code, so the writer runs where kernel32 is not at hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataAccess.FileIO
{
    public static class Statics
    {
        public static bool WritePrivateProfileString(string section, string key, string value, string fileName)
        {
            var lines = File.Exists(fileName) ? File.ReadAllLines(fileName).ToList() : new List<string>();
            string entry = key + "=" + value;

            int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            else
            {
                int end = lines.FindIndex(start + 1, l => l.TrimStart().StartsWith("["));
                if (end < 0) end = lines.Count;
                int at = lines.FindIndex(start + 1, end - start - 1,
                    l => l.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase) && l.Contains("="));
                if (at >= 0)
                    lines[at] = entry;
                else
                {
                    while (end > start + 1 && string.IsNullOrWhiteSpace(lines[end - 1])) end--;
                    lines.Insert(end, entry);
                }
            }
            File.WriteAllLines(fileName, lines);
            return true;
        }
    }
}
