/*
 * Loads a CSV table from Resources into a list of rows. The header names the fields of the row
 * class. The text is split on line breaks with empty lines dropped, so blank lines are skipped.
 * Every header name must be a public field of T, and every row needs a cell for each header
 * column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads Resources/Config/&lt;name&gt;.csv: a header row naming the row class's public fields, then
/// one row a line. Cells hold no commas.
/// </summary>
public static class ConfigTable
{
    public static List<T> Load<T>(string name) where T : new()
    {
        List<T> rows = new List<T>();
        string[] lines = ResourceManager.Load<TextAsset>("Config/" + name).text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        string[] header = lines[0].Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split(',');
            T row = new T();
            for (int c = 0; c < header.Length; c++)
            {
                FieldInfo field = typeof(T).GetField(header[c].Trim());
                // Enums are parsed by member name, such as Boss for FishType. Other cells are
                // converted with the invariant culture, so 1.5 reads the same on any machine.
                object value = field.FieldType.IsEnum
                    ? Enum.Parse(field.FieldType, cells[c].Trim())
                    : Convert.ChangeType(cells[c].Trim(), field.FieldType, CultureInfo.InvariantCulture);
                field.SetValue(row, value);
            }
            rows.Add(row);
        }
        return rows;
    }
}
