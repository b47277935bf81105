/*
 * Finds a purchase URL stored in the Windows registry and rewrites parts of it. IsRegnow checks a
 * fixed vendor key, first under HKEY_LOCAL_MACHINE and then under HKEY_CURRENT_USER. In the first
 * hive where that key exists, it caches a BuyURL value in the static RegnowUrlOrg. RegnowUrl and
 * RegnowAffiliate then parse that cached string and return empty text until it is filled, so
 * IsRegnow has to run first. GetStringValue and SetStringValue are thin wrappers over the
 * full-path Registry.GetValue and Registry.SetValue calls.
 */
using Microsoft.Win32;
using System;

namespace Belvotra.IxveLin.Common
{
    public class RegeditClass
    {
        /// <summary>
        /// Shared cache for the whole process, where empty means not loaded yet. IsRegnow writes it
        /// only while it is still blank, so the first URL it finds wins.
        /// </summary>
        public static string RegnowUrlOrg = "";
        /// <summary>
        /// Swaps the value of the item parameter for idx and keeps the rest. For example, with the
        /// cache "p?item=12&amp;affiliate=34" and idx "56", a is "p?" and b is "&amp;affiliate=34",
        /// which gives "p?item=56&amp;affiliate=34".
        /// </summary>
        public static string RegnowUrl(string idx)
        {
            if (string.IsNullOrWhiteSpace(RegnowUrlOrg))
            {
                return "";
            }
            // The cache must contain "item=" with an '&' somewhere after it, because the text
            // between them is dropped and replaced.
            var pidx = RegnowUrlOrg.IndexOf("item=");
            var a = RegnowUrlOrg.Substring(0,pidx);
            var b = RegnowUrlOrg.Substring(RegnowUrlOrg.IndexOf('&',pidx));

            return $"{a}item={idx}{b}";
        }
        public static string RegnowAffiliate()
        {
            if (string.IsNullOrWhiteSpace(RegnowUrlOrg))
            {
                return "";
            }
            // Adding 10 skips the ten characters of "affiliate=", so pidx points at the value
            // itself. With "p?item=12&affiliate=34&z=1" the result is "34", and an '&' must follow
            // the value.
            var pidx = RegnowUrlOrg.IndexOf("affiliate=")+10;
            var aff=RegnowUrlOrg.Substring(pidx,RegnowUrlOrg.IndexOf('&', pidx)-pidx);
            return aff;
        }

        public static bool IsRegnow()
        {

            // Builds a full key name of the form hive\SOFTWARE\...\item\0, which is the form
            // Registry.GetValue needs. Each product's BuyURL is read from its subkey named 0.
            Func<string, string, string> buildUserPath = (lo, item) => $"{lo}\\SOFTWARE\\Digital River\\SoftwarePassport\\Ixvelin Technology Co., Limited\\{item}\\0";

            string keyNameString = @"HKEY_LOCAL_MACHINE\SOFTWARE\Digital River\SoftwarePassport\Ixvelin Technology Co., Limited";
            string keyNameString2 = @"HKEY_CURRENT_USER\SOFTWARE\Digital River\SoftwarePassport\Ixvelin Technology Co., Limited";

            // Splitting gives the hive name at index 0 and four key names at indexes 1 to 4. Index
            // 0 is not used, because the hive is chosen through Registry.LocalMachine or
            // Registry.CurrentUser.
            string[] sn = keyNameString.Split('\\');
            string[] sn2 = keyNameString2.Split('\\');

            // Each nested test reopens the path from the hive root one level deeper, so the chain
            // stops at the first missing level instead of calling OpenSubKey on null.
            var reg=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sn[1]);
            if (reg != null)
            {
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sn[1]).OpenSubKey(sn[2]) != null)
                {
                    if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sn[1]).OpenSubKey(sn[2]).OpenSubKey(sn[3]) != null)
                    {
                        if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sn[1]).OpenSubKey(sn[2]).OpenSubKey(sn[3]).OpenSubKey(sn[4]) != null)
                        {
                            // Product keys are tried in this fixed order, and the first non-blank
                            // BuyURL is kept. The method still returns true when none of them
                            // holds one.
                            if (string.IsNullOrWhiteSpace(RegnowUrlOrg))
                            {
                                if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "2D-To-3D Function Yearly License Of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "2D-To-3D Function Yearly License Of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "One Template Yearly License of Prinotra CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "One Template Yearly License of Prinotra CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "10 Templates Yearly License of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "10 Templates Yearly License of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "Monthly Full License of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "Monthly Full License of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "Yearly Full Licnese of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "Yearly Full Licnese of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "Lifetime Full Licnese of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_LOCAL_MACHINE", "Lifetime Full Licnese of Ixvelin CAD"), "BuyURL");
                                }
                            }
                            return true;
                        }
                    }
                }
            }

            // Reached only when the machine-wide key is missing at some level; the per-user key is
            // then checked the same way.
            var reg2=Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sn2[1]);
            if (reg2 != null)
            {
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sn2[1]).OpenSubKey(sn2[2]) != null)
                {
                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sn2[1]).OpenSubKey(sn2[2]).OpenSubKey(sn2[3]) != null)
                    {
                        if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sn2[1]).OpenSubKey(sn2[2]).OpenSubKey(sn2[3]).OpenSubKey(sn2[4]) != null)
                        {
                            if (string.IsNullOrWhiteSpace(RegnowUrlOrg))
                            {
                                if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_CURRENT_USER", "2D-To-3D Function Yearly License Of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_CURRENT_USER", "2D-To-3D Function Yearly License Of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_CURRENT_USER", "One Template Yearly License of Prinotra CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_CURRENT_USER", "One Template Yearly License of Prinotra CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_CURRENT_USER", "10 Templates Yearly License of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_CURRENT_USER", "10 Templates Yearly License of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_CURRENT_USER", "Monthly Full License of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_CURRENT_USER", "Monthly Full License of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_CURRENT_USER", "Yearly Full Licnese of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_CURRENT_USER", "Yearly Full Licnese of Ixvelin CAD"), "BuyURL");
                                }
                                else if (!string.IsNullOrWhiteSpace(GetStringValue(buildUserPath("HKEY_CURRENT_USER", "Lifetime Full Licnese of Ixvelin CAD"), "BuyURL")))
                                {
                                    RegnowUrlOrg = GetStringValue(buildUserPath("HKEY_CURRENT_USER", "Lifetime Full Licnese of Ixvelin CAD"), "BuyURL");
                                }
                            }
                            return true;
                        }
                    }
                }
            }

            // Neither hive has the full vendor key, and RegnowUrlOrg is left unchanged.
            return false;
        }

        /// <summary>
        /// Registry.GetValue returns null when the key does not exist and returns the "" default
        /// when the value is missing, so both cases come back as an empty string. Any other value
        /// is turned into text with ToString.
        /// </summary>
        public static string GetStringValue(string keyName, string valueName)
        {
            var regobj = Microsoft.Win32.Registry.GetValue(keyName, valueName, "");
            if (regobj != null) return regobj.ToString();
            else
                return "";
        }

        /// <summary>
        /// Registry.SetValue creates the key if needed and stores value as a string (REG_SZ) under
        /// valueName.
        /// </summary>
        public static void SetStringValue(string keyName, string valueName, string value)
        {
            Microsoft.Win32.Registry.SetValue(keyName, valueName, value, RegistryValueKind.String);
        }
    }
}
