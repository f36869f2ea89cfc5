/*
 * Exercises the row and header checks: InvalidRowHandling, header faults that stop the file,
 * conflicting accounts, mandate amendments, duplicate or overlong identifiers, optional mandate
 * data, foreign currency, creditor BIC fallbacks and transfer-date warnings. Messages are matched
 * by text fragments and by the "[Client Cn] " prefix built from NumeroClient.
 */
using System;
using System.Linq;
using Xunit;
using static SepaSharp.Tests.Rows;

namespace SepaSharp.Tests
{
    public class RuleTests
    {
        static SepaGenerator Generator(InvalidRowHandling invalidRows)
        {
            var options = new SepaGeneratorOptions();
            options.InvalidRows = invalidRows;
            return new SepaGenerator(options);
        }

        [Fact]
        public void InvalidRowsAreSetAsideKeptOrBlockGeneration()
        {
            var table = Table(2);
            // Changing the last digit of a well-formed IBAN breaks only its check digits, so the
            // row fails the key check rather than the format check.
            table.Rows[1]["IBANtrx"] = "FR7630006000011234567890188";

            // By default the row is set aside: it is reported with its reference and reason,
            // absent from the XML, and announced by a warning.
            var skip = new SepaGenerator().GenerateDirectDebit(table);
            var excluded = Assert.Single(skip.ExcludedRows);
            Assert.Same(table.Rows[1], excluded.Row);
            Assert.Equal("[Client C1] ", excluded.Reference);
            Assert.Contains("cle de controle incorrecte", Assert.Single(excluded.Reasons));
            Assert.Equal(new[] { "E2E-0" }, Values(skip.Xml, "EndToEndId"));
            Assert.Contains(skip.Warnings, w => w.Contains("ECARTEE"));

            var warn = Generator(InvalidRowHandling.Warn).GenerateDirectDebit(table);
            Assert.Empty(warn.ExcludedRows);
            Assert.Equal(new[] { "E2E-0", "E2E-1" }, Values(warn.Xml, "EndToEndId"));
            Assert.Contains(warn.Warnings, w => w.Contains("conservee malgre tout"));

            // Fail also applies to transfers: no XML is produced, and the second of the two errors
            // names the option.
            var fail = Generator(InvalidRowHandling.Fail).GenerateCreditTransfer(table);
            Assert.Null(fail.Xml);
            Assert.Equal(2, fail.Errors.Count);
            Assert.Contains("InvalidRows = Fail", fail.Errors[1]);
        }

        /// <summary>
        /// "76FR..." swaps the country and the digits, so it fails the format check;
        /// "&amp;&amp;&amp;" is cleaned by Sepa into blanks and so reads as absent.
        /// </summary>
        [Theory]
        [InlineData("IBANlot", "76FR30006000011234567890189", "(IBANlot) mal forme")]
        [InlineData("IBANlot", "FR7630006000011234567890188", "(IBANlot) : cle de controle incorrecte")]
        [InlineData("BIClot", "AGRI-FRPP", "(BIClot) mal forme")]
        [InlineData("PmtTpInf_SvcLvl_Cd", "SEPA1", "depasse 4 caracteres")]
        [InlineData("NomSociete", "&&&", "(NomSociete) absent")]
        public void HeaderErrorsBlockTheWholeFile(string column, string value, string message)
        {
            var table = Table(2);
            // Only row 1 changes, so the error must carry row 1's reference; a header fault
            // outside the first row still leaves Xml null.
            table.Rows[1][column] = value;

            var result = new SepaGenerator().GenerateCreditTransfer(table);

            Assert.Null(result.Xml);
            Assert.Contains(result.Errors, e => e.StartsWith("[Client C1] ") && e.Contains(message));
        }

        [Fact]
        public void ServiceLevelOptionOverFourCharactersIsAnError()
        {
            var options = new SepaGeneratorOptions();
            options.ServiceLevelCode = "SEPA1";

            // With one valid row, the only error is the one naming Options.ServiceLevelCode.
            var result = new SepaGenerator(options).GenerateDirectDebit(Table(1));

            Assert.Null(result.Xml);
            Assert.Contains("Options.ServiceLevelCode", Assert.Single(result.Errors));
        }

