/*
 * Covers the generator's utilities: saving with a suffix and archiving the file being replaced,
 * XSD validation, the static IBAN, BIC, country and text helpers, sequence-type decoding, row
 * references, and per-currency rounding with option overrides.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static SepaSharp.Tests.Rows;

namespace SepaSharp.Tests
{
    public class ToolTests
    {
        [Fact]
        public void SaveToFilePutsTheSuffixBeforeTheExtensionAndArchivesTheOldFile()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            var generator = new SepaGenerator();
            var first = generator.GenerateDirectDebit(Table(1));
            var second = generator.GenerateDirectDebit(Table(2));

            // Both saves use suffix A on the same name, so the second write finds prlv_A.xml
            // already there. The first file's content ends up in a prlv_A_*.OLD archive, and the
            // new XML takes its place.
            generator.SaveToFile(first, Path.Combine(dir, "prlv.xml"), "A");
            generator.SaveToFile(second, Path.Combine(dir, "prlv.xml"), "A");

            Assert.Equal(Path.Combine(dir, "prlv_A.xml"), second.FilePath);
            Assert.Equal(second.Xml, File.ReadAllText(second.FilePath));
            string archive = Assert.Single(Directory.GetFiles(dir, "prlv_A_*.OLD"));
            Assert.Equal(first.Xml, File.ReadAllText(archive));

            // A result without XML raises InvalidOperationException, and a missing directory is
            // not created but raises DirectoryNotFoundException.
            Assert.Throws<InvalidOperationException>(() => generator.SaveToFile(new SepaFileResult(), Path.Combine(dir, "vide.xml"), null));
            Assert.Throws<DirectoryNotFoundException>(() => generator.SaveToFile(first, Path.Combine(dir, "absent", "prlv.xml"), null));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ValidateAgainstXsdListsSchemaErrors()
        {
            string xsd = Path.GetTempFileName();
            File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:t' elementFormDefault='qualified'>"
                + "<xs:element name='Montant' type='xs:decimal'/></xs:schema>");

            // A valid document yields no messages; each schema problem comes back as one string
            // beginning "Error: ".
            Assert.Empty(SepaGenerator.ValidateAgainstXsd("<Montant xmlns='urn:t'>12.50</Montant>", xsd, "urn:t"));
            string error = Assert.Single(SepaGenerator.ValidateAgainstXsd("<Montant xmlns='urn:t'>douze</Montant>", xsd, "urn:t"));
            Assert.StartsWith("Error: ", error);
            File.Delete(xsd);
        }

        [Fact]
        public void FieldHelpersCheckAndCleanValues()
        {
            // Case and spaces are ignored. A letter in the check-digit place fails the IBAN
            // format, and a BIC fails with a digit in its first four places or with 9 characters.
            Assert.True(SepaGenerator.IbanCleValide("fr14 2004 1010 0505 0001 3M02 606"));
            Assert.False(SepaGenerator.IbanCleValide("FR1420041010050500013M02607"));
            Assert.False(SepaGenerator.IbanBienForme("FR1A20041010050500013M02606"));
            Assert.True(SepaGenerator.BicBienForme("bnpa fr pp xxx"));
            Assert.False(SepaGenerator.BicBienForme("BNP1FRPP"));
            Assert.False(SepaGenerator.BicBienForme("BNPAFRPPX"));
            Assert.True(SepaGenerator.PaysBienForme(" pf "));
            Assert.False(SepaGenerator.PaysBienForme("F1"));
            // Accents are stripped, < and > become parentheses, and each other rejected character
            // becomes one space, so the length is kept. The trailing ~€_" and the space before
            // them give five spaces, and null gives "".
            Assert.Equal("Eleve   (Zoe) a Noumea     ", SepaGenerator.Sepa("Élève & <Zoé> à Nouméa ~€_\""));
            Assert.Equal("", SepaGenerator.Sepa(null));
        }

        [Fact]
        public void SequenceTypesAndRowReferencesFollowTheOptions()
        {
            var generator = new SepaGenerator();
            // Codes 0 to 3 map to FRST, RCUR, FNAL and OOFF, and FNAL passes through. Lowercase
            // frst is not recognised and, like 9, falls back to RCUR.
            Assert.Equal(new[] { "FRST", "RCUR", "FNAL", "OOFF", "FNAL", "RCUR", "RCUR" },
                new[] { "0", "1", "2", "3", "FNAL", "frst", "9" }.Select(generator.DecodeSeqType));

            var options = new SepaGeneratorOptions();
            // ForceRcur turns even code 0 into RCUR, so the whole debit has a single RCUR block.
            options.ForceRcur = true;
            options.ContractNumberColumn = "NomTiers";
            var forced = new SepaGenerator(options);
            Assert.Equal("RCUR", forced.DecodeSeqType("0"));
            Assert.Equal(new[] { "RCUR" }, Values(forced.GenerateDirectDebit(Table(2)).Xml, "SeqTp"));

            var table = Table(1);
            // The reference joins NumeroClient with the ContractNumberColumn value. A blank client
            // drops its part, and with neither part the reference is empty.
            Assert.Equal("[Client C0 | Contrat Tiers 0] ", forced.RefLigne(table.Rows[0]));
            table.Rows[0]["NumeroClient"] = " ";
            Assert.Equal("[Contrat Tiers 0] ", forced.RefLigne(table.Rows[0]));
            Assert.Equal("", generator.RefLigne(table.Rows[0]));
        }

        [Fact]
        public void CurrenciesRoundToTheirDecimals()
        {
            Assert.Equal(0, SepaGenerator.DecimalsFor(" xpf "));
            Assert.Equal(2, SepaGenerator.DecimalsFor("EUR"));
            Assert.Equal(1500m, SepaGenerator.RoundFor(1500.4m, "XPF"));
            Assert.Equal(2.34m, SepaGenerator.RoundFor(2.345m, "EUR"));

            var options = new SepaGeneratorOptions(SepaScheme.Cops);
            // The lowercase key still applies to EUR, and the XPF default of 0 is left as it was.
            options.CurrencyDecimals["eur"] = 3;
            var generator = new SepaGenerator(options);
            Assert.Equal(3, generator.DecimalsForCurrency("EUR"));
            Assert.Equal(2.346m, generator.Round(2.3456m, "EUR"));
            Assert.Equal(0, generator.DecimalsForCurrency("XPF"));

            var table = Table(2);
            table.Rows[0]["Amt_InstdAmt"] = 1500.6m;
            var result = generator.GenerateDirectDebit(table);
            Assert.Equal("XPF", result.Currency);
            Assert.Equal(SepaScheme.Cops, result.Scheme);
            // The rows give no currency, and under Cops the file is in XPF, so 1500.6 becomes 1501
            // and 20.50 becomes 20. CtrlSum is built from the rounded amounts: 1521 in total, then
            // 1501 for FRST and 20 for RCUR.
            Assert.Equal(new[] { "1501", "20" }, Values(result.Xml, "InstdAmt"));
            Assert.Equal(new[] { "1521", "1501", "20" }, Values(result.Xml, "CtrlSum"));
        }
    }
}
