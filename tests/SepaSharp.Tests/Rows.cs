using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace SepaSharp.Tests
{
    /// <summary>Builds the extraction table a caller hands in, and reads values back out of the XML.</summary>
    static class Rows
    {
        public const string IbanLot = "FR7630006000011234567890189";
        public const string IbanTiers = "FR1420041010050500013M02606";

        /// <summary>The first weekday after tomorrow: neither past nor weekend.</summary>
        public static readonly DateTime Day = NextWeekday(DateTime.Today.AddDays(2));

        public static DateTime NextWeekday(DateTime d)
        {
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday)
                d = d.AddDays(1);
            return d;
        }

        /// <summary>
        /// Rows valid for both a transfer and a direct debit: row i has EndToEndId E2E-i, RUM RUM-i,
        /// client Ci and amount 10.25 * (i + 1); TypePrel alternates FRST (0) and RCUR (1).
        /// </summary>
        public static DataTable Table(int count)
        {
            var defaults = new Dictionary<string, Func<int, object>>
            {
                { "VersionFichierVir", i => "" }, { "NomSociete", i => "Societe Test" }, { "NumSiret", i => "12345678900012" },
                { "IBANlot", i => IbanLot }, { "BIClot", i => "AGRIFRPP" }, { "PrvtId_Othr_Id", i => "FR12ZZZ123456" },
                { "PmtInfId", i => "LOT1" }, { "PmtTpInf_SvcLvl_Cd", i => "" }, { "DateTransaction", i => Day }, { "PmtId_EndToEndID", i => "E2E-" + i },
                { "Amt_InstdAmt", i => 10.25m * (i + 1) }, { "Amt_InstdAmt_dev", i => DBNull.Value }, { "vir_devise_code", i => "" },
                { "TypePrel", i => (i % 2).ToString() }, { "Mandat", i => "RUM-" + i }, { "DteSign", i => new DateTime(2025, 3, 1) },
                { "Temp_OLD_Mandat", i => "" }, { "Temp_OLD_IBAN", i => "" }, { "NomTiers", i => "Tiers " + i },
                { "BICtrx", i => "BNPAFRPP" }, { "IBANtrx", i => IbanTiers }, { "RmtInf_Ustrd", i => "Facture " + i },
                { "NumeroClient", i => "C" + i }, { "Ctry", i => "FR" }, { "Adr1", i => "1 rue de la Paix" },
            };
            var table = new DataTable();
            foreach (string column in defaults.Keys)
                table.Columns.Add(column, typeof(object));
            for (int i = 0; i < count; i++)
                table.Rows.Add(defaults.Values.Select(f => f(i)).ToArray());
            return table;
        }

        /// <summary>Text of every element with this local name, in document order.</summary>
        public static List<string> Values(string xml, string name)
        {
            return XDocument.Parse(xml).Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).ToList();
        }
    }
}
