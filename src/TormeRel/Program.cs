/*
 * Reads the machine's hardware UUID through a WMI query and shows it to the user. GetUuid
 * normalizes each returned value, and IsValidUuid checks it. Main copies the first valid value to
 * the clipboard and reports it, or shows an error dialog when none is found or an exception
 * occurs.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace TormeRel
{
    internal static class Program
    {
        /// <summary>
        /// Clipboard.SetText needs a single-threaded apartment, so without this attribute the copy
        /// would throw.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                string uuid = GetUuid();

                // GetUuid signals "nothing usable" with an empty string rather than null.
                if (string.IsNullOrWhiteSpace(uuid))
                {
                    MessageBox.Show(
                        "UUID del computer non trovato.",
                        "SyreTia UUID Tool",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    return;
                }

                Clipboard.SetText(uuid);

                MessageBox.Show(
                    "UUID COMPUTER:\n\n" + uuid + "\n\nUUID copiato negli appunti.\nOra puoi incollarlo con CTRL+V.",
                    "SyreTia UUID Tool",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            catch (Exception ex)
            {
                // This catch also covers WMI query failures and clipboard errors, not only
                // validation problems.
                MessageBox.Show(
                    "Errore durante la lettura UUID:\n\n" + ex.Message,
                    "SyreTia UUID Tool",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        private static string GetUuid()
        {
            using (var searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
            {
                // The first row whose value passes validation is returned, and rows that fail are
                // skipped.
                foreach (ManagementObject obj in searcher.Get())
                {
                    object value = obj["UUID"];
                    if (value != null)
                    {
                        string uuid = Convert.ToString(value);
                        if (uuid != null)
                        {
                            // The value is uppercased before the check because the pattern accepts
                            // only A–F, so a lowercase "a1b2..." value still validates.
                            uuid = uuid.Trim().ToUpperInvariant();

                            if (IsValidUuid(uuid))
                                return uuid;
                        }
                    }
                }
            }

            // This line is reached when the query returns no rows or no row passes validation.
            return "";
        }

        private static bool IsValidUuid(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            // The anchored pattern requires exactly 8-4-4-4-12 hex digit groups separated by
            // hyphens, 36 characters in total.
            return System.Text.RegularExpressions.Regex.IsMatch(
                value,
                "^[A-F0-9]{8}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{12}$"
            );
        }
    }
}
