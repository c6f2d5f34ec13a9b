/*
 * Reads this machine's model and serial number through WMI, normalizes the model, and lets a
 * command-line switch replace it. Then it opens one of two web pages: the success page with model
 * and serial inserted if the model is in either hard-coded list, otherwise the fixed error page.
 * All work happens in Main, with no shared state.
 */
using System;
using System.Management;
using System.Linq;
using System.Windows.Forms;

namespace GoToAdobe
{
    static class Program
    {
        /// <summary>
        /// Format template: {0} receives the model and {1} the serial number, inserted by
        /// string.Format without escaping.
        /// </summary>
        private const string URL_OK = "https://vendor.example/products_app/dl/adobecc/dgtbm848sup2.html?model={0}&SerialNo={1}";
        private const string URL_NG = "https://vendor.example/products_app/dl/adobecc/error.html";

        [STAThread]
        static void Main()
        {
            // 無償版対象機種
            string[] okList07 = { "P1F8PPBS", "P1F6PPBS", "P1F8PDBS", "P1F6PDBS", "P2F6PBBS", "P1F6PJBS", 
                                  "W6FHP7CZAS", "W6FHP7BZAS", "W6FHP7CZBS", "W6FHP7BZBS", "W6FHP7CZCS", "W6FHP7BZCS",
                                  "W6FHP7CZDS", "W6FHP7BZDS", "W6FHP5CZAS", "W6FHP5BZAS", "W6FHP5CZBS", "W6FHP5BZBS",
                                  "W6FHP3CZAS", "W6FHP3BZAS", "P1F8UPBS", "P1F6UPBS", "P1F8UJBS", "P1F8UDBS", "P1F6UDBS", 
                                  "P2F6UBBS", "P1F6UJBS", "W6FZHU7CAS", "W6FZHU7BAS", "W6FZHU7CBS", "W6FZHU7BBS", 
                                  "W6FZHU5CAS", "W6FZHU5BAS", "W6FZHU5CBS", "W6FZHU5BBS", "P1R9VPBL", "P1R8VPBL", 
                                  "P1R6VPBL", "P1R8VDBL", "W6RZHV7CCL", "W6RZHV5CAL", "W6RZLV7CAL", "W6RZLV7BAL", 
                                  "W6RZLV7CBL", "W6RZLV7BBL", "W6RZHW7BAL" };

            // Premium版対象機種
            string[] okList19 = { "P1V8PPBB", "P1V6PPBB", "P2V6PBBB", "P1V6PJBB", "P1V6PDBB", "W6VHP7CZAL", "W6VHP7BZAL", 
                                  "W6VHP7CZBL", "W6VHP7BZBL", "W6VHP7CZCL", "W6VHP7BZCL", "W6VHP7CZDL", "W6VHP7BZDL", 
                                  "W6VHP7CZEL", "W6VHP7BZEL", "W6VHP5CZAL", "W6VHP5BZAL", "W6VHP5CZBL", "W6VHP5BZBL", 
                                  "A69AV5P73LL1", "A69EV7P11LL1", "A69EV7P11LB1", "A69EV5P13LL1", "A69EV5P13LB1", 
                                  "A69AV5P28LL1", "A69AV5P55LL1", "A69EV5P68LL1", "A69AV5P65LL1", "A69AV5P66LL1", 
                                  "A69AV5P74LL1", "A69EV7PA8LB1", "P1V4UPBB", "P1V8UPBB", "P1V6UPBB", "W6VZHU7CAL", 
                                  "W6VZHU7BAL", "W6VZHU7CBL", "W6VZHU7BBL", "W6VZHU7CCL", "W6VZHU7BCL", "W6VZHU7CDL", 
                                  "W6VZHU7BDL", "W6VZHU5CAL", "W6VZHU5BAL", "W6VZHU5CBL", "W6VZHU5BBL", "W6VZHU7XAL", 
                                  "W6VZHU7WAL", "W6VZHU7XBL", "W6VZHU7WBL", "W6VZHU7XCL", "W6VZHU7WCL", "W6VZHU5XAL", 
                                  "W6VZHU5WAL", "W6VZHU5XBL", "W6VZHU5WBL", "A69EV7U23LL1", "A69EV5U24LL1", 
                                  "A69EV5U25LL1", "A69EV7U23LL4", "A69EV5U24LL4", "A69EV5U25LL4", "P2V6UBBB", 
                                  "P1V6UJBB", "P1V6UDBB", "W6VZHU5CCL", "W6VZHU5BCL" };

            // Empty defaults stay if WMI returns no product object, and no listed code is empty,
            // so that case ends on the error page.
            string model = "";
            string sno = "";


            // Get identity
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct");

            // Each returned object overwrites both values, so the last one wins.
            foreach (ManagementObject queryObj in searcher.Get())
            {
                model = queryObj["Version"].ToString();
                sno = queryObj["IdentifyingNumber"].ToString();
            }

            // Commas are removed before truncating, so "AB,1 X" becomes "AB1 X" and then "AB1".
            model = model.Replace(",", "");
            // Only a space after the first character truncates; a leading space gives index 0 and
            // leaves the string unchanged.
            if (0 < model.IndexOf(" "))
                model = model.Substring(0, model.IndexOf(" "));

            string[] args = Environment.GetCommandLineArgs();
            // args[0] is the program path, so exactly "-dmi CODE" in any letter case replaces the
            // model. The override is not trimmed, and the serial still comes from WMI.
            if (args.Length == 3 && args[1].ToUpper().CompareTo("-DMI") == 0)
                model = args[2];


            // Contains uses an exact, case-sensitive match.
            if (okList07.Contains(model) || okList19.Contains(model))
                System.Diagnostics.Process.Start(string.Format(URL_OK, model, sno));
            else
                System.Diagnostics.Process.Start(URL_NG);
        }
    }
}