        [Fact]
        public void MixedAccountsKeepTheFirstAndWarn()
        {
            var table = Table(2);
            // This is IbanTiers in lowercase with spaces, yet the warning shows it normalised,
            // with a row reference for each distinct value. The first row's account is the one
            // written.
            table.Rows[1]["IBANlot"] = "fr14 2004 1010 0505 0001 3M02 606";

            var result = new SepaGenerator().GenerateCreditTransfer(table);

            Assert.Contains(result.Warnings, w => w.StartsWith("L'extraction contient 2 valeurs distinctes de compte du donneur d'ordre (IBANlot) (" + IbanLot + " ex. [Client C0] ; " + IbanTiers + " ex. [Client C1])"));
            Assert.Equal(IbanLot, Values(result.Xml, "IBAN")[0]);
        }

        [Fact]
        public void DirectDebitWritesMandateAmendments()
        {
            // Row 0 changes only its mandate reference, row 1 gives a well-formed old IBAN, and
            // row 2 gives a malformed one.
            var table = Table(3);
            table.Rows[0]["Temp_OLD_Mandat"] = "RUM-ANCIENNE";
            table.Rows[1]["Temp_OLD_IBAN"] = "FR7630001007941234567890185";
            table.Rows[2]["Temp_OLD_IBAN"] = "FR76-ANCIEN";

            var result = new SepaGenerator().GenerateDirectDebit(table);

            // All three rows are flagged, row 2 included; its details hold only the SMNDA text,
            // and the warning names its client.
            Assert.Equal(new[] { "true", "true", "true" }, Values(result.Xml, "AmdmntInd"));
            Assert.Equal(new[] { "RUM-ANCIENNE" }, Values(result.Xml, "OrgnlMndtId"));
            // Rows in document order: FRST 0, 2 then RCUR 1. Row 0 changed only its RUM, so it
            // names no old account.
            Assert.Equal(new[] { "RUM-ANCIENNE", "SMNDA", "FR7630001007941234567890185" }, Values(result.Xml, "AmdmntInfDtls"));
            Assert.StartsWith("[Client C2] ancien IBAN 'FR76-ANCIEN'", Assert.Single(result.Warnings, w => w.Contains("ancien IBAN")));

            // Turning EmitMandateAmendments off drops every AmdmntInd for the same table.
            var options = new SepaGeneratorOptions();
            options.EmitMandateAmendments = false;
            Assert.Empty(Values(new SepaGenerator(options).GenerateDirectDebit(table).Xml, "AmdmntInd"));
        }

        [Fact]
        public void DirectDebitWarnsOnDuplicateEndToEndIdAndLongPmtInfId()
        {
            var table = Table(3);
            // This differs from row 0's E2E-0 only by case, so it is caught as a duplicate and
            // reported on row 1, the later row.
            table.Rows[1]["PmtId_EndToEndID"] = "e2e-0";
            foreach (System.Data.DataRow row in table.Rows)
                row["PmtInfId"] = new string('P', 31);

            var result = new SepaGenerator().GenerateDirectDebit(table);

            Assert.Single(result.Warnings, w => w.StartsWith("[Client C1] EndToEndId en double : 'e2e-0'"));
            Assert.Equal(2, result.Warnings.Count(w => w.Contains("depasse 35 caracteres")));
            // 31 characters plus "-FRST" or "-RCUR" make 36, so each PmtInfId is cut to 35 with
            // one warning per group, two in all.
            Assert.Equal(new[] { new string('P', 31) + "-FRS", new string('P', 31) + "-RCU" }, Values(result.Xml, "PmtInfId"));
        }

