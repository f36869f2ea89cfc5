/*
 * Checks the XML built from Rows.Table: a direct debit split into one payment block per sequence
 * type, and credit transfers whose schema follows the first row's VersionFichierVir. Counts, sums
 * and identifiers are read back by local name, in document order.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static SepaSharp.Tests.Rows;

namespace SepaSharp.Tests
{
    public class GenerationTests
    {
        [Fact]
        public void DirectDebitGroupsRowsOnePmtInfPerSequence()
        {
            var result = new SepaGenerator().GenerateDirectDebit(Table(3));

            Assert.Empty(result.Errors);
            Assert.Equal(new[] { "LOT1-FRST", "LOT1-RCUR" }, Values(result.Xml, "PmtInfId"));
            Assert.Equal(new[] { "FRST", "RCUR" }, Values(result.Xml, "SeqTp"));
            // Table(3) gives amounts 10.25, 20.50, 30.75 and TypePrel 0, 1, 0. FRST therefore
            // holds rows 0 and 2 (41.00) and RCUR holds row 1 (20.50), while the first count and
            // sum are the file totals, 3 and 61.50.
            Assert.Equal(new[] { "3", "2", "1" }, Values(result.Xml, "NbOfTxs"));
            Assert.Equal(new[] { "61.50", "41.00", "20.50" }, Values(result.Xml, "CtrlSum"));
            Assert.Equal(new[] { "E2E-0", "E2E-2", "E2E-1" }, Values(result.Xml, "EndToEndId"));
            Assert.Equal(Day.ToString("yyyy-MM-dd"), Values(result.Xml, "ReqdColltnDt")[0]);
            // An element's Value joins all its descendant text, so each expected string is the
            // PrvtId_Othr_Id column followed by further text inside CdtrSchmeId.
            Assert.Equal(new[] { "FR12ZZZ123456SEPA", "FR12ZZZ123456SEPA" }, Values(result.Xml, "CdtrSchmeId"));
            Assert.Equal(3, result.NbOfTxs);
            Assert.Equal(61.50m, result.CtrlSum);

            // The explicit date replaces the rows' DateTransaction, and only its day is written,
            // so the 9 o'clock time does not appear.
            var presented = new SepaGenerator().GenerateDirectDebit(Table(1), Day.AddDays(7).AddHours(9));
            Assert.Equal(new[] { Day.AddDays(7).ToString("yyyy-MM-dd") }, Values(presented.Xml, "ReqdColltnDt"));
        }

        [Fact]
        public void CreditTransferV03CarriesTotalsAccountsAndReferences()
        {
            var result = new SepaGenerator().GenerateCreditTransfer(Table(2));

            Assert.Empty(result.Errors);
            Assert.Equal("pain.001.001.03", result.SchemaVersion);
            var root = XDocument.Parse(result.Xml).Root;
            Assert.Equal(XName.Get("Document", "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03"), root.Name);
            Assert.Equal(new[] { "2", "2" }, Values(result.Xml, "NbOfTxs"));
            Assert.Equal(new[] { "30.75", "30.75" }, Values(result.Xml, "CtrlSum"));
            // The debtor account appears once, from IBANlot, and then comes each transaction's
            // IBANtrx.
            Assert.Equal(new[] { IbanLot, IbanTiers, IbanTiers }, Values(result.Xml, "IBAN"));
            Assert.Equal(new[] { "E2E-0", "E2E-1" }, Values(result.Xml, "EndToEndId"));
            Assert.Equal(new[] { "10.25", "20.50" }, Values(result.Xml, "InstdAmt"));
        }

        [Fact]
        public void CreditTransferV02FollowsTheFirstRowsVersion()
        {
            var table = Table(2);
            // Only the first row sets the version. Row 1 keeps the empty default, which on its own
            // gives pain.001.001.03 above.
            table.Rows[0]["VersionFichierVir"] = "pain.001.001.02";

            var result = new SepaGenerator().GenerateCreditTransfer(table);

            Assert.Empty(result.Errors);
            Assert.Equal("pain.001.001.02", result.SchemaVersion);
            var root = XDocument.Parse(result.Xml).Root;
            Assert.Equal("pain.001.001.02", root.Elements().Single().Name.LocalName);
            Assert.Equal(new[] { "GRPD" }, Values(result.Xml, "Grpg"));
            Assert.Equal(new[] { "10.25", "20.50" }, Values(result.Xml, "InstdAmt"));
            Assert.Equal(new[] { "30.75" }, Values(result.Xml, "CtrlSum"));
            Assert.Equal(new[] { "1 rue de la Paix" }, Values(result.Xml, "AdrLine"));
        }
    }
}
