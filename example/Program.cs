// Exemple d'utilisation de SepaSharp : un prelevement et un virement construits en memoire,
// generes, enregistres dans OUT_DIR et, si XSD_DIR est donne, valides contre les schemas.
// Usage : dotnet run --project example -- OUT_DIR [XSD_DIR]
using System;
using System.Data;
using System.IO;
using SepaSharp;

// Without at least the output directory the program prints its usage to standard error and ends
// with exit code 1. Arguments past the second are ignored.
if (args.Length < 1)
{
    Console.Error.WriteLine("Usage : dotnet run --project example -- OUT_DIR [XSD_DIR]");
    return 1;
}
string outDir = args[0];
// Show checks for a null xsdDir and skips schema validation, so leaving out the second argument
// still generates and saves every file.
string xsdDir = args.Length > 1 ? args[1] : null;

// Premier jour ouvre a partir d'apres-demain.
DateTime date = DateTime.Today.AddDays(2);
// Only Saturday and Sunday are skipped. If today is a Thursday, today plus two days is a Saturday,
// and the loop moves on to Monday.
while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
    date = date.AddDays(1);

// The local function Show captures this generator along with outDir and xsdDir, so all three must
// be assigned before the first Show call.
var generator = new SepaGenerator();

var prlv = Table("NomSociete", "NumSiret", "IBANlot", "BIClot", "PrvtId_Othr_Id", "PmtInfId", "DateTransaction",
    "PmtId_EndToEndID", "Amt_InstdAmt", "TypePrel", "Mandat", "DteSign", "Temp_OLD_Mandat", "NomTiers", "BICtrx",
    "IBANtrx", "RmtInf_Ustrd", "AdrLine", "PstCd", "TwnNm", "NumeroClient");
// Both rows share the batch columns: company, account, PmtInfId and date. The second row leaves
// BICtrx and the address columns empty and fills Temp_OLD_Mandat, so the generator gets both
// filled and empty forms of those columns.
prlv.Rows.Add("Societe Exemple", "12345678900012", "FR7630006000011234567890189", "AGRIFRPP", "FR12ZZZ123456",
    "LOT2027", date, "PRLV-0001", 45.50m, "0", "RUM-0001", new DateTime(2026, 1, 15), "",
    "Jean Dupont", "BNPAFRPP", "FR1420041010050500013M02606", "Facture 0001", "1 rue de la Paix", "75002", "Paris", "C001");
prlv.Rows.Add("Societe Exemple", "12345678900012", "FR7630006000011234567890189", "AGRIFRPP", "FR12ZZZ123456",
    "LOT2027", date, "PRLV-0002", 30m, "1", "RUM-0002", new DateTime(2025, 6, 1), "RUM-ANCIENNE",
    "Marie Martin", "", "FR7630001007941234567890185", "Facture 0002", "", "", "", "C002");

var vir = Table("NomSociete", "NumSiret", "IBANlot", "BIClot", "PmtInfId", "DateTransaction", "PmtId_EndToEndID",
    "Amt_InstdAmt", "NomTiers", "BICtrx", "IBANtrx", "RmtInf_Ustrd", "Ctry", "Adr1", "Cp_Ville", "VersionFichierVir");
vir.Rows.Add("Societe Exemple", "12345678900012", "FR7630006000011234567890189", "AGRIFRPP", "VIR2027", date,
    "VIR-0001", 1200m, "Fournisseur Un", "BNPAFRPP", "FR1420041010050500013M02606", "Facture F-17", "FR",
    "1 rue de la Paix", "75002 Paris", "");
vir.Rows.Add("Societe Exemple", "12345678900012", "FR7630006000011234567890189", "AGRIFRPP", "VIR2027", date,
    "VIR-0002", 75.25m, "Fournisseur Deux", "", "FR7630001007941234567890185", "Avoir A-3", "FR",
    "1 rue de la Paix", "75002 Paris", "");

Show(generator.GenerateDirectDebit(prlv), "prelevements.xml");
Show(generator.GenerateCreditTransfer(vir), "virements.xml");
// The loop changes the same rows in place. The first GenerateCreditTransfer call sees an empty
// VersionFichierVir, and the second sees pain.001.001.02 in every row. Moving the loop above the
// first call would give both calls the same input.
foreach (DataRow row in vir.Rows)
    row["VersionFichierVir"] = "pain.001.001.02";
Show(generator.GenerateCreditTransfer(vir), "virements_v02.xml");
return 0;

void Show(SepaFileResult result, string fileName)
{
    Console.WriteLine("== " + result.SchemaVersion + " : NbOfTxs " + result.NbOfTxs + ", CtrlSum " + result.CtrlSum + " " + result.Currency);
    foreach (string w in result.Warnings)
        Console.WriteLine("  avertissement : " + w);
    foreach (string e in result.Errors)
        Console.WriteLine("  erreur : " + e);
    foreach (SepaExcludedRow r in result.ExcludedRows)
        Console.WriteLine("  ecartee : " + r);
    // Warnings, errors and excluded rows have already been printed at this point, even when no XML
    // was produced. Only then does the function return without saving or validating.
    if (result.Xml == null)
        return;
    generator.SaveToFile(result, Path.Combine(outDir, fileName), null);
    Console.WriteLine("  enregistre : " + result.FilePath);
    if (xsdDir == null)
        return;
    // The schema file and the target namespace both come from SchemaVersion. For pain.001.001.02
    // it loads xsdDir/pain.001.001.02.xsd against urn:iso:std:iso:20022:tech:xsd:pain.001.001.02.
    var erreurs = SepaGenerator.ValidateAgainstXsd(result.Xml, Path.Combine(xsdDir, result.SchemaVersion + ".xsd"),
        "urn:iso:std:iso:20022:tech:xsd:" + result.SchemaVersion);
    foreach (string e in erreurs)
        Console.WriteLine("  schema : " + e);
    Console.WriteLine(erreurs.Count == 0 ? "  conforme a " + result.SchemaVersion + ".xsd" : "  NON conforme : " + erreurs.Count + " erreur(s)");
}

static DataTable Table(params string[] columns)
{
    var table = new DataTable();
    foreach (string c in columns)
        table.Columns.Add(c, c == "Amt_InstdAmt" ? typeof(decimal) : c.StartsWith("Dte") || c == "DateTransaction" ? typeof(DateTime) : typeof(string));
    return table;
}