        [Fact]
        public void MissingSignatureDateIsRejectedUnlessMandateDataIsOptional()
        {
            var table = Table(2);
            table.Rows[0]["DteSign"] = DBNull.Value;

            var strict = new SepaGenerator().GenerateDirectDebit(table);
            Assert.Contains("DteSign", Assert.Single(strict.ExcludedRows).Reasons.Single());

            // When RequireMandateData is false, row 0 is kept with a warning and no DtOfSgntr
            // element, leaving row 1's date as the only one.
            var options = new SepaGeneratorOptions();
            options.RequireMandateData = false;
            var lenient = new SepaGenerator(options).GenerateDirectDebit(table);
            Assert.Empty(lenient.ExcludedRows);
            Assert.Equal(new[] { "2025-03-01" }, Values(lenient.Xml, "DtOfSgntr"));
            Assert.Contains(lenient.Warnings, w => w.StartsWith("[Client C0] Transaction E2E-0 : DtOfSgntr absent"));
        }

        [Fact]
        public void MultiCurrencyTakesTheForeignAmountAndWarns()
        {
            var table = Table(2);
            table.Rows[1]["vir_devise_code"] = "usd";
            // The decimal comma is accepted: 12,345 is written as 12.34, so CtrlSum is 10.25 +
            // 12.34 = 22.59, and the warning shows the code uppercased.
            table.Rows[1]["Amt_InstdAmt_dev"] = "12,345";
            var options = new SepaGeneratorOptions();
            options.MultiCurrency = true;

            var result = new SepaGenerator(options).GenerateCreditTransfer(table);

            Assert.Equal(new[] { "10.25", "12.34" }, Values(result.Xml, "InstdAmt"));
            Assert.Equal(22.59m, result.CtrlSum);
            Assert.Contains(result.Warnings, w => w.Contains("devise USD avec SvcLvl=SEPA"));
        }

        [Fact]
        public void MalformedCreditorBicBecomesNotProvided()
        {
            var table = Table(2);
            // A three-letter BIC is malformed, so row 1's creditor agent gets NOTPROVIDED under
            // Othr in v03 and under PrtryId in v02.
            table.Rows[1]["BICtrx"] = "BNP";

            var v03 = new SepaGenerator().GenerateCreditTransfer(table);
            Assert.Equal(new[] { "AGRIFRPP", "BNPAFRPP" }, Values(v03.Xml, "BIC"));
            Assert.Equal("NOTPROVIDED", Values(v03.Xml, "Othr").Last());
            Assert.Contains(v03.Warnings, w => w.Contains("CdtrAgt E2E-1 : BIC mal forme 'BNP'"));

            table.Rows[0]["VersionFichierVir"] = "pain.001.001.02";
            var v02 = new SepaGenerator().GenerateCreditTransfer(table);
            Assert.Equal("NOTPROVIDED", Values(v02.Xml, "PrtryId").Last());
        }

        [Fact]
        public void V02InitiatingPartyAddressNeedsACountry()
        {
            var table = Table(1);
            table.Rows[0]["VersionFichierVir"] = "pain.001.001.02";
            // With an empty country, the whole v02 initiating-party address is left out.
            table.Rows[0]["Ctry"] = "";

            var result = new SepaGenerator().GenerateCreditTransfer(table);

            Assert.Empty(Values(result.Xml, "PstlAdr"));
            Assert.Contains(result.Warnings, w => w.Contains("adresse du donneur d'ordre omise"));
        }

        [Theory]
        [InlineData(-1, "dans le passe")]
        [InlineData(210, "a plus de 6 mois")]
        [InlineData(0, "un samedi")]
        [InlineData(-10000, "invraisemblable")]
        public void TransferDatesAreChecked(int daysFromToday, string warning)
        {
            // Zero stands for the next Saturday from today, which triggers the weekend warning.
            DateTime date = DateTime.Today.AddDays(daysFromToday);
            if (daysFromToday == 0)
                while (date.DayOfWeek != DayOfWeek.Saturday)
                    date = date.AddDays(1);
            var table = Table(1);
            table.Rows[0]["DateTransaction"] = date;

            var result = new SepaGenerator().GenerateCreditTransfer(table);

            Assert.Contains(result.Warnings, w => w.StartsWith("Lot virements : date de remise ") && w.Contains(warning));
            // Warnings never move the date, so ReqdExctnDt keeps the requested day.
            Assert.Equal(date.ToString("yyyy-MM-dd"), Values(result.Xml, "ReqdExctnDt").Single());
        }
    }
}
