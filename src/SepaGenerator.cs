/*
 * Turns rows of an SQL extraction held in a DataTable into SEPA XML: credit transfers in pain.001
 * (version .02 or .03) and direct debits in pain.008.001.02. Each public Generate method fills a
 * SepaFileResult. The private builders first screen the rows (FiltrerLignes), then check the
 * header columns on every row (ControlerEnTete), take the header values from the first retained
 * row, build the generated schema object tree row by row, and finish with Serialize. Problems go
 * into the result's Errors or Warnings instead of being thrown. SaveToFile and ValidateAgainstXsd
 * then work on the produced XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SepaSharp
{
    /// <summary>
    /// Générateur de fichiers SEPA - virements (pain.001) et prélèvements (pain.008).
    /// </summary>
    /// <remarks>
    /// Cette classe ne modifie pas la base de données : elle produit le XML et les
    /// anomalies constatées, le marquage des opérations traitées revient à l'appelant.
    /// </remarks>
    public class SepaGenerator
    {
        /// <summary>
        /// Row currently being turned into a transaction. The Generate methods read it in their
        /// catch block to prefix the exception message with RefLigne. It is reset to null before
        /// and after each run, so a failure outside the row loops carries an empty reference.
        /// </summary>
        DataRow _ligneEnCours;
        private SepaGeneratorOptions _options;
        /// <summary>
        /// Settings read throughout generation: currencies, scheme, checks, the invalid-row policy
        /// and the columns used for row references. Only the constructor assigns it, through the
        /// private setter.
        /// </summary>
        public SepaGeneratorOptions Options
        {
            get { return _options; }
            private set { _options = value; }
        }

        public SepaGenerator()
            : this( new SepaGeneratorOptions() )
        {
        }

        public SepaGenerator(SepaGeneratorOptions options)
        {
            // A null argument is replaced by default options, so the rest of the class reads
            // Options without null checks.
            Options = options ?? new SepaGeneratorOptions();
        }

        #region Virements - pain.001

        /// <summary>
        /// Génère le flux de virements SEPA (pain.001.001.02 ou .03) à partir de
        /// la DataSet d'extraction SQL.
        /// </summary>
        /// <param name="table">
        /// Table <c>FichierVir</c> - colonnes : <c>VersionFichierVir</c>, <c>MsgId</c>
        /// (ignore), <c>NomSociete</c>, <c>NumSiret</c>, <c>IBANlot</c>, <c>BIClot</c> (seule
        /// la valeur de la premiere ligne retenue fait foi), <c>PmtInfId</c>,
        /// <c>DateTransaction</c>, <c>PmtTpInf_SvcLvl_Cd</c>,
        /// <c>ChrgBr</c>, <c>PmtId_EndToEndID</c>, <c>Amt_InstdAmt</c>,
        /// <c>Amt_InstdAmt_dev</c>, <c>vir_devise_code</c>, <c>NomTiers</c>,
        /// <c>BICtrx</c>, <c>IBANtrx</c>, <c>RmtInf_Ustrd</c>,
        /// <c>Adr_AdrLine</c>, <c>Adr_PstCd</c>, <c>Adr_TwnNm</c>,
        /// <c>Adr_Ctry</c> ; en pain.001.001.02 : <c>Ctry</c>, <c>Adr1</c>,
        /// <c>Adr2</c>, <c>Adr3</c>, <c>Cp_Ville</c>.
        /// </param>
        public SepaFileResult GenerateCreditTransfer(DataTable table)
        {
            var result = new SepaFileResult();
            // A null or row-less table returns at once with IsEmpty set, no SchemaVersion and no
            // warning. The caller tells this case apart from a table whose every row was rejected,
            // which also carries a warning.
            if (table == null || table.Rows.Count == 0)
            {
                result.IsEmpty = true;
                return result;
            }

            // The version is read from the first raw row, before any filtering. Only the exact
            // text "pain.001.001.02" selects v02; anything else, including blank or a different
            // casing, falls back to .03.
            string version = GetString(table.Rows[0], "VersionFichierVir");
            if (version != "pain.001.001.02")
                version = "pain.001.001.03";
            result.SchemaVersion = version;
            result.Scheme = Options.Scheme;
            result.Currency = Options.DefaultCurrency;

            try
            {
                // Cleared before building, so an exception thrown before the row loop starts is
                // reported without a row reference.
                _ligneEnCours = null;
                if (version == "pain.001.001.02")
                    BuildCreditTransferV02(table, result);
                else
                    BuildCreditTransferV03(table, result);
            }
            catch (Exception ex)
            {
                // Turns any exception from the builders into an error entry. If the failure
                // happened inside a row loop, the message starts with that row's "[Client … |
                // Contrat …] " reference.
                result.Errors.Add(RefLigne(_ligneEnCours) + ex.Message);
            }
            finally
            {
                _ligneEnCours = null;
            }
            return result;
        }

        /// <summary>
        /// Builds pain.001.001.03 in one PaymentInstructionInformation3 block. The debtor, account,
        /// agent, date and charge bearer come from the first retained row; each retained row
        /// becomes one CreditTransferTransactionInformation10. The transaction count and control
        /// sum are written both on the payment block and on the group header.
        /// </summary>
        private void BuildCreditTransferV03(DataTable table, SepaFileResult result)
        {
            List<DataRow> rows = FiltrerLignes(table, false, result);
            // Null means the Fail policy found invalid rows; the errors are already on the result,
            // so nothing is built.
            if (rows == null)
                return;
            // Every row was excluded by the default policy. Result.Xml stays unset and the warning
            // tells the caller no file exists.
            if (rows.Count == 0)
            {
                result.IsEmpty = true;
                result.Warnings.Add("Aucune operation exploitable : le fichier n'a pas ete genere.");
                return;
            }

            // Runs on every row of the table, including rows FiltrerLignes has just excluded. A
            // bad NomSociete, IBANlot or BIClot on an excluded row therefore still stops
            // generation here.
            ControlerEnTete(table, false, result);
            if (result.Errors.Count > 0)
                return;

            // The first retained row supplies every header value. Other rows' NomSociete, IBANlot,
            // BIClot, PmtInfId and DateTransaction are not read, which is why WarnIfMixed follows.
            DataRow h = rows[0];
            WarnIfMixed(table, "IBANlot", "compte du donneur d'ordre (IBANlot)", result);

            // Marking the local clock time as Unspecified makes XmlSerializer write CreDtTm with
            // no time-zone offset. The same value feeds MsgId, so both show the same instant.
            DateTime now = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            // 29 caracteres : "VIREMENT DU " (12) + horodatage a la
            // milliseconde (17). Ça reste sous la limite SEPA de
            // 35 caracteres pour MsgId.
            string msgId = Trunc("VIREMENT DU " + now.ToString("yyyyMMddHHmmssfff"), 35);
            // Stored on the result so the caller can match a later bank report to this file.
            result.MessageId = msgId;

            var doc = new SepaSharp.Pain001V03.Document();
            var trf = new SepaSharp.Pain001V03.CustomerCreditTransferInitiationV03();
            doc.CstmrCdtTrfInitn = trf;

            // --- Entete du message ---
            var grp = new SepaSharp.Pain001V03.GroupHeader32();
            grp.MsgId = msgId;
            grp.CreDtTm = now;
            grp.InitgPty = new SepaSharp.Pain001V03.PartyIdentification32();
            // Sepa replaces each character with exactly one character, so the 140-character limit
            // is applied to the cleaned text. Trunc also trims the surrounding spaces Sepa may
            // leave.
            grp.InitgPty.Nm = Trunc(Sepa(GetString(h, "NomSociete")), 140);
            // The SIRET is optional. When it is blank after cleaning, InitgPty/Id is left null and
            // no identification element is written.
            string siret = Sepa(GetString(h, "NumSiret")).Trim();
            if (siret.Length > 0)
                grp.InitgPty.Id = OrgIdOthrV03(siret);

            trf.GrpHdr = grp;

            // --- Information de paiement (constante a toutes les transactions) ---
            var pmt = new SepaSharp.Pain001V03.PaymentInstructionInformation3();
            // PmtInfId is only trimmed and cut to 35 characters, not passed through Sepa.
            pmt.PmtInfId = Trunc(GetString(h, "PmtInfId"), 35);
            pmt.PmtMtd = SepaSharp.Pain001V03.PaymentMethod3Code.TRF;
            // The Specified flag is set unconditionally, so BtchBookg is written even when the
            // option is false.
            pmt.BtchBookg = Options.BatchBooking;
            pmt.BtchBookgSpecified = true;
            pmt.PmtTpInf = new SepaSharp.Pain001V03.PaymentTypeInformation19();
            pmt.PmtTpInf.SvcLvl = new SepaSharp.Pain001V03.ServiceLevel8Choice();
            // The column value wins over Options.ServiceLevelCode when it is non-blank. Either one
            // is cut to 4 characters; for example, a blank column and the option "SEPA" give
            // "SEPA".
            pmt.PmtTpInf.SvcLvl.Cd = Trunc(DefaultIfEmpty(GetString(h, "PmtTpInf_SvcLvl_Cd"), Options.ServiceLevelCode), 4);
            // If DateTransaction is missing, null or unparsable, today's date is used, and
            // ControlerDateRemise then raises no past-date warning.
            pmt.ReqdExctnDt = GetDate(h, "DateTransaction", now.Date);
            ControlerDateRemise(pmt.ReqdExctnDt, "Lot virements", result);
            pmt.Dbtr = new SepaSharp.Pain001V03.PartyIdentification32();
            pmt.Dbtr.Nm = Trunc(Sepa(GetString(h, "NomSociete")), 140);
            pmt.DbtrAcct = new SepaSharp.Pain001V03.CashAccount16();
            pmt.DbtrAcct.Id = new SepaSharp.Pain001V03.AccountIdentification4Choice();
            pmt.DbtrAcct.Id.IBAN = CleanIban(GetString(h, "IBANlot"));

            // The account currency element is only emitted when the option is set; it is trimmed
            // and upper-cased first.
            if (!string.IsNullOrEmpty(Options.DebtorAccountCurrency))
                pmt.DbtrAcct.Ccy = Options.DebtorAccountCurrency.Trim().ToUpperInvariant();
            pmt.DbtrAgt = new SepaSharp.Pain001V03.BranchAndFinancialInstitutionIdentification4();
            // An invalid or empty BIClot does not fail the file: FinInstV03 writes NOTPROVIDED and
            // adds a warning tagged "DbtrAgt".
            pmt.DbtrAgt.FinInstnId = FinInstV03(GetString(h, "BIClot"), result, "DbtrAgt");
            SepaSharp.Pain001V03.ChargeBearerType1Code chrgBr;
            // ChrgBr is emitted only when the column text parses as a member of the enum. Blank or
            // unknown text leaves ChrgBrSpecified false, and the element is omitted.
            if (Enum.TryParse<SepaSharp.Pain001V03.ChargeBearerType1Code>(GetString(h, "ChrgBr"), out chrgBr))
            {
                pmt.ChrgBr = chrgBr;
                pmt.ChrgBrSpecified = true;
            }
            // The already truncated service level is what CheckSepaCurrency compares against
            // "SEPA" and "NURG".
            string svcLvl = pmt.PmtTpInf.SvcLvl.Cd;

            // --- Transactions ---
            var txList = new List<SepaSharp.Pain001V03.CreditTransferTransactionInformation10>();
            decimal ctrlSum = 0m;
            // Largest decimal count among the currencies met so far. The final control sum is
            // rounded to it.
            int maxDecimals = 0;

            foreach (DataRow row in rows)
            {
                // Set first, so any exception thrown while building this transaction is reported
                // with this row's reference.
                _ligneEnCours = row;
                string ccy;
                decimal amount;
                // With MultiCurrency off, every row is sent in Options.DefaultCurrency from
                // Amt_InstdAmt. With it on, the row's own currency and Amt_InstdAmt_dev may be
                // used instead.
                ResolveAmount(row, out ccy, out amount);
                // This only adds a warning; the transaction is still written in its own currency.
                CheckSepaCurrency(ccy, svcLvl, GetString(row, "PmtId_EndToEndID"), row, result);

                var tx = new SepaSharp.Pain001V03.CreditTransferTransactionInformation10();
                tx.PmtId = new SepaSharp.Pain001V03.PaymentIdentification1();
                tx.PmtId.EndToEndId = Trunc(Sepa(GetString(row, "PmtId_EndToEndID")), 35);
                tx.Amt = new SepaSharp.Pain001V03.AmountType3Choice();
                tx.Amt.InstdAmt = new SepaSharp.Pain001V03.ActiveOrHistoricCurrencyAndAmount();
                tx.Amt.InstdAmt.Ccy = ccy.ToUpperInvariant();
                // The amount is rounded to its currency's decimals with banker's rounding. For
                // example, 10.005 EUR becomes 10.00, 10.015 EUR becomes 10.02, and 1500.6 XPF
                // becomes 1501.
                tx.Amt.InstdAmt.Value = Round(amount, ccy);
                tx.CdtrAgt = new SepaSharp.Pain001V03.BranchAndFinancialInstitutionIdentification4();
                // The warning context combines the row reference, "CdtrAgt" and the EndToEndId, so
                // a NOTPROVIDED substitution can be traced to a transaction.
                tx.CdtrAgt.FinInstnId = FinInstV03(GetString(row, "BICtrx"), result, RefLigne(row) + "CdtrAgt " + tx.PmtId.EndToEndId);
                tx.Cdtr = new SepaSharp.Pain001V03.PartyIdentification32();
                tx.Cdtr.Nm = Trunc(Sepa(GetString(row, "NomTiers")), 140);

                // AddressV03 returns null when every part is blank after cleaning, in which case
                // PstlAdr is simply absent.
                if (Options.IncludeCreditorAddress)
                {
                    tx.Cdtr.PstlAdr = AddressV03(
                        GetString(row, "Adr_PstCd"),
                        GetString(row, "Adr_TwnNm"),
                        GetString(row, "Adr_Ctry"),
                        GetString(row, "Adr_AdrLine"));
                }

                tx.CdtrAcct = new SepaSharp.Pain001V03.CashAccount16();
                tx.CdtrAcct.Id = new SepaSharp.Pain001V03.AccountIdentification4Choice();
                tx.CdtrAcct.Id.IBAN = CleanIban(GetString(row, "IBANtrx"));
                tx.RmtInf = new SepaSharp.Pain001V03.RemittanceInformation5();
                // An empty remittance text yields null rather than an empty array, so no empty
                // Ustrd element reaches the XML.
                tx.RmtInf.Ustrd = UstrdOuNull(GetString(row, "RmtInf_Ustrd"));

                txList.Add(tx);
                // Summing the rounded values keeps CtrlSum consistent with the amounts actually
                // written in the file.
                ctrlSum += tx.Amt.InstdAmt.Value;
                maxDecimals = Math.Max(maxDecimals, DecimalsForCurrency(ccy));
            }

            // Rounds to the largest decimal count seen. For example, a 1500 XPF row (0 decimals)
            // and a 12.34 EUR row (2 decimals) give maxDecimals 2 and a CtrlSum of 1512.34.
            ctrlSum = Math.Round(ctrlSum, maxDecimals);

            pmt.CdtTrfTxInf = txList.ToArray();
            // Counts are written with the invariant culture. Because there is a single PmtInf, the
            // block and group header carry the same count and sum.
            pmt.NbOfTxs = txList.Count.ToString(CultureInfo.InvariantCulture);
            pmt.CtrlSum = ctrlSum;
            pmt.CtrlSumSpecified = true;

            trf.PmtInf = new[] { pmt };
            grp.NbOfTxs = txList.Count.ToString(CultureInfo.InvariantCulture);
            grp.CtrlSum = ctrlSum;
            grp.CtrlSumSpecified = true;

            result.NbOfTxs = txList.Count;
            result.CtrlSum = ctrlSum;
            // The namespace argument becomes the default xmlns of the written document.
            result.Xml = Serialize(doc, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03");
        }

        /// <summary>
        /// Builds pain.001.001.02. It differs from the .03 builder as follows: names are cut to 70
        /// characters; grouping (GRPD) and batch booking sit on the group header; the service level
        /// is an enum; the SIRET goes into PrtryId; an optional initiating-party address comes from
        /// Ctry/Adr1–3/Cp_Ville; and no creditor address is written.
        /// </summary>
        private void BuildCreditTransferV02(DataTable table, SepaFileResult result)
        {
            List<DataRow> rows = FiltrerLignes(table, false, result);
            if (rows == null)
                return;
            if (rows.Count == 0)
            {
                result.IsEmpty = true;
                result.Warnings.Add("Aucune operation exploitable : le fichier n'a pas ete genere.");
                return;
            }

            ControlerEnTete(table, false, result);
            if (result.Errors.Count > 0)
                return;

            DataRow h = rows[0];
            WarnIfMixed(table, "IBANlot", "compte du donneur d'ordre (IBANlot)", result);
            DateTime now = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            string msgId = Trunc("VIREMENT DU " + now.ToString("yyyyMMddHHmmssfff"), 35);
            result.MessageId = msgId;

            var doc = new SepaSharp.Pain001V02.Document();
            var trf = new SepaSharp.Pain001V02.Pain00100102();
            doc.Pain00100102 = trf;

            var grp = new SepaSharp.Pain001V02.GroupHeader1();
            grp.MsgId = msgId;
            grp.CreDtTm = now;
            grp.BtchBookg = Options.BatchBooking;
            grp.BtchBookgSpecified = true;
            grp.Grpg = SepaSharp.Pain001V02.Grouping1Code.GRPD;

            grp.InitgPty = new SepaSharp.Pain001V02.PartyIdentification8();
            grp.InitgPty.Nm = Trunc(Sepa(GetString(h, "NomSociete")), 70);

            string country = Sepa(GetString(h, "Ctry")).Trim();
            // PostalAddress1 needs a country, so the address is built only when the cleaned Ctry
            // has at least two characters. Only the first two are kept, upper-cased; for example,
            // "fra" becomes "FR".
            if (country.Length >= 2)
            {
                var dbtrAdr = new SepaSharp.Pain001V02.PostalAddress1();
                var lines = new List<string>();
                // Each line is Sepa-cleaned, trimmed and cut to 70 characters. Blank lines are
                // skipped, so AdrLine holds up to four entries in column order.
                AddIfNotEmpty(lines, Sepa(GetString(h, "Adr1")));
                AddIfNotEmpty(lines, Sepa(GetString(h, "Adr2")));
                AddIfNotEmpty(lines, Sepa(GetString(h, "Adr3")));
                AddIfNotEmpty(lines, Sepa(GetString(h, "Cp_Ville")));
                if (lines.Count > 0) dbtrAdr.AdrLine = lines.ToArray();
                dbtrAdr.Ctry = country.Substring(0, 2).ToUpperInvariant();
                grp.InitgPty.PstlAdr = dbtrAdr;
            }
            else if (GetString(h, "Adr1").Trim().Length > 0)
            {
                // The warning depends on Adr1 only. Address data in Adr2, Adr3 or Cp_Ville without
                // Ctry is dropped with no warning.
                result.Warnings.Add("pain.001.001.02 : adresse du donneur d'ordre omise (Ctry absent, obligatoire dans PostalAddress1).");
            }

            string siret = Sepa(GetString(h, "NumSiret")).Trim();
            if (siret.Length > 0)
            {
                // In v02 the SIRET becomes a proprietary organisation identifier, cut to 35
                // characters.
                grp.InitgPty.Id = new SepaSharp.Pain001V02.Party2Choice();
                grp.InitgPty.Id.OrgId = new SepaSharp.Pain001V02.OrganisationIdentification2();
                grp.InitgPty.Id.OrgId.PrtryId = new SepaSharp.Pain001V02.GenericIdentification3();
                grp.InitgPty.Id.OrgId.PrtryId.Id = Trunc(siret, 35);
            }

            trf.GrpHdr = grp;

            var pmt = new SepaSharp.Pain001V02.PaymentInstructionInformation1();
            pmt.PmtMtd = SepaSharp.Pain001V02.PaymentMethod3Code.TRF;
            pmt.PmtTpInf = new SepaSharp.Pain001V02.PaymentTypeInformation1();
            pmt.PmtTpInf.SvcLvl = new SepaSharp.Pain001V02.ServiceLevel2Choice();

            SepaSharp.Pain001V02.ServiceLevel1Code svcLvlCode;
            // A blank column is read as "SEPA". Any value that is not a member of
            // ServiceLevel1Code also falls back to SEPA instead of being rejected.
            if (!Enum.TryParse<SepaSharp.Pain001V02.ServiceLevel1Code>(DefaultIfEmpty(GetString(h, "PmtTpInf_SvcLvl_Cd"), "SEPA"), out svcLvlCode))
                svcLvlCode = SepaSharp.Pain001V02.ServiceLevel1Code.SEPA;
            pmt.PmtTpInf.SvcLvl.Cd = svcLvlCode;
            pmt.PmtTpInf.SvcLvl.CdSpecified = true;

            pmt.ReqdExctnDt = GetDate(h, "DateTransaction", now.Date);
            ControlerDateRemise(pmt.ReqdExctnDt, "Lot virements", result);

            pmt.Dbtr = new SepaSharp.Pain001V02.PartyIdentification8();
            pmt.Dbtr.Nm = Trunc(Sepa(GetString(h, "NomSociete")), 70);
            pmt.DbtrAcct = new SepaSharp.Pain001V02.CashAccount7();
            pmt.DbtrAcct.Id = new SepaSharp.Pain001V02.AccountIdentification3Choice();
            pmt.DbtrAcct.Id.IBAN = CleanIban(GetString(h, "IBANlot"));
            pmt.DbtrAgt = new SepaSharp.Pain001V02.BranchAndFinancialInstitutionIdentification3();
            pmt.DbtrAgt.FinInstnId = FinInstV02(GetString(h, "BIClot"), result, "DbtrAgt");

            // The enum name is used as the service-level text for the non-scheme-currency warning.
            string svcLvl = svcLvlCode.ToString();
            var txList = new List<SepaSharp.Pain001V02.CreditTransferTransactionInformation1>();
            decimal ctrlSum = 0m;
            int maxDecimals = 0;

            foreach (DataRow row in rows)
            {
                _ligneEnCours = row;
                string ccy;
                decimal amount;
                ResolveAmount(row, out ccy, out amount);
                CheckSepaCurrency(ccy, svcLvl, GetString(row, "PmtId_EndToEndID"), row, result);

                var tx = new SepaSharp.Pain001V02.CreditTransferTransactionInformation1();
                tx.PmtId = new SepaSharp.Pain001V02.PaymentIdentification1();
                tx.PmtId.EndToEndId = Trunc(Sepa(GetString(row, "PmtId_EndToEndID")), 35);
                tx.Amt = new SepaSharp.Pain001V02.AmountType2Choice();
                tx.Amt.InstdAmt = new SepaSharp.Pain001V02.CurrencyAndAmount();
                tx.Amt.InstdAmt.Ccy = ccy.ToUpperInvariant();
                tx.Amt.InstdAmt.Value = Round(amount, ccy);

                tx.CdtrAgt = new SepaSharp.Pain001V02.BranchAndFinancialInstitutionIdentification3();
                tx.CdtrAgt.FinInstnId = FinInstV02(GetString(row, "BICtrx"), result, RefLigne(row) + "CdtrAgt " + tx.PmtId.EndToEndId);
                tx.Cdtr = new SepaSharp.Pain001V02.PartyIdentification8();
                tx.Cdtr.Nm = Trunc(Sepa(GetString(row, "NomTiers")), 70);
                tx.CdtrAcct = new SepaSharp.Pain001V02.CashAccount7();
                tx.CdtrAcct.Id = new SepaSharp.Pain001V02.AccountIdentification3Choice();
                tx.CdtrAcct.Id.IBAN = CleanIban(GetString(row, "IBANtrx"));
                tx.RmtInf = new SepaSharp.Pain001V02.RemittanceInformation1();
                tx.RmtInf.Ustrd = UstrdOuNull(GetString(row, "RmtInf_Ustrd"));

                txList.Add(tx);
                ctrlSum += tx.Amt.InstdAmt.Value;
                maxDecimals = Math.Max(maxDecimals, DecimalsForCurrency(ccy));
            }

            // Same rounding rule as the .03 builder: the sum of rounded amounts is rounded to the
            // largest decimal count seen.
            ctrlSum = Math.Round(ctrlSum, maxDecimals);

            // In this version the transaction count and control sum are set only on the group
            // header.
            pmt.CdtTrfTxInf = txList.ToArray();
            trf.PmtInf = new[] { pmt };
            grp.NbOfTxs = txList.Count.ToString(CultureInfo.InvariantCulture);
            grp.CtrlSum = ctrlSum;
            grp.CtrlSumSpecified = true;

            result.NbOfTxs = txList.Count;
            result.CtrlSum = ctrlSum;
            result.Xml = Serialize(doc, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.02");
        }

        #endregion

        #region Prélèvements - pain.008

        /// <summary>
        /// Génère le flux de prélèvements SEPA (pain.008.001.02) à
        /// partir de la DataSet d'extraction SQL.
        /// </summary>
        /// <param name="table">
        /// Table <c>FichierPrlv</c> - colonnes : <c>MsgId</c> (ignore),
        /// <c>NomSociete</c>, <c>NumSiret</c>, <c>IBANlot</c>, <c>BIClot</c>,
        /// <c>PrvtId_Othr_Id</c> (ICS creancier), <c>PrvtId_Othr_SchemeNm_Prtry</c>
        /// (refere la valeur <c>SEPA</c> normalement), <c>PmtInfId</c>, <c>DateTransaction</c>,
        /// <c>PmtTpInf_SvcLvl_Cd</c>, <c>ChrgBr</c>, <c>PmtId_EndToEndID</c>,
        /// <c>Amt_InstdAmt</c>, <c>TypePrel</c> (0=FRST,
        /// 1=RCUR, 2=FNAL, 3=OOFF), <c>Mandat</c> (RUM), <c>DteSign</c>,
        /// <c>Temp_OLD_Mandat</c> (ancienne RUM si convertie - genere un
        /// AmendmentInformationDetails), <c>Temp_OLD_IBAN</c> (ancien IBAN),
        /// <c>NomTiers</c>, <c>BICtrx</c>, <c>IBANtrx</c>, <c>RmtInf_Ustrd</c>,
        /// <c>AdrLine</c>, <c>PstCd</c>, <c>TwnNm</c>.
        /// </param>
        /// <param name="presentationDate">
        /// Date de règlement souhaitée. <c>null</c> ⇒ colonne <c>DateTransaction</c>,
        /// à défaut date du système.
        /// </param>
        public SepaFileResult GenerateDirectDebit(DataTable table, DateTime? presentationDate)
        {
            // Schema, scheme and currency are filled before the empty check, so even an empty
            // result reports them. Direct debits use SchemeCurrency, whereas transfers use
            // DefaultCurrency.
            var result = new SepaFileResult();
            result.SchemaVersion = "pain.008.001.02";
            result.Scheme = Options.Scheme;
            result.Currency = Options.SchemeCurrency;

            // A null or row-less table returns with IsEmpty set and no warning.
            if (table == null || table.Rows.Count == 0)
            {
                result.IsEmpty = true;
                return result;
            }

            try
            {
                _ligneEnCours = null;
                // Any exception from the builder is caught below and turned into an error carrying
                // the reference of the row being built.
                BuildDirectDebit(table, presentationDate, result);
            }
            catch (Exception ex)
            {
                result.Errors.Add(RefLigne(_ligneEnCours) + ex.Message);
            }
            finally
            {
                _ligneEnCours = null;
            }
            return result;
        }

        /// <summary>Génère le flux de prélèvements sans date de présentation imposée.</summary>
        public SepaFileResult GenerateDirectDebit(DataTable table)
        {
            // Passing null lets each lot take its date from its first row's DateTransaction, or
            // else today.
            return GenerateDirectDebit(table, null);
        }

        /// <summary>
        /// Builds pain.008.001.02 with one PaymentInstructionInformation4 per sequence type, in the
        /// order the types first appear. Each lot takes its creditor data from its own first row.
        /// Per-lot sums feed the group totals, and EndToEndIds are checked for duplicates across
        /// all lots.
        /// </summary>
        private void BuildDirectDebit(DataTable table, DateTime? presentationDate, SepaFileResult result)
        {
            List<DataRow> rows = FiltrerLignes(table, true, result);
            if (rows == null)
                return;
            if (rows.Count == 0)
            {
                result.IsEmpty = true;
                result.Warnings.Add("Aucune operation exploitable : le fichier n'a pas ete genere.");
                return;
            }

            ControlerEnTete(table, true, result);
            if (result.Errors.Count > 0)
                return;

            DataRow h = rows[0];

            // Same timestamp pattern as the transfers. "PRELEVEMENT DU " (15 characters) plus the
            // 17-character timestamp gives 32 characters, within the limit of 35.
            DateTime now = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            // Horodatage à la milliseconde près - voir BuildCreditTransferV03.
            string msgId = Trunc("PRELEVEMENT DU " + now.ToString("yyyyMMddHHmmssfff"), 35);
            result.MessageId = msgId;

            var doc = new SepaSharp.Pain008V02.Document();
            var dd = new SepaSharp.Pain008V02.CustomerDirectDebitInitiationV02();
            doc.CstmrDrctDbtInitn = dd;

            var grp = new SepaSharp.Pain008V02.GroupHeader39();
            grp.MsgId = msgId;
            grp.CreDtTm = now;
            grp.InitgPty = new SepaSharp.Pain008V02.PartyIdentification32();
            grp.InitgPty.Nm = Trunc(Sepa(GetString(h, "NomSociete")), 140);

            // The SIRET goes into OrgId/Othr only when non-blank after cleaning; otherwise
            // InitgPty has no Id.
            string siret = Sepa(GetString(h, "NumSiret")).Trim();
            if (siret.Length > 0)
            {
                grp.InitgPty.Id = new SepaSharp.Pain008V02.Party6Choice();
                grp.InitgPty.Id.OrgId = new SepaSharp.Pain008V02.OrganisationIdentification4();
                var genId = new SepaSharp.Pain008V02.GenericOrganisationIdentification1();
                genId.Id = Trunc(siret, 35);
                grp.InitgPty.Id.OrgId.Othr = new[] { genId };
            }

            dd.GrpHdr = grp;

            // --- Un PmtInf par séquence (FRST / RCUR / FNAL / OOFF) ---
            var orderedSeq = new List<string>();
            // Groups rows by sequence type while orderedSeq keeps first-appearance order. For
            // example, rows RCUR, FRST, RCUR give two lots: RCUR with two rows first, then FRST.
            var bySeq = new Dictionary<string, List<DataRow>>();
            foreach (DataRow row in rows)
            {
                // With ForceRcur every row lands in a single RCUR lot, whatever TypePrel holds.
                string seq = Options.ForceRcur ? "RCUR" : DecodeSeqType(GetString(row, "TypePrel"));
                if (!bySeq.ContainsKey(seq))
                {
                    orderedSeq.Add(seq);
                    bySeq[seq] = new List<DataRow>();
                }
                bySeq[seq].Add(row);
            }

            // Both checks look at every table row. Only the first row of each lot is used for the
            // creditor account and ICS, so differing values would be silently merged.
            WarnIfMixed(table, "IBANlot", "compte crediteur (IBANlot)", result);
            WarnIfMixed(table, "PrvtId_Othr_Id", "ICS (PrvtId_Othr_Id)", result);

            var pmtInfList = new List<SepaSharp.Pain008V02.PaymentInstructionInformation4>();
            int totalTx = 0;
            decimal totalSum = 0m;
            // Shared by every lot and case-insensitive, so "ab-1" in FRST and "AB-1" in RCUR count
            // as duplicates. Values are compared after Sepa cleaning and truncation to 35
            // characters.
            var seenEndToEnd = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            foreach (string seq in orderedSeq)
            {
                var seqRows = bySeq[seq];
                // The first row of the sequence supplies PmtInfId, the date, the creditor, the
                // account, the agent, the charge bearer and the ICS for the whole lot.
                DataRow hLot = seqRows[0];

                var pmt = new SepaSharp.Pain008V02.PaymentInstructionInformation4();
                // The sequence suffix makes each lot's PmtInfId distinct. For example, "LOT42" and
                // FRST give "LOT42-FRST". A 32-character base plus "-FRST" is 37 characters, so it
                // is cut to 35 and loses "ST", hence the warning.
                string pmtInfId = GetString(hLot, "PmtInfId") + "-" + seq;
                if (pmtInfId.Length > 35)
                    result.Warnings.Add("Lot " + seq + " : PmtInfId '" + pmtInfId + "' depasse 35 caracteres et a ete tronque ; raccourcissez le numero de lot (le suffixe -" + seq + " est ajoute).");
                pmt.PmtInfId = Trunc(pmtInfId, 35);
                pmt.PmtMtd = SepaSharp.Pain008V02.PaymentMethod2Code.DD;
                pmt.BtchBookg = Options.BatchBooking;
                pmt.BtchBookgSpecified = true;
                pmt.PmtTpInf = new SepaSharp.Pain008V02.PaymentTypeInformation20();
                pmt.PmtTpInf.SvcLvl = new SepaSharp.Pain008V02.ServiceLevel8Choice();
                // In pain.008 the service level comes from the options only. The
                // PmtTpInf_SvcLvl_Cd column is used as the local instrument code (CORE or B2B),
                // cut to 35 characters.
                pmt.PmtTpInf.SvcLvl.Cd = Trunc(Options.ServiceLevelCode, 4);
                pmt.PmtTpInf.LclInstrm = new SepaSharp.Pain008V02.LocalInstrument2Choice();
                pmt.PmtTpInf.LclInstrm.Cd = Trunc(DefaultIfEmpty(GetString(hLot, "PmtTpInf_SvcLvl_Cd"), "CORE"), 35);

                SepaSharp.Pain008V02.SequenceType1Code seqCode;
                // The sequence keys are produced by DecodeSeqType, so they are one of the four
                // enum names; RCUR is the fallback.
                if (!Enum.TryParse<SepaSharp.Pain008V02.SequenceType1Code>(seq, out seqCode))
                    seqCode = SepaSharp.Pain008V02.SequenceType1Code.RCUR;
                pmt.PmtTpInf.SeqTp = seqCode;
                pmt.PmtTpInf.SeqTpSpecified = true;

                // An explicit presentation date overrides the DateTransaction column for every lot
                // and drops its time part.
                pmt.ReqdColltnDt = presentationDate.HasValue ? presentationDate.Value.Date : GetDate(hLot, "DateTransaction", now.Date);
                ControlerDateRemise(pmt.ReqdColltnDt, "Lot " + seq, result);
                pmt.Cdtr = new SepaSharp.Pain008V02.PartyIdentification32();
                pmt.Cdtr.Nm = Trunc(Sepa(GetString(hLot, "NomSociete")), 140);
                pmt.CdtrAcct = new SepaSharp.Pain008V02.CashAccount16();
                pmt.CdtrAcct.Id = new SepaSharp.Pain008V02.AccountIdentification4Choice();
                pmt.CdtrAcct.Id.IBAN = CleanIban(GetString(hLot, "IBANlot"));
                pmt.CdtrAgt = new SepaSharp.Pain008V02.BranchAndFinancialInstitutionIdentification4();
                // The context names the lot and its first row, so a NOTPROVIDED warning on the
                // creditor agent can be located.
                pmt.CdtrAgt.FinInstnId = FinInstDD(GetString(hLot, "BIClot"), result, "Lot " + seq + " " + RefLigne(hLot) + "CdtrAgt");
                SepaSharp.Pain008V02.ChargeBearerType1Code chrgBr;
                if (Enum.TryParse<SepaSharp.Pain008V02.ChargeBearerType1Code>(GetString(hLot, "ChrgBr"), out chrgBr))
                {
                    pmt.ChrgBr = chrgBr;
                    pmt.ChrgBrSpecified = true;
                }

                // The creditor scheme identifier is emitted only when the lot's first row has a
                // non-blank ICS. The scheme name defaults to "SEPA".
                string ics = Sepa(GetString(hLot, "PrvtId_Othr_Id")).Trim();
                if (ics.Length > 0)
                {
                    pmt.CdtrSchmeId = new SepaSharp.Pain008V02.PartyIdentification32();
                    pmt.CdtrSchmeId.Id = new SepaSharp.Pain008V02.Party6Choice();
                    pmt.CdtrSchmeId.Id.PrvtId = new SepaSharp.Pain008V02.PersonIdentification5();
                    var othr = new SepaSharp.Pain008V02.GenericPersonIdentification1();
                    othr.Id = Trunc(ics, 35);
                    othr.SchmeNm = new SepaSharp.Pain008V02.PersonIdentificationSchemeName1Choice();
                    othr.SchmeNm.Prtry = Trunc(DefaultIfEmpty(GetString(hLot, "PrvtId_Othr_SchemeNm_Prtry"), "SEPA"), 35);
                    pmt.CdtrSchmeId.Id.PrvtId.Othr = new[] { othr };
                }
                else
                {
                    // This per-lot warning is added even when ControlerEnTete already warned about
                    // the table's first row.
                    result.Warnings.Add("Lot " + seq + " " + RefLigne(hLot) + ": ICS (Bank_ICS) absent - CdtrSchmeId omis ; les banques l'exigent en general.");
                }

                var txList = new List<SepaSharp.Pain008V02.DirectDebitTransactionInformation9>();
                decimal pmtSum = 0m;

                foreach (DataRow row in seqRows)
                {
                    _ligneEnCours = row;
                    // Direct debits have no multi-currency path: every amount is read from
                    // Amt_InstdAmt and rounded to the scheme currency.
                    string ccy = Options.SchemeCurrency;
                    decimal amount = Round(GetDecimal(row, "Amt_InstdAmt"), ccy);

                    var tx = new SepaSharp.Pain008V02.DirectDebitTransactionInformation9();
                    tx.PmtId = new SepaSharp.Pain008V02.PaymentIdentification1();
                    tx.PmtId.EndToEndId = Trunc(Sepa(GetString(row, "PmtId_EndToEndID")), 35);

                    // An empty EndToEndId only warns here; such a row reaches this point only
                    // under the Warn policy, since FiltrerLignes flags it.
                    if (string.IsNullOrEmpty(tx.PmtId.EndToEndId))
                    {
                        result.Warnings.Add(RefLigne(row) + "Transaction depourvue d'EndToEndId - vous ne pourrez pas identifier l'operation dans le compte rendu de rejet pain.002.");
                    }
                    else if (seenEndToEnd.ContainsKey(tx.PmtId.EndToEndId))
                    {
                        // The counter is incremented, but only the key's presence drives the
                        // warning.
                        seenEndToEnd[tx.PmtId.EndToEndId]++;
                        result.Warnings.Add(RefLigne(row) + "EndToEndId en double : '" + tx.PmtId.EndToEndId + "'. Il doit etre unique par transaction, sinon vous ne pourrez pas rattacher un rejet et la banque peut refuser le fichier comme doublon.");
                    }
                    else
                    {
                        seenEndToEnd[tx.PmtId.EndToEndId] = 1;
                    }

                    tx.InstdAmt = new SepaSharp.Pain008V02.ActiveOrHistoricCurrencyAndAmount();
                    tx.InstdAmt.Ccy = ccy;
                    tx.InstdAmt.Value = amount;

                    tx.DrctDbtTx = new SepaSharp.Pain008V02.DirectDebitTransaction6();
                    tx.DrctDbtTx.MndtRltdInf = new SepaSharp.Pain008V02.MandateRelatedInformation6();
                    // An empty RUM becomes null, so MndtId is left out rather than written as an
                    // empty element.
                    tx.DrctDbtTx.MndtRltdInf.MndtId = NullSiVide(Trunc(Sepa(GetString(row, "Mandat")), 35));

                    // DateTime.MinValue stands for "no usable date": a missing column, null, or
                    // unparsable text all skip DtOfSgntr.
                    DateTime signDate = GetDate(row, "DteSign", DateTime.MinValue);
                    if (signDate != DateTime.MinValue)
                    {
                        tx.DrctDbtTx.MndtRltdInf.DtOfSgntr = signDate;
                        tx.DrctDbtTx.MndtRltdInf.DtOfSgntrSpecified = true;
                    }
                    else if (tx.DrctDbtTx.MndtRltdInf.MndtId != null && tx.DrctDbtTx.MndtRltdInf.MndtId.Length > 0)
                    {
                        result.Warnings.Add(RefLigne(row) + "Transaction " + tx.PmtId.EndToEndId + " : DtOfSgntr absent alors que MndtId est present (DteSign NULL). Les banques rejettent l'operation - renseignez la date de signature du mandat.");
                    }

                    // Modification du mandat : ancienne RUM et/ou ancien IBAN.
                    string oldMandat = GetString(row, "Temp_OLD_Mandat").Trim();
                    string newMandat = GetString(row, "Mandat").Trim();
                    string oldIban = GetString(row, "Temp_OLD_IBAN").Trim();
                    string newIban = GetString(row, "IBANtrx").Trim();
                    // A blank old RUM never counts as an amendment.
                    bool amendMandat = oldMandat.Length > 0 && oldMandat != newMandat;
                    bool amendIban = oldIban.Length > 0 && CleanIban(oldIban) != CleanIban(newIban);
                    // Amendment details are written only when the option is on and at least one of
                    // the RUM or the IBAN really changed.
                    if (Options.EmitMandateAmendments && (amendMandat || amendIban))
                    {
                        tx.DrctDbtTx.MndtRltdInf.AmdmntInd = true;
                        tx.DrctDbtTx.MndtRltdInf.AmdmntIndSpecified = true;
                        var amdDtls = new SepaSharp.Pain008V02.AmendmentInformationDetails6();
                        if (amendMandat)
                        {
                            // The old RUM is cleaned like the new one. If cleaning leaves nothing,
                            // OrgnlMndtId is omitted and only a warning records it.
                            string oMdId = Trunc(Sepa(oldMandat), 35);
                            if (oMdId.Length > 0) amdDtls.OrgnlMndtId = oMdId;
                            else result.Warnings.Add(RefLigne(row) + "ancienne RUM composee uniquement de caracteres non autorises : OrgnlMndtId omis.");
                        }
                        // OrgnlDbtrAcct is filled only when the IBAN changed: a change of RUM alone
                        // leaves it out. When the old IBAN is not valid, SMNDA is written as Othr/Id
                        // in its place.
                        if (amendIban)
                        {
                            amdDtls.OrgnlDbtrAcct = new SepaSharp.Pain008V02.CashAccount16();
                            amdDtls.OrgnlDbtrAcct.Id = new SepaSharp.Pain008V02.AccountIdentification4Choice();
                        }
                        string oIban = CleanIban(oldIban);
                        // When the old IBAN fails the format check, or the checksum check when
                        // enabled, SMNDA is written instead. An unchanged IBAN leaves ibanOK
                        // false, so neither branch below runs.
                        bool ibanOK = amendIban && IbanBienForme(oIban) && (!Options.ValidateIbanChecksum || IbanCleValide(oIban));
                        if (amendIban && !ibanOK)
                            result.Warnings.Add(RefLigne(row) + "ancien IBAN '" + oIban + "' mal forme : remplace par SMNDA (sinon fichier invalide).");
                        if (ibanOK)
                        {
                            amdDtls.OrgnlDbtrAcct.Id.IBAN = oIban;
                        }
                        else if (amendIban)
                        {
                            amdDtls.OrgnlDbtrAcct.Id.Othr = new SepaSharp.Pain008V02.GenericAccountIdentification1();
                            amdDtls.OrgnlDbtrAcct.Id.Othr.Id = "SMNDA";
                        }
                        tx.DrctDbtTx.MndtRltdInf.AmdmntInfDtls = amdDtls;
                    }

                    tx.DbtrAgt = new SepaSharp.Pain008V02.BranchAndFinancialInstitutionIdentification4();
                    tx.DbtrAgt.FinInstnId = FinInstDD(GetString(row, "BICtrx"), result, RefLigne(row) + "DbtrAgt " + tx.PmtId.EndToEndId);
                    tx.Dbtr = new SepaSharp.Pain008V02.PartyIdentification32();
                    tx.Dbtr.Nm = Trunc(Sepa(GetString(row, "NomTiers")), 140);

                    // The country comes from the column named in Options.DebtorCountryColumn. A
                    // blank value falls back to Options.DebtorCountryCode.
                    string dbtrCountry = DefaultIfEmpty(GetString(row, Options.DebtorCountryColumn), Options.DebtorCountryCode);

                    // AddressDD ignores the country when deciding emptiness. A row with a country
                    // but no postal code, town or line gets no PstlAdr.
                    tx.Dbtr.PstlAdr = AddressDD(
                        GetString(row, "PstCd"),
                        GetString(row, "TwnNm"),
                        dbtrCountry,
                        GetString(row, "AdrLine"));

                    tx.DbtrAcct = new SepaSharp.Pain008V02.CashAccount16();
                    tx.DbtrAcct.Id = new SepaSharp.Pain008V02.AccountIdentification4Choice();
                    tx.DbtrAcct.Id.IBAN = CleanIban(GetString(row, "IBANtrx"));
                    tx.RmtInf = new SepaSharp.Pain008V02.RemittanceInformation5();
                    tx.RmtInf.Ustrd = UstrdOuNull(GetString(row, "RmtInf_Ustrd"));

                    txList.Add(tx);
                    // Amounts are already rounded to the scheme currency, so pmtSum matches the
                    // values written in the lot.
                    pmtSum += amount;
                }

                pmt.DrctDbtTxInf = txList.ToArray();
                pmt.NbOfTxs = txList.Count.ToString(CultureInfo.InvariantCulture);
                // The rounding repeats the per-amount rule and keeps CtrlSum at the currency's
                // decimal count.
                pmt.CtrlSum = Round(pmtSum, Options.SchemeCurrency);
                pmt.CtrlSumSpecified = true;

                pmtInfList.Add(pmt);
                totalTx += txList.Count;
                // The unrounded lot sums accumulate into the file total, which is rounded once for
                // the header and once for the result.
                totalSum += pmtSum;
            }

            dd.PmtInf = pmtInfList.ToArray();
            grp.NbOfTxs = totalTx.ToString(CultureInfo.InvariantCulture);
            grp.CtrlSum = Round(totalSum, Options.SchemeCurrency);
            grp.CtrlSumSpecified = true;

            result.NbOfTxs = totalTx;
            result.CtrlSum = Round(totalSum, Options.SchemeCurrency);
            result.Xml = Serialize(doc, "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02");
        }

        #endregion

        #region Enregistrement et validation

        /// <summary>
        /// Écrit le résultat dans un fichier. Si un fichier du même nom existe déjà,
        /// il est archivé en <c>*.OLD</c>.
        /// </summary>
        public void SaveToFile(SepaFileResult result, string filePath, string suffix)
        {
            // Only a result that carries XML can be saved. An empty or failed generation throws
            // here instead of writing a blank file.
            if (string.IsNullOrEmpty(result.Xml))
                throw new InvalidOperationException("Aucun contenu XML a enregistrer.");

            // A bare file name has no directory part and is refused. The target directory must
            // already exist, since it is not created.
            string dir = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(dir))
                throw new InvalidOperationException("Le repertoire de prelevement/virement n'est pas parametre.");
            if (!Directory.Exists(dir))
                throw new DirectoryNotFoundException("Le repertoire " + dir + " n'existe pas.");

            string name = Path.GetFileNameWithoutExtension(filePath);
            string ext = Path.GetExtension(filePath);
            // The suffix goes before the extension. For example, "C:\out\prlv.xml" with suffix "A"
            // gives "C:\out\prlv_A.xml".
            if (!string.IsNullOrEmpty(suffix))
                name = name + "_" + suffix;
            string target = Path.Combine(dir, name + ext);

            if (File.Exists(target))
            {
                // The previous file is archived as name_dd_MM_yyyy_HH_mm_ss.OLD, with the original
                // extension dropped.
                string archive = Path.Combine(dir, name + "_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + ".OLD");
                // File.Copy without overwrite throws when the target exists, so a same-second
                // archive is deleted first.
                if (File.Exists(archive))
                    File.Delete(archive);
                File.Copy(target, archive);
                File.Delete(target);
            }

            // Written without a byte-order mark, matching the encoding Serialize declares.
            // FilePath is set only after the write succeeds.
            File.WriteAllText(target, result.Xml, new UTF8Encoding(false));
            result.FilePath = target;
        }

        /// <summary>
        /// Valide le fichier généré contre un XSD (pain.001 ou pain.008).
        /// </summary>
        /// <returns>Liste des erreurs de schéma - vide si conforme.</returns>
        public static List<string> ValidateAgainstXsd(string xml, string xsdPath, string targetNamespace)
        {
            // Validation problems of every severity, warnings included, are collected as
            // "Severity: message" lines. The handler is attached, so they are not thrown.
            var errors = new List<string>();
            var settings = new XmlReaderSettings();
            settings.Schemas.Add(targetNamespace, xsdPath);
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += delegate(object s, ValidationEventArgs e)
            {
                errors.Add(e.Severity + ": " + e.Message);
            };

            using (var sr = new StringReader(xml))
            using (var reader = XmlReader.Create(sr, settings))
            {
                // Reading to the end drives validation over the whole document. Well-formedness
                // errors still surface as an XmlException rather than as list entries.
                while (reader.Read()) { }
            }
            return errors;
        }

        #endregion

        #region Outils de mise en page

        /// <summary>
        /// Currencies rounded to whole units. Any other code, including null or blank, gets 2
        /// decimals.
        /// </summary>
        private static readonly string[] ZeroDecimalCurrencies = new string[] { "XPF", "XAF", "XOF", "JPY", "KRW", "CLP", "ISK", "VND", "VUV", "PYG", "RWF", "UGX", "DJF", "GNF", "KMF", "BIF" };

        /// Devise et montant d'une transaction - en tenant compte de la
        /// multi-devise quand elle est activée.
        private void ResolveAmount(DataRow row, out string ccy, out decimal amount)
        {
            // Defaults to Options.DefaultCurrency with Amt_InstdAmt. With MultiCurrency on, a
            // non-blank vir_devise_code replaces the currency, and any currency other than the
            // default (case-insensitive) takes its amount from Amt_InstdAmt_dev. For example,
            // default EUR and a row in XPF read the XPF amount.
            ccy = Options.DefaultCurrency;
            amount = GetDecimal(row, "Amt_InstdAmt");
            if (!Options.MultiCurrency)
                return;

            string rowCcy = GetString(row, "vir_devise_code").Trim();
            if (rowCcy.Length > 0)
                ccy = rowCcy;
            if (!string.Equals(ccy, Options.DefaultCurrency, StringComparison.OrdinalIgnoreCase))
                amount = GetDecimal(row, "Amt_InstdAmt_dev");
        }

        /// <summary>
        /// Collects every problem of a direct-debit row rather than stopping at the first one.
        /// FiltrerLignes joins them into one message. An empty list means the row is kept.
        /// </summary>
        private List<string> ControlerLignePrelevement(DataRow row)
        {
            var problemes = new List<string>();

            // The IBAN checks go from coarse to fine: absent, then badly formed, then a wrong
            // checksum only when ValidateIbanChecksum is set. A row reports at most one IBAN
            // problem.
            string iban = CleanIban(GetString(row, "IBANtrx"));
            if (iban.Length == 0)
                problemes.Add("IBAN du debiteur absent (rend le fichier ENTIER invalide)");
            else if (!IbanBienForme(iban))
                problemes.Add("IBAN du debiteur mal forme : '" + iban + "'");
            else if (Options.ValidateIbanChecksum && !IbanCleValide(iban))
                problemes.Add("IBAN du debiteur : cle de controle incorrecte '" + iban + "'");

            if (Sepa(GetString(row, "NomTiers")).Trim().Length == 0)
                problemes.Add("nom du debiteur absent");
            if (Sepa(GetString(row, "PmtId_EndToEndID")).Trim().Length == 0)
                problemes.Add("EndToEndId absent (rejet non rattachable)");
            // The raw column value is checked, before rounding to the scheme currency.
            if (GetDecimal(row, "Amt_InstdAmt") <= 0m)
                problemes.Add("montant nul ou negatif");

            // Mandate data is required only when the option says so. Otherwise BuildDirectDebit
            // only warns when a RUM has no signature date.
            if (Options.RequireMandateData)
            {
                if (Sepa(GetString(row, "Mandat")).Trim().Length == 0)
                    problemes.Add("RUM (Mandat) absente - obligatoire selon les regles SEPA/COPS");
                if (GetDate(row, "DteSign", DateTime.MinValue) == DateTime.MinValue)
                    problemes.Add("date de signature du mandat absente (DteSign)");
            }
            return problemes;
        }

        /// <summary>
        /// Same structure as the direct-debit check, but the amount goes through ResolveAmount, so
        /// the value tested is the one the transfer will carry.
        /// </summary>
        private List<string> ControlerLigneVirement(DataRow row)
        {
            var problemes = new List<string>();

            string iban = CleanIban(GetString(row, "IBANtrx"));
            if (iban.Length == 0)
                problemes.Add("IBAN du beneficiaire absent (rend le fichier ENTIER invalide)");
            else if (!IbanBienForme(iban))
                problemes.Add("IBAN du beneficiaire mal forme : '" + iban + "'");
            else if (Options.ValidateIbanChecksum && !IbanCleValide(iban))
                problemes.Add("IBAN du beneficiaire : cle de controle incorrecte '" + iban + "'");

            if (Sepa(GetString(row, "NomTiers")).Trim().Length == 0)
                problemes.Add("nom du beneficiaire absent");
            if (Sepa(GetString(row, "PmtId_EndToEndID")).Trim().Length == 0)
                problemes.Add("EndToEndId absent (rejet non rattachable)");

            string ccy;
            decimal montant;
            ResolveAmount(row, out ccy, out montant);
            if (montant <= 0m)
                problemes.Add("montant nul ou negatif");

            return problemes;
        }

        /// <summary>
        /// Applique la politique InvalidRows : ligne ecartee (defaut), presente quand meme (Warn),
        /// ou blocage de la generation au premier probleme (Fail).
        /// </summary>
        private List<DataRow> FiltrerLignes(DataTable table, bool prelevement, SepaFileResult result)
        {
            // Applies Options.InvalidRows to each row. Fail records an error and drops the row;
            // Warn keeps the row with a warning; any other value records the row in ExcludedRows
            // with its reasons and a warning. Kept rows stay in table order.
            var ok = new List<DataRow>();

            foreach (DataRow row in table.Rows)
            {
                List<string> problemes = prelevement
                    ? ControlerLignePrelevement(row)
                    : ControlerLigneVirement(row);

                if (problemes.Count == 0)
                {
                    ok.Add(row);
                    continue;
                }

                string libelle = RefLigne(row) + "ligne inexploitable : " + string.Join(" ; ", problemes.ToArray());

                switch (Options.InvalidRows)
                {
                    case InvalidRowHandling.Fail:
                        result.Errors.Add(libelle);
                        break;

                    case InvalidRowHandling.Warn:
                        result.Warnings.Add(libelle + " - conservee malgre tout : la banque refusera la remise.");
                        ok.Add(row);
                        break;

                    default:
                        var exclue = new SepaExcludedRow();
                        exclue.Row = row;
                        exclue.Reference = RefLigne(row);
                        exclue.Reasons = problemes;
                        result.ExcludedRows.Add(exclue);
                        result.Warnings.Add(libelle + " - operation ECARTEE du fichier : ne la marquez pas comme presentee, elle doit etre corrigee puis representee.");
                        break;
                }
            }

            // Under Fail, the summary counts every error on the result, then null tells the
            // builder to stop.
            if (Options.InvalidRows == InvalidRowHandling.Fail && result.Errors.Count > 0)
            {
                result.Errors.Add("Generation abandonnee : " + result.Errors.Count + " ligne(s) inexploitable(s) et InvalidRows = Fail.");
                return null;
            }
            return ok;
        }

        /// <summary>
        /// Controles des champs de l'entete - toutes les lignes, pas seulement la premiere.
        /// Ce qui est invalide rend le fichier ENTIER irrecevable : on l'indique explicitement.
        /// </summary>
        private void ControlerEnTete(DataTable table, bool prelevement, SepaFileResult result)
        {
            // Runs over all table rows, numbering them from 1. When a row has no client or
            // contract reference, its position ("Ligne 3 : ") identifies it.
            string cote = prelevement ? "creancier" : "donneur d'ordre";
            int index = 0;
            foreach (DataRow row in table.Rows)
            {
                index++;
                string ref_ = RefLigne(row);
                if (ref_.Length == 0) ref_ = "Ligne " + index + " : ";

                if (Sepa(GetString(row, "NomSociete")).Trim().Length == 0)
                    result.Errors.Add(ref_ + "nom du " + cote + " (NomSociete) absent ou compose uniquement de caracteres non autorises : le fichier entier serait invalide.");

                string iban = CleanIban(GetString(row, "IBANlot"));
                if (iban.Length == 0)
                    result.Errors.Add(ref_ + "IBAN du compte " + cote + " (IBANlot) absent : le fichier entier serait invalide.");
                else if (!IbanBienForme(iban))
                    result.Errors.Add(ref_ + "IBAN du compte " + cote + " (IBANlot) mal forme : '" + iban + "'.");
                else if (Options.ValidateIbanChecksum && !IbanCleValide(iban))
                    result.Errors.Add(ref_ + "IBAN du compte " + cote + " (IBANlot) : cle de controle incorrecte '" + iban + "'.");

                // Spaces are removed before the check. A blank BIClot passes here, because
                // FinInstV03/V02/DD then write NOTPROVIDED.
                string bic = (GetString(row, "BIClot") ?? "").Replace(" ", "").Trim().ToUpperInvariant();
                if (bic.Length > 0 && !BicBienForme(bic))
                    result.Errors.Add(ref_ + "BIC du compte " + cote + " (BIClot) mal forme : '" + bic + "'. Laissez la colonne vide plutot qu'une valeur invalide (NOTPROVIDED sera emis).");

                string svcLvl = GetString(row, "PmtTpInf_SvcLvl_Cd").Trim();
                // Direct debits use this column as the 35-character local instrument code;
                // transfers use it as the 4-character service level.
                int svcMax = prelevement ? 35 : 4;
                if (svcLvl.Length > svcMax)
                    result.Errors.Add(ref_ + "PmtTpInf_SvcLvl_Cd depasse " + svcMax + " caracteres ('" + svcLvl + "') : valeur attendue " + (prelevement ? "CORE ou B2B" : "SEPA") + ".");

                if (prelevement)
                {
                    string prtry = GetString(row, "PrvtId_Othr_SchemeNm_Prtry").Trim();
                    if (prtry.Length > 35)
                        result.Errors.Add(ref_ + "PrvtId_Othr_SchemeNm_Prtry depasse 35 caracteres : la valeur attendue est SEPA.");
                }
            }

            // Reads the first raw row of the table, not the first retained one.
            if (prelevement && Sepa(GetString(table.Rows[0], "PrvtId_Othr_Id")).Trim().Length == 0)
                result.Warnings.Add("ICS (PrvtId_Othr_Id) absent : CdtrSchmeId ne sera pas emis. Les banques l'exigent pour les prelevements.");

            // The option feeds the 4-character service-level code of every format, so a longer
            // value stops generation for both transfers and direct debits.
            if (Options.ServiceLevelCode != null && Options.ServiceLevelCode.Length > 4)
                result.Errors.Add("Options.ServiceLevelCode depasse 4 caracteres ('" + Options.ServiceLevelCode + "') : SEPA attendu.");
        }

        /// <summary>Date de remise absente, invraisemblable, passee ou samedi/dimanche -> avertissement.</summary>
        private void ControlerDateRemise(DateTime date, string contexte, SepaFileResult result)
        {
            // Only one warning is produced per date, checked in order: implausible (MinValue or
            // before 2000), past, more than 6 months ahead, then weekend. For example, a past
            // Saturday reports only "dans le passe".
            if (date == DateTime.MinValue || date.Year < 2000)
            {
                result.Warnings.Add(contexte + " : date de remise invraisemblable (" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ") - verifiez la colonne DateTransaction.");
                return;
            }
            // DateTime.Today is local and date-only. A date equal to today is neither past nor
            // future, and only the weekend check can still apply.
            DateTime today = DateTime.Today;
            if (date < today)
                result.Warnings.Add(contexte + " : date de remise dans le passe (" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ") - la banque la rejettera.");
            else if (date > today.AddMonths(6))
                result.Warnings.Add(contexte + " : date de remise a plus de 6 mois (" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ") - verifiez la donnee.");
            else if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
                result.Warnings.Add(contexte + " : date de remise un " + (date.DayOfWeek == DayOfWeek.Saturday ? "samedi" : "dimanche") + " (" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ") - reportez-la sur un jour ouvre bancaire.");
        }

        /// <summary>
        /// SWIFT BIC : 8 ou 11 caracteres - 4 lettres d'institution, 2 lettres de
        /// pays, 2 caracteres alphanumeriques de localisation, puis (BIC-11) 3
        /// caracteres alphanumeriques de branche facultative.
        /// </summary>
        public static bool BicBienForme(string bic)
        {
            // After removing spaces and upper-casing, the length must be 8 or 11. The first six
            // characters must be A–Z (institution plus country), and the rest must be letters or
            // digits.
            bic = (bic ?? "").Replace(" ", "").Trim().ToUpperInvariant();
            if (bic.Length != 8 && bic.Length != 11)
                return false;
            for (int i = 0; i < 6; i++)
                if (bic[i] < 'A' || bic[i] > 'Z')
                    return false;
            for (int i = 6; i < bic.Length; i++)
                if (!char.IsLetterOrDigit(bic[i]))
                    return false;
            return true;
        }

        /// <summary>ISO 3166-1 alpha-2 : 2 lettres majuscules.</summary>
        public static bool PaysBienForme(string pays)
        {
            // Trimmed and upper-cased first, so " fr" passes as FR.
            pays = (pays ?? "").Trim().ToUpperInvariant();
            if (pays.Length != 2) return false;
            return pays[0] >= 'A' && pays[0] <= 'Z' && pays[1] >= 'A' && pays[1] <= 'Z';
        }

        /// <summary>IBAN : 2 lettres, 2 chiffres (cle), puis jusqu'a 30 caracteres alphanumeriques - longueur totale 5..34.</summary>
        public static bool IbanBienForme(string iban)
        {
            // Checks the shape only: 5 to 34 characters, two letters, two digits, then letters or
            // digits. The mod-97 key is checked separately by IbanCleValide.
            iban = (iban ?? "").Replace(" ", "").Trim().ToUpperInvariant();
            if (iban.Length < 5 || iban.Length > 34) return false;
            if (!char.IsLetter(iban[0]) || !char.IsLetter(iban[1])) return false;
            if (!char.IsDigit(iban[2]) || !char.IsDigit(iban[3])) return false;
            for (int i = 4; i < iban.Length; i++)
                if (!char.IsLetterOrDigit(iban[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Cle de controle IBAN (mod 97, norme ISO 7064) : le nombre forme par
        /// (BBAN + pays + 2 chiffres de controle) doit etre congru a 1 modulo 97.
        /// Detecte les fautes de saisie les plus courantes (chiffres permutes,
        /// caractere errone) que le seul controle de forme laisserait passer.
        /// </summary>
        public static bool IbanCleValide(string iban)
        {
            // Moves the country code and check digits to the end, then computes the remainder mod
            // 97 character by character, so no big number is needed.
            iban = (iban ?? "").Replace(" ", "").Trim().ToUpperInvariant();
            if (!IbanBienForme(iban)) return false;
            string retourne = iban.Substring(4) + iban.Substring(0, 4);
            int reste = 0;
            foreach (char c in retourne)
            {
                int val;
                if (c >= '0' && c <= '9') val = c - '0';
                else if (c >= 'A' && c <= 'Z') val = c - 'A' + 10;
                else return false;
                // A digit appends one decimal place (×10) and a letter appends its two-digit value
                // A=10..Z=35 (×100). For example, "12FR" goes 1, 12, then (1200+15)%97=51, then
                // (5100+27)%97=83. Because the remainder stays below 97, the products fit in an
                // int.
                reste = (val < 10) ? (reste * 10 + val) % 97 : (reste * 100 + val) % 97;
            }
            return reste == 1;
        }

        /// <summary>
        /// Référence de la ligne pour les anomalies, lue dans les colonnes
        /// Options.ClientNumberColumn et Options.ContractNumberColumn :
        /// "[Client ... | Contrat ...] ", ou chaîne vide si aucune n'est renseignée.
        /// </summary>
        public string RefLigne(DataRow row)
        {
            // The format is "[Client C12 | Contrat K7] ", or "[Client C12] " when only one value
            // is present. The trailing space lets callers append the message directly.
            if (row == null) return "";
            string client = GetString(row, Options.ClientNumberColumn).Trim();
            string contrat = GetString(row, Options.ContractNumberColumn).Trim();
            if (client.Length == 0 && contrat.Length == 0) return "";
            var sb = new StringBuilder("[");
            if (client.Length > 0) sb.Append("Client ").Append(client);
            if (client.Length > 0 && contrat.Length > 0) sb.Append(" | ");
            if (contrat.Length > 0) sb.Append("Contrat ").Append(contrat);
            sb.Append("] ");
            return sb.ToString();
        }

        /// <summary>
        /// La DataSet d'extraction peut contenir des operations appartenant a
        /// plusieurs comptes - typiquement deux COPS (Polynesie
        /// et Nouvelle-Caledonie), systemes interbancaires distincts -, mais un
        /// fichier SEPA ne porte qu'UN compte : seule la premiere valeur
        /// de la colonne est retenue dans l'entete pour toutes les operations.
        /// </summary>
        private void WarnIfMixed(DataTable table, string column, string label, SepaFileResult r)
        {
            // Values are compared after removing spaces and upper-casing, and blanks are ignored,
            // so "FR76 1" and "fr761" count as one value. The first row holding each value
            // supplies the example reference in the warning.
            if (!table.Columns.Contains(column))
                return;
            var valeurs = new List<string>();
            var exemples = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in table.Rows)
            {
                string v = GetString(row, column).Replace(" ", "").Trim().ToUpperInvariant();
                if (v.Length == 0)
                    continue;
                if (!valeurs.Contains(v))
                {
                    valeurs.Add(v);
                    exemples[v] = RefLigne(row);
                }
            }
            if (valeurs.Count <= 1)
                return;
            var libelle = new StringBuilder();
            foreach (string v in valeurs)
            {
                if (libelle.Length > 0) libelle.Append(" ; ");
                libelle.Append(v);
                string ref_ = exemples[v];
                if (ref_.Length > 0) libelle.Append(" ex. ").Append(ref_.Trim());
            }
            r.Warnings.Add("L'extraction contient " + valeurs.Count + " valeurs distinctes de " + label + " (" + libelle + "). Un fichier ne peut porter qu'un seul compte crediteur : seule la premiere valeur est retenue, les autres operations seraient rattachees au mauvais compte. Generez un fichier par compte (et par collectivite : COPS Polynesie et COPS Nouvelle-Caledonie sont deux systemes interbancaires distincts).");
        }

        /// <summary>Nombre de decimales d'une devise ISO 4217 (valeur interne).</summary>
        public static int DecimalsFor(string currency)
        {
            // Uses only the built-in zero-decimal list and ignores Options.CurrencyDecimals.
            currency = (currency ?? "").Trim().ToUpperInvariant();
            foreach (string c in ZeroDecimalCurrencies)
                if (c == currency) return 0;
            return 2;
        }

        /// <summary>
        /// Nombre de decimales d'une devise ISO 4217 : valeur de
        /// Options.CurrencyDecimals si elle y figure, sinon 0 pour les devises sans
        /// decimales (XPF, JPY, XOF, VND...) et 2 pour les autres.
        /// </summary>
        public int DecimalsForCurrency(string currency)
        {
            int d;
            // The lookup key is trimmed but not upper-cased, so matching depends on the comparer
            // the dictionary was built with. Codes not found fall through to DecimalsFor.
            if (Options.CurrencyDecimals != null && Options.CurrencyDecimals.TryGetValue((currency ?? "").Trim(), out d))
                return d;
            return DecimalsFor(currency);
        }

        /// <summary>Arrondit un montant selon les decimales de sa devise (valeur interne).</summary>
        public static decimal RoundFor(decimal amount, string currency)
        {
            // Uses the built-in list only. The instance method Round below applies the configured
            // overrides and is the one the builders use.
            return Math.Round(amount, DecimalsFor(currency));
        }

        /// <summary>Arrondit un montant selon les decimales de sa devise.</summary>
        public decimal Round(decimal amount, string currency)
        {
            // Math.Round defaults to banker's rounding: 2.345 with 2 decimals gives 2.34, and
            // 2.355 gives 2.36.
            return Math.Round(amount, DecimalsForCurrency(currency));
        }

        /// <summary>
        /// Avertit si une transaction declaree SEPA/NURG porte une devise autre
        /// que celle du schema - la banque rejette ce fichier.
        /// </summary>
        private void CheckSepaCurrency(string ccy, string svcLvl, string endToEndId, DataRow row, SepaFileResult r)
        {
            // There are three silent exits: the option is off, the currency equals SchemeCurrency
            // (case-insensitive), or the service level is neither SEPA nor NURG. Only a non-scheme
            // currency under a SEPA or NURG service level produces a warning.
            if (!Options.WarnOnNonEuroSepa)
                return;
            string sepaCcy = Options.SchemeCurrency;
            if (string.Equals(ccy, sepaCcy, StringComparison.OrdinalIgnoreCase))
                return;
            bool sepa = string.Equals(svcLvl, "SEPA", StringComparison.OrdinalIgnoreCase)
                || string.Equals(svcLvl, "NURG", StringComparison.OrdinalIgnoreCase);
            if (!sepa)
                return;
            r.Warnings.Add(RefLigne(row) + "Transaction " + endToEndId + " : devise " + ccy.ToUpperInvariant() + " avec SvcLvl=" + svcLvl + ". Le schema " + Options.Scheme.ToString().ToUpperInvariant() + " n'accepte que " + sepaCcy + " - les paiements dans une autre devise doivent etre extraits dans un fichier distinct.");
        }

        /// BIC valide -> <FinInstnId><BIC/> ; sinon valeur speciale SEPA
        /// NOTPROVIDED. Jamais de champ absent (oblige a la banque).
        private static SepaSharp.Pain001V03.FinancialInstitutionIdentification7 FinInstV03(string bic, SepaFileResult r, string ctx)
        {
            // A valid BIC goes into BIC. An empty or badly formed one becomes Othr/Id=NOTPROVIDED
            // with a warning prefixed by ctx, so the agent element is written in both cases.
            var fi = new SepaSharp.Pain001V03.FinancialInstitutionIdentification7();
            bic = (bic ?? "").Replace(" ", "").Trim().ToUpperInvariant();
            if (BicBienForme(bic))
            {
                fi.BIC = bic;
            }
            else
            {
                fi.Othr = new SepaSharp.Pain001V03.GenericFinancialIdentification1();
                fi.Othr.Id = "NOTPROVIDED";
                r.Warnings.Add(ctx + (bic.Length == 0
                    ? " : BIC absent -> Othr/Id=NOTPROVIDED."
                    : " : BIC mal forme '" + bic + "' -> Othr/Id=NOTPROVIDED (sinon fichier invalide)."));
            }
            return fi;
        }

        /// <summary>
        /// Same rule as FinInstV03, with the pain.008 types, for the creditor and debtor agents of
        /// direct debits.
        /// </summary>
        private static SepaSharp.Pain008V02.FinancialInstitutionIdentification7 FinInstDD(string bic, SepaFileResult r, string ctx)
        {
            var fi = new SepaSharp.Pain008V02.FinancialInstitutionIdentification7();
            bic = (bic ?? "").Replace(" ", "").Trim().ToUpperInvariant();
            if (BicBienForme(bic))
            {
                fi.BIC = bic;
            }
            else
            {
                fi.Othr = new SepaSharp.Pain008V02.GenericFinancialIdentification1();
                fi.Othr.Id = "NOTPROVIDED";
                r.Warnings.Add(ctx + (bic.Length == 0
                    ? " : BIC absent -> Othr/Id=NOTPROVIDED."
                    : " : BIC mal forme '" + bic + "' -> Othr/Id=NOTPROVIDED (sinon fichier invalide)."));
            }
            return fi;
        }

        /// <summary>
        /// The v02 form has no Othr, so NOTPROVIDED is written as PrtryId/Id instead.
        /// </summary>
        private static SepaSharp.Pain001V02.FinancialInstitutionIdentification5Choice FinInstV02(string bic, SepaFileResult r, string ctx)
        {
            var fi = new SepaSharp.Pain001V02.FinancialInstitutionIdentification5Choice();
            bic = (bic ?? "").Replace(" ", "").Trim().ToUpperInvariant();
            if (BicBienForme(bic))
            {
                fi.BIC = bic;
            }
            else
            {
                fi.PrtryId = new SepaSharp.Pain001V02.GenericIdentification3();
                fi.PrtryId.Id = "NOTPROVIDED";
                r.Warnings.Add(ctx + (bic.Length == 0
                    ? " : BIC absent -> PrtryId/Id=NOTPROVIDED (v02)."
                    : " : BIC mal forme '" + bic + "' -> PrtryId/Id=NOTPROVIDED (v02)."));
            }
            return fi;
        }

        /// <summary>
        /// Every part is Sepa-cleaned and trimmed. Null means all four parts are blank. The country
        /// is written only when it is two letters, and the single address line is cut to 70
        /// characters.
        /// </summary>
        private static SepaSharp.Pain001V03.PostalAddress6 AddressV03(string pstCd, string twnNm, string ctry, string adrLine)
        {
            pstCd = Sepa(pstCd).Trim(); twnNm = Sepa(twnNm).Trim();
            ctry = Sepa(ctry).Trim(); adrLine = Sepa(adrLine).Trim();
            if (pstCd.Length == 0 && twnNm.Length == 0 && ctry.Length == 0 && adrLine.Length == 0)
                return null;
            var a = new SepaSharp.Pain001V03.PostalAddress6();
            if (pstCd.Length > 0) a.PstCd = Trunc(pstCd, 16);
            if (twnNm.Length > 0) a.TwnNm = Trunc(twnNm, 35);
            if (PaysBienForme(ctry)) a.Ctry = ctry.ToUpperInvariant();
            if (adrLine.Length > 0) a.AdrLine = new[] { Trunc(adrLine, 70) };
            return a;
        }

        /// <summary>
        /// Unlike AddressV03, the country is not Sepa-cleaned and does not count toward emptiness.
        /// A debtor with only a country gets a null address.
        /// </summary>
        private SepaSharp.Pain008V02.PostalAddress6 AddressDD(string pstCd, string twnNm, string ctry, string adrLine)
        {
            pstCd = Sepa(pstCd).Trim(); twnNm = Sepa(twnNm).Trim();
            ctry = (ctry ?? "").Trim(); adrLine = Sepa(adrLine).Trim();
            if (pstCd.Length == 0 && twnNm.Length == 0 && adrLine.Length == 0)
                return null;
            var a = new SepaSharp.Pain008V02.PostalAddress6();
            if (pstCd.Length > 0) a.PstCd = Trunc(pstCd, 16);
            if (twnNm.Length > 0) a.TwnNm = Trunc(twnNm, 35);
            if (PaysBienForme(ctry)) a.Ctry = ctry.ToUpperInvariant();
            if (adrLine.Length > 0) a.AdrLine = new[] { Trunc(adrLine, 70) };
            return a;
        }

        /// <summary>
        /// Wraps the identifier as a single OrgId/Othr entry, cut to 35 characters.
        /// </summary>
        private static SepaSharp.Pain001V03.Party6Choice OrgIdOthrV03(string id)
        {
            var p = new SepaSharp.Pain001V03.Party6Choice();
            p.OrgId = new SepaSharp.Pain001V03.OrganisationIdentification4();
            var g = new SepaSharp.Pain001V03.GenericOrganisationIdentification1();
            g.Id = Trunc(id, 35);
            p.OrgId.Othr = new[] { g };
            return p;
        }

        /// <summary>
        /// Traduit le code SEPA interne (0=FRST, 1=RCUR, 2=FNAL, 3=OOFF) vers les
        /// valeurs du schema pain.008.001.02.
        /// </summary>
        public string DecodeSeqType(string typePrel)
        {
            // Accepts either the internal digit or the schema code itself. Anything else,
            // including blank, is treated as RCUR; for example, "3" and "OOFF" both give OOFF.
            if (Options.ForceRcur)
                return "RCUR";
            switch ((typePrel ?? "").Trim())
            {
                case "0": case "FRST": return "FRST";
                case "1": case "RCUR": return "RCUR";
                case "2": case "FNAL": return "FNAL";
                case "3": case "OOFF": return "OOFF";
                default: return "RCUR";
            }
        }

        /// <summary>
        /// Nettoie une chaîne pour le jeu de caractères autorisé par SEPA
        /// (a-z A-Z 0-9 / - ? : ( ) . , ' + et espace). Retire accents et caractères
        /// spéciaux que les banques refusent.
        /// </summary>
        public static string Sepa(string s)
        {
            // Maps each character to exactly one output character, so the length is preserved.
            // Listed accented letters keep their case without the accent; for example, "Société &
            // Fils" becomes "Societe   Fils". Any other character outside the allowed set, such as
            // 'ñ' or 'œ', becomes a space.
            if (string.IsNullOrEmpty(s)) return "";
            var sb = new StringBuilder(s.Length);
            foreach (char c0 in s)
            {
                char c = c0;
                switch (c)
                {
                    case 'à': case 'á': case 'â': case 'ã': case 'ä': case 'ă':
                    case 'À': case 'Á': case 'Â': case 'Ã': case 'Ä': case 'Ă':
                        c = char.IsUpper(c) ? 'A' : 'a'; break;
                    case 'è': case 'é': case 'ê': case 'ë':
                    case 'È': case 'É': case 'Ê': case 'Ë':
                        c = char.IsUpper(c) ? 'E' : 'e'; break;
                    case 'í': case 'î': case 'ï':
                    case 'Î': case 'Í': case 'Ï':
                        c = char.IsUpper(c) ? 'I' : 'i'; break;
                    case 'ó': case 'ô': case 'ö': case 'õ':
                    case 'Ó': case 'Ô': case 'Ö': case 'Õ':
                        c = char.IsUpper(c) ? 'O' : 'o'; break;
                    case 'ù': case 'ú': case 'û': case 'ü':
                    case 'Ù': case 'Ú': case 'Û': case 'Ü':
                        c = char.IsUpper(c) ? 'U' : 'u'; break;
                    case 'ç': case 'Ç':
                        c = char.IsUpper(c) ? 'C' : 'c'; break;
                    case 'ş': case 'Ş': case 'ș': case 'Ș':
                        c = char.IsUpper(c) ? 'S' : 's'; break;
                    case 'ţ': case 'Ţ': case 'ț': case 'Ț':
                        c = char.IsUpper(c) ? 'T' : 't'; break;
                    case 'ÿ': case 'Ÿ':
                        c = char.IsUpper(c) ? 'Y' : 'y'; break;
                    // The XML-sensitive characters are replaced with allowed ones: & becomes a
                    // space, and < and > become round brackets.
                    case '&': c = ' '; break;
                    case '<': c = '('; break;
                    case '>': c = ')'; break;
                }
                // Final filter over the allowed set. Each character that is neither a mapped
                // letter nor an allowed character becomes a space, not dropped.
                sb.Append(((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')
                    || c == '/' || c == '-' || c == '?' || c == ':' || c == '(' || c == ')'
                    || c == '.' || c == ',' || c == '\'' || c == '+' || c == ' ') ? c : ' ');
            }
            return sb.ToString();
        }

        private static string Trunc(string s, int max)
        {
            // Null passes through as null, while an empty or all-space string becomes "". The trim
            // happens before measuring, so leading spaces do not count toward the limit.
            if (s == null) return null;
            s = s.Trim();
            return s.Length <= max ? s : s.Substring(0, max);
        }

        private static string CleanIban(string iban)
        {
            // Only ordinary spaces are removed, then the value is upper-cased. A null IBAN becomes
            // "", which the length checks treat as absent.
            return (iban ?? "").Replace(" ", "").Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Renvoie null pour une chaîne vide : une valeur absente ne doit pas
        /// produire un élément vide dans le XML (rejet banque).
        /// </summary>
        private static string NullSiVide(string s)
        {
            // Used for MndtId so an empty mandate reference leads to the element being left out.
            return string.IsNullOrEmpty(s) ? null : s;
        }

        private static string[] UstrdOuNull(string motif)
        {
            // The text is cleaned and cut to 140 characters, then wrapped as one Ustrd entry.
            // Blank text gives null, so the remittance has no Ustrd.
            string s = Trunc(Sepa(motif), 140);
            return string.IsNullOrEmpty(s) ? null : new[] { s };
        }

        private static string DefaultIfEmpty(string s, string def)
        {
            // Whitespace-only input counts as empty and returns the default. Otherwise the trimmed
            // value is returned.
            s = (s ?? "").Trim();
            return s.Length > 0 ? s : def;
        }

        private static void AddIfNotEmpty(List<string> list, string s)
        {
            s = (s ?? "").Trim();
            // Blank lines are skipped and the rest are cut to 70 characters, the PostalAddress1
            // line limit used in v02.
            if (s.Length > 0) list.Add(Trunc(s, 70));
        }

        private static string GetString(DataRow row, string column)
        {
            // A missing column reads as "" rather than throwing, so optional columns can be absent
            // from the extraction. Non-string values are converted with the invariant culture.
            if (!row.Table.Columns.Contains(column))
                return "";
            object v = row[column];
            return (v == null || v == DBNull.Value) ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static decimal GetDecimal(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column))
                return 0m;
            object v = row[column];
            if (v == null || v == DBNull.Value)
                return 0m;
            // Numeric cell types are converted directly. Any other value is read as text, with the
            // comma taken as the decimal separator, so "12,50" gives 12.50. Unparsable text gives
            // 0, which the row checks report as a zero amount.
            if (v is decimal) return (decimal)v;
            if (v is double) return (decimal)(double)v;
            if (v is float) return (decimal)(float)v;
            if (v is int) return (int)v;
            if (v is long) return (long)v;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Replace(",", ".");
            decimal d;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        private static DateTime GetDate(DataRow row, string column, DateTime def)
        {
            // Returns def for a missing column, a null cell or text that does not parse with the
            // invariant culture. BuildDirectDebit passes DateTime.MinValue as def to detect an
            // absent signature date.
            if (!row.Table.Columns.Contains(column))
                return def;
            object v = row[column];
            if (v == null || v == DBNull.Value)
                return def;
            if (v is DateTime) return (DateTime)v;
            DateTime d;
            // Text cells are parsed with the invariant culture, which reads year-first and
            // month-first layouts; for example, "2/3" is read as February 3.
            return DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : def;
        }

        private static string Serialize(object document, string xmlNamespace)
        {
            var serializer = new XmlSerializer(document.GetType());
            var ns = new XmlSerializerNamespaces();
            // Maps the empty prefix to the given namespace, so elements in that namespace are
            // written with a default xmlns instead of a prefix.
            ns.Add("", xmlNamespace);

            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            // BOM-less UTF-8, so the decoded string below does not start with a byte-order-mark
            // character.
            settings.Encoding = new UTF8Encoding(false);

            using (var ms = new MemoryStream())
            {
                using (XmlWriter w = XmlWriter.Create(ms, settings))
                {
                    // WriteStartDocument(false) writes an XML declaration with standalone="no"
                    // before the root element.
                    w.WriteStartDocument(false);
                    serializer.Serialize(w, document, ns);
                }
                // The writer is disposed first, which flushes everything into the stream before
                // the bytes are decoded.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        #endregion
    }
}
