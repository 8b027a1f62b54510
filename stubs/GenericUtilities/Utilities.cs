// Replacement for the maker's GenericUtilities library (not available): small shared helpers.
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GenericUtilities
{
    public static class Utilities
    {
        /// <summary>
        /// The environment variable of that name, "" when it is not set.
        /// </summary>
        public static string GetUserSymbol(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? string.Empty;
        }

        /// <summary>
        /// Uses the colour (a name or #rrggbb) for selected cells; an empty colour keeps the
        /// grid's own.
        /// </summary>
        public static void SetGridColors(DataGridView grid, string color)
        {
            if (string.IsNullOrEmpty(color))
                return;
            grid.DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml(color);
        }

        public static string GetStringValue(DataGridViewRow row, string column)
        {
            return _text(row.Cells[column].Value);
        }

        public static string GetStringValue(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? _text(row[column]) : null;
        }

        /// <summary>
        /// The number the text holds, 0 when it is not a number.
        /// </summary>
        public static double GetNumericValue(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static string _text(object value)
        {
            return value == null || value is DBNull ? null : value.ToString();
        }
    }

    public class ScreenResolution
    {
        public int ScreenHeight { get; private set; }

        public void GetDimensions()
        {
            ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
        }
    }
}
