/*
 * Grants licences for the library's controls. At run time any type gets a licence without checks;
 * at design time a key string is read from the current user's registry and must decode and
 * validate. Decoding maps the key through a base-36 table, undoes a pseudo-random shift stream
 * seeded from its first two symbols, resolves escapes and checks a closing checksum. The decoded
 * text is then split into comma-separated fields, which are checked against a fixed tag, the
 * machine name and an optional date.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Globalization;

namespace Belvotra.PackMage.ControlLib
{
    internal class ExControlsLicenseProvider : LicFileLicenseProvider
    {

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {

            if (context.UsageMode == LicenseUsageMode.Runtime)
            {
                return new ExControlsRuntimeLicense(type);
            }
            else
            {

                // The registry value name is the full type name, so each control type needs its
                // own entry. A missing key or value falls through to the failure path.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Drarenex\TsControls");
                if (key != null)
                {
                    string licenseKey = (string)key.GetValue(type.ToString());
                    if (licenseKey != null)
                    {
                        ExControlsDesignLicense lic = new ExControlsDesignLicense(licenseKey);
                        if (lic.Valid)
                        {
                            return lic;
                        }
                        else
                        {
                            lic.Dispose();
                        }
                    }
                }

                // When allowExceptions is false, the caller gets null instead of a
                // LicenseException.
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance, "The license is invalid.");
                }

                return null;
            }

        }
    }

    internal class ExControlsDesignLicense : License
    {
        private string licenseKey;
        private bool val = false;

        internal ExControlsDesignLicense(string licenseKey)
        {
            this.licenseKey = licenseKey;

            // Validity is computed once, here. A key that fails decoding yields "", which getval
            // rejects because it splits into fewer than four fields.
            val = getval(dec(licenseKey));
        }

        private string dec(string str)
        {

            byte[] data = ASCIIEncoding.ASCII.GetBytes(str);
            int[] data2 = new int[data.Length];
            int[] s = new int[256];
            char[] s2 = new char[36];
            byte p = 0;

            if (data.Length > 5)
            {

                // s maps each of '0'-'9' and 'A'-'Z' to 1..36 and every other byte to -1; s2 maps
                // 0..35 back to those characters.
                for (int i = 0; i < s.Length; i++)
                {
                    if ((i >= '0' && i <= '9') || (i >= 'A' && i <= 'Z'))
                    {
                        s2[p] = (char)i;
                        s[i] = p + 1;
                        p++;
                    }
                    else
                    {
                        s[i] = -1;
                    }
                }

                for (int i = 0; i < data2.Length; i++)
                {
                    // Any character outside the table, including lower case, rejects the whole
                    // key. Keys of five bytes or fewer never reach this loop and also yield "".
                    if (s[data[i]] >= 0)
                    {
                        data2[i] = s[data[i]];
                    }
                    else
                    {
                        return "";
                    }
                }

                // The first two symbols seed the shift stream and the last symbol is the checksum;
                // only the symbols between them carry text.
                int tempkey = data2[0] * 36 + data2[1];
                int tempkey1 = 1042;
                int tempkey2 = 555;
                int e = 0;
                int c = data2[data2.Length - 1];
                // used for escape
                bool u = false;
                ArrayList resultAl = new ArrayList();

                for (int i = 2; i < data2.Length - 1; i++)
                {
                    int n = (data2[i] + tsrnd(ref tempkey, tempkey1, tempkey2)) % 36;
                    e = (e + n) % 36;

                    char rc = s2[n];

                    // 'Q' escapes the next symbol: QC gives a comma, QQ gives Q, and Q followed by
                    // anything else drops both.
                    if (u)
                    {
                        switch (rc)
                        {
                            case 'C':
                                resultAl.Add(',');
                                break;
                            case 'Q':
                                resultAl.Add('Q');
                                break;
                        }
                        u = false;
                    }
                    else
                    {
                        if (rc == 'Q')
                        {
                            u = true;
                        }
                        else
                        {
                            resultAl.Add(rc);
                            u = false;
                        }
                    }

                }

                // The checksum is shifted by the next stream value and must equal the running sum,
                // mod 36, of every decoded middle symbol, escape symbols included.
                c = (c + tsrnd(ref tempkey, tempkey1, tempkey2)) % 36;

                if (c == e)
                {
                    return new string((char[])resultAl.ToArray(typeof(char)));
                }

            }
            return "";

        }

        public override void Dispose()
        {
            // 无需处理
        }

        public override string LicenseKey
        {
            get { return licenseKey; }
        }

        public bool Valid
        {
            get { return val; }
        }

        private bool getval(string str)
        {
            string[] arrStr = str.Split(',');

            if (arrStr.Length < 4)
            {
                return false;
            }

            if (arrStr[0] != "CB")
            {
                return false;
            }

            if (arrStr[1] == "")
            {
                return false;
            }

            
            // use hashcode

            string hc = Environment.MachineName.ToUpper();
            // Example: build-server01 becomes BUILD-SERVER01, is cut to BUIL plus ER01 to give
            // BUILER01; the shorter MY-PC keeps its length and becomes MYZPC.
            if (hc.Length >= 8)
            {
                hc = hc.Substring(0, 4) + hc.Substring(hc.Length - 4, 4);
            }
            hc = Regex.Replace(hc, "[^0-9A-Z]", "Z");

            // An empty third field matches any machine.
            if (arrStr[2] != "" && arrStr[2] != hc)
            {
                return false;
            }

            if (arrStr[3] == "INF")
            {
                if (arrStr[2] == "")
                {
                    return false; // cannot use a Forever key without hashcode
                }
            }
            else
            {

                // The fourth field holds two year digits added to 2000, a month digit 0-B counted
                // from zero, and two day digits. Text matching neither this pattern nor INF passes
                // unchecked.
                if (Regex.Match(arrStr[3], @"^[0-9]{2}[0-9A-B][0-3][0-9]$").Success)
                {
                    try
                    {
                        int year = int.Parse(arrStr[3].Substring(0, 2));
                        int month = int.Parse(arrStr[3].Substring(2, 1), NumberStyles.HexNumber);
                        int day = int.Parse(arrStr[3].Substring(3));
                        // An impossible day such as 00 throws ArgumentOutOfRangeException, which
                        // the ArgumentException catch turns into rejection.
                        DateTime time = new DateTime(2000 + year, month + 1, day);

                        if (time > DateTime.Now)
                        {
                            return false;
                        }

                    }
                    catch (ArgumentException)
                    {
                        return false;
                    }

                }


            }

            return true;
        }

        private int tsrnd(ref int ra, int rp, int rq)
        {
            // Example: ra 10 with dec's constants gives 10*1042+555 = 10975, then 10975/100 = 109,
            // which becomes both the new ra and the result. Outputs stay below 10000, so the
            // product fits in an int.
            int r = ra * rp + rq;
            r = (r / 100) % 10000;
            ra = r;
            return r;
        }

    }


}
