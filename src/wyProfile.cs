/*
 * Reads and writes INI-style key=value settings. Every call rereads the whole file, and every
 * write rewrites the whole file. FindKey matches a key only inside its named section. A missing
 * file reads as empty, so string reads give "" and integer reads give 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace wyProfile
{
    /* INI配置文件读写 */
    public class Profile
    {
        public int ReadIntValue(string section, string key, string path)
        {
            int value;
            // TryParse leaves 0 on failure, so an absent key and a non-numeric value both read as
            // 0.
            int.TryParse(ReadStringValue(section, key, path), out value);
            return value;
        }

        public string ReadStringValue(string section, string key, string path)
        {
            List<string> lines = ReadLines(path);
            int index = FindKey(lines, section, key);
            if (index < 0)
            {
                return "";
            }
            // The value is everything after the first '=', trimmed, so any later '=' stays part of
            // the value.
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        public void WriteIntValue(string section, string key, int value, string path)
        {
            WriteStringValue(section, key, value.ToString(), path);
        }

        public void WriteStringValue(string section, string key, string value, string path)
        {
            List<string> lines = ReadLines(path);
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                // The replaced line is written as key=value, dropping any indentation or spaces
                // the original line had.
                lines[index] = key + "=" + value;
            }
            else
            {
                // The header match ignores surrounding spaces. A new key goes straight under the
                // header, ahead of the section's existing keys. A missing section is appended at
                // the end of the file.
                int sectionIndex = lines.FindIndex(l => l.Trim() == "[" + section + "]");
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    sectionIndex = lines.Count - 1;
                }
                lines.Insert(sectionIndex + 1, key + "=" + value);
            }
            File.WriteAllLines(path, lines, Encoding.Default);
        }

        private List<string> ReadLines(string path)
        {
            if (!File.Exists(path))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(path, Encoding.Default));
        }

        /* 查找节中的键所在行, 没有时返回-1 */
        private int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // Any line starting with '[' opens a new section, so matching stops at the
                    // next header.
                    inSection = (line == "[" + section + "]");
                }
                else if (inSection && line.Contains("=")
                    && line.Substring(0, line.IndexOf('=')).Trim() == key)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
