namespace SepaSharp.Pain008V02
{
    /// <summary>
    /// Bound to the pain.008.001.02 namespace, so XmlSerializer writes these elements only under
    /// that schema URN. Moving the type to another namespace yields XML that this schema version
    /// will not validate.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxInformation3", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxInformation3
    {
        private TaxParty1 cdtr;

        private TaxParty2 dbtr;

        private string admstnZn;

        private string refNb;

        private string mtd;

        private ActiveOrHistoricCurrencyAndAmount ttlTaxblBaseAmt;

        private ActiveOrHistoricCurrencyAndAmount ttlTaxAmt;

        private System.DateTime dt;

        private bool dtSpecified;

        private decimal seqNb;

        private bool seqNbSpecified;

        private TaxRecord1[] rcrd;

        /// <summary>
        /// Every serialized member of this class carries an explicit Order, and XmlSerializer
        /// rejects a type where only some members have one. Any new element needs an Order too,
        /// placed where the schema sequence expects it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cdtr", Order=0)]
        public TaxParty1 Cdtr
        {
            get
            {
                return this.cdtr;
            }
            set
            {
                this.cdtr = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Dbtr", Order=1)]
        public TaxParty2 Dbtr
        {
            get
            {
                return this.dbtr;
            }
            set
            {
                this.dbtr = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AdmstnZn", Order=2)]
        public string AdmstnZn
        {
            get
            {
                return this.admstnZn;
            }
            set
            {
                this.admstnZn = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RefNb", Order=3)]
        public string RefNb
        {
            get
            {
                return this.refNb;
            }
            set
            {
                this.refNb = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Mtd", Order=4)]
        public string Mtd
        {
            get
            {
                return this.mtd;
            }
            set
            {
                this.mtd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TtlTaxblBaseAmt", Order=5)]
        public ActiveOrHistoricCurrencyAndAmount TtlTaxblBaseAmt
        {
            get
            {
                return this.ttlTaxblBaseAmt;
            }
            set
            {
                this.ttlTaxblBaseAmt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TtlTaxAmt", Order=6)]
        public ActiveOrHistoricCurrencyAndAmount TtlTaxAmt
        {
            get
            {
                return this.ttlTaxAmt;
            }
            set
            {
                this.ttlTaxAmt = value;
            }
        }

        /// <summary>
        /// DataType "date" writes only the calendar part, so any time of day on this value is
        /// dropped from the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Dt", DataType="date", Order=7)]
        public System.DateTime Dt
        {
            get
            {
                return this.dt;
            }
            set
            {
                this.dt = value;
            }
        }

        /// <summary>
        /// XmlSerializer reads this flag to decide whether to write Dt at all. Dt is a value type
        /// and can never be null, so this flag is the only way to leave it out. It defaults to
        /// false, so Dt is omitted until a caller sets it to true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DtSpecified
        {
            get
            {
                return this.dtSpecified;
            }
            set
            {
                this.dtSpecified = value;
            }
        }

        /// <summary>
        /// SeqNb is a decimal and so never null. Without SeqNbSpecified set to true it is omitted,
        /// even when a non-zero value was assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SeqNb", Order=8)]
        public decimal SeqNb
        {
            get
            {
                return this.seqNb;
            }
            set
            {
                this.seqNb = value;
            }
        }

        /// <summary>
        /// When this flag is false, SeqNb is left out of the XML whatever its value; when true, a
        /// zero SeqNb is still written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeqNbSpecified
        {
            get
            {
                return this.seqNbSpecified;
            }
            set
            {
                this.seqNbSpecified = value;
            }
        }

        /// <summary>
        /// A null array writes no Rcrd elements, and each array item becomes its own repeated Rcrd
        /// element with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Rcrd", Order=9)]
        public TaxRecord1[] Rcrd
        {
            get
            {
                return this.rcrd;
            }
            set
            {
                this.rcrd = value;
            }
        }
    }

    /// <summary>
    /// Same field layout as TaxParty2 minus Authstn. The two are kept as separate types because the
    /// schema names them differently.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxParty1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxParty1
    {
        private string taxId;

        private string regnId;

        private string taxTp;

        [System.Xml.Serialization.XmlElementAttribute("TaxId", Order=0)]
        public string TaxId
        {
            get
            {
                return this.taxId;
            }
            set
            {
                this.taxId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RegnId", Order=1)]
        public string RegnId
        {
            get
            {
                return this.regnId;
            }
            set
            {
                this.regnId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TaxTp", Order=2)]
        public string TaxTp
        {
            get
            {
                return this.taxTp;
            }
            set
            {
                this.taxTp = value;
            }
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxParty2", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxParty2
    {
        private string taxId;

        private string regnId;

        private string taxTp;

        private TaxAuthorisation1 authstn;

        [System.Xml.Serialization.XmlElementAttribute("TaxId", Order=0)]
        public string TaxId
        {
            get
            {
                return this.taxId;
            }
            set
            {
                this.taxId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RegnId", Order=1)]
        public string RegnId
        {
            get
            {
                return this.regnId;
            }
            set
            {
                this.regnId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TaxTp", Order=2)]
        public string TaxTp
        {
            get
            {
                return this.taxTp;
            }
            set
            {
                this.taxTp = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Authstn", Order=3)]
        public TaxAuthorisation1 Authstn
        {
            get
            {
                return this.authstn;
            }
            set
            {
                this.authstn = value;
            }
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxPeriod1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxPeriod1
    {
        /// <summary>
        /// Yr is typed as a full date, but only its date part reaches the XML because of DataType
        /// "date".
        /// </summary>
        private System.DateTime yr;

        private bool yrSpecified;

        private TaxRecordPeriod1Code tp;

        private bool tpSpecified;

        private DatePeriodDetails frToDt;

        [System.Xml.Serialization.XmlElementAttribute("Yr", DataType="date", Order=0)]
        public System.DateTime Yr
        {
            get
            {
                return this.yr;
            }
            set
            {
                this.yr = value;
            }
        }

        /// <summary>
        /// Yr and Tp each pair with a Specified flag because both are value types. While a flag
        /// stays false its element is not written, even if a value was assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YrSpecified
        {
            get
            {
                return this.yrSpecified;
            }
            set
            {
                this.yrSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Tp", Order=1)]
        public TaxRecordPeriod1Code Tp
        {
            get
            {
                return this.tp;
            }
            set
            {
                this.tp = value;
            }
        }

        /// <summary>
        /// When this is false, Tp is skipped even though the enum field always holds a value, which
        /// is its first member by default.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TpSpecified
        {
            get
            {
                return this.tpSpecified;
            }
            set
            {
                this.tpSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FrToDt", Order=2)]
        public DatePeriodDetails FrToDt
        {
            get
            {
                return this.frToDt;
            }
            set
            {
                this.frToDt = value;
            }
        }
    }

    /// <summary>
    /// Tp, Ctgy and the other string members are written only when non-null, so leaving one null
    /// removes that element instead of writing it empty.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxRecord1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxRecord1
    {
        private string tp;

        private string ctgy;

        private string ctgyDtls;

        private string dbtrSts;

        private string certId;

        private string frmsCd;

        private TaxPeriod1 prd;

        private TaxAmount1 taxAmt;

        private string addtlInf;

        [System.Xml.Serialization.XmlElementAttribute("Tp", Order=0)]
        public string Tp
        {
            get
            {
                return this.tp;
            }
            set
            {
                this.tp = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Ctgy", Order=1)]
        public string Ctgy
        {
            get
            {
                return this.ctgy;
            }
            set
            {
                this.ctgy = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CtgyDtls", Order=2)]
        public string CtgyDtls
        {
            get
            {
                return this.ctgyDtls;
            }
            set
            {
                this.ctgyDtls = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DbtrSts", Order=3)]
        public string DbtrSts
        {
            get
            {
                return this.dbtrSts;
            }
            set
            {
                this.dbtrSts = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CertId", Order=4)]
        public string CertId
        {
            get
            {
                return this.certId;
            }
            set
            {
                this.certId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FrmsCd", Order=5)]
        public string FrmsCd
        {
            get
            {
                return this.frmsCd;
            }
            set
            {
                this.frmsCd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Prd", Order=6)]
        public TaxPeriod1 Prd
        {
            get
            {
                return this.prd;
            }
            set
            {
                this.prd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TaxAmt", Order=7)]
        public TaxAmount1 TaxAmt
        {
            get
            {
                return this.taxAmt;
            }
            set
            {
                this.taxAmt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AddtlInf", Order=8)]
        public string AddtlInf
        {
            get
            {
                return this.addtlInf;
            }
            set
            {
                this.addtlInf = value;
            }
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxRecordDetails1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxRecordDetails1
    {
        private TaxPeriod1 prd;

        private ActiveOrHistoricCurrencyAndAmount amt;

        [System.Xml.Serialization.XmlElementAttribute("Prd", Order=0)]
        public TaxPeriod1 Prd
        {
            get
            {
                return this.prd;
            }
            set
            {
                this.prd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Amt", Order=1)]
        public ActiveOrHistoricCurrencyAndAmount Amt
        {
            get
            {
                return this.amt;
            }
            set
            {
                this.amt = value;
            }
        }
    }
}

namespace SepaSharp
{
    /// <summary>
    /// Generation settings. Any option the constructor does not set starts at the CLR default:
    /// BatchBooking, ForceRcur, MultiCurrency and IncludeCreditorAddress are false, and
    /// DebtorAccountCurrency is null.
    /// </summary>
    public class SepaGeneratorOptions
    {
        private SepaScheme scheme;

        private string serviceLevelCode;

        private bool batchBooking;

        private bool forceRcur;

        private bool emitMandateAmendments;

        private bool multiCurrency;

        private string defaultCurrency;

        private string debtorCountryCode;

        private string debtorCountryColumn;

        private string clientNumberColumn;

        private string contractNumberColumn;

        private bool includeCreditorAddress;

        private string debtorAccountCurrency;

        private bool warnOnNonEuroSepa;

        private InvalidRowHandling invalidRows;

        private bool validateIbanChecksum;

        private bool requireMandateData;

        /// <summary>
        /// Created once in the constructor, and its setter is private, so callers change the
        /// entries but never swap the dictionary itself.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> currencyDecimals;

        public SepaScheme Scheme
        {
            get
            {
                return this.scheme;
            }
            set
            {
                this.scheme = value;
            }
        }

        /// <summary>Code de niveau de service. Défaut : "SEPA".</summary>
        public string ServiceLevelCode
        {
            get
            {
                return this.serviceLevelCode;
            }
            set
            {
                this.serviceLevelCode = value;
            }
        }

        public bool BatchBooking
        {
            get
            {
                return this.batchBooking;
            }
            set
            {
                this.batchBooking = value;
            }
        }

        public bool ForceRcur
        {
            get
            {
                return this.forceRcur;
            }
            set
            {
                this.forceRcur = value;
            }
        }

        public bool EmitMandateAmendments
        {
            get
            {
                return this.emitMandateAmendments;
            }
            set
            {
                this.emitMandateAmendments = value;
            }
        }

        public bool MultiCurrency
        {
            get
            {
                return this.multiCurrency;
            }
            set
            {
                this.multiCurrency = value;
            }
        }

        /// <summary>Devise par défaut. "XPF" pour COPS, "EUR" sinon.</summary>
        public string DefaultCurrency
        {
            get
            {
                return this.defaultCurrency;
            }
            set
            {
                this.defaultCurrency = value;
            }
        }

        /// <summary>Pays par défaut du débiteur. Défaut : "FR".</summary>
        public string DebtorCountryCode
        {
            get
            {
                return this.debtorCountryCode;
            }
            set
            {
                this.debtorCountryCode = value;
            }
        }

        /// <summary>Colonne source du pays du débiteur. Défaut : "Ctry".</summary>
        public string DebtorCountryColumn
        {
            get
            {
                return this.debtorCountryColumn;
            }
            set
            {
                this.debtorCountryColumn = value;
            }
        }

        /// <summary>Colonne source du numéro client. Défaut : "NumeroClient".</summary>
        public string ClientNumberColumn
        {
            get
            {
                return this.clientNumberColumn;
            }
            set
            {
                this.clientNumberColumn = value;
            }
        }

        /// <summary>Colonne source du numéro de contrat. Défaut : "NumeroContrat".</summary>
        public string ContractNumberColumn
        {
            get
            {
                return this.contractNumberColumn;
            }
            set
            {
                this.contractNumberColumn = value;
            }
        }

        public bool IncludeCreditorAddress
        {
            get
            {
                return this.includeCreditorAddress;
            }
            set
            {
                this.includeCreditorAddress = value;
            }
        }

        public string DebtorAccountCurrency
        {
            get
            {
                return this.debtorAccountCurrency;
            }
            set
            {
                this.debtorAccountCurrency = value;
            }
        }

        public bool WarnOnNonEuroSepa
        {
            get
            {
                return this.warnOnNonEuroSepa;
            }
            set
            {
                this.warnOnNonEuroSepa = value;
            }
        }

        public InvalidRowHandling InvalidRows
        {
            get
            {
                return this.invalidRows;
            }
            set
            {
                this.invalidRows = value;
            }
        }

        public bool ValidateIbanChecksum
        {
            get
            {
                return this.validateIbanChecksum;
            }
            set
            {
                this.validateIbanChecksum = value;
            }
        }

        /// <summary>
        /// Rejette les prélèvements sans colonnes MandateId / MandateSignatureDate (défaut : true).
        /// </summary>
        public bool RequireMandateData
        {
            get
            {
                return this.requireMandateData;
            }
            set
            {
                this.requireMandateData = value;
            }
        }

        /// <summary>
        /// The parameterless form is the SEPA scheme with EUR as the default currency.
        /// </summary>
        public SepaGeneratorOptions() : 
                this(SepaScheme.Sepa)
        {
        }

        /// <summary>
        /// Every default is set here rather than in field initializers, so each constructor path
        /// passes through this body.
        /// </summary>
        public SepaGeneratorOptions(SepaScheme scheme)
        {
            this.Scheme = scheme;
            this.WarnOnNonEuroSepa = true;
            this.EmitMandateAmendments = true;
            this.InvalidRows = InvalidRowHandling.Skip;
            this.ValidateIbanChecksum = true;
            this.RequireMandateData = true;
            this.DebtorCountryCode = "FR";
            this.DebtorCountryColumn = "Ctry";
            this.ClientNumberColumn = "NumeroClient";
            this.ContractNumberColumn = "NumeroContrat";
            // Currency lookups ignore case, so "eur" and "EUR" find the same entry. Adding both
            // spellings throws a duplicate-key ArgumentException.
            this.CurrencyDecimals = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);
            this.ServiceLevelCode = "SEPA";
            // DefaultCurrency is taken from the scheme once, here. Assigning Scheme later does not
            // change it, while SchemeCurrency follows the current Scheme. For example, a new
            // options object for Cops gives "XPF" for both. After Scheme is set to Sepa,
            // DefaultCurrency stays "XPF" and SchemeCurrency returns "EUR".
            this.DefaultCurrency = ((scheme == SepaScheme.Cops) ? "XPF" : "EUR");
        }

        /// <summary>
        /// Devise d'échange du schéma actif : "XPF" pour COPS, "EUR" sinon.
        /// </summary>
        public string SchemeCurrency
        {
            get
            {
                return ((this.Scheme == SepaScheme.Cops) ? "XPF" : "EUR");
            }
        }

        public System.Collections.Generic.Dictionary<string, int> CurrencyDecimals
        {
            get
            {
                return this.currencyDecimals;
            }
            private set
            {
                this.currencyDecimals = value;
            }
        }
    }

    /// <summary>
    /// A source row that was left out of the generated file, with its reference and why it was left
    /// out.
    /// </summary>
    public class SepaExcludedRow
    {
        private System.Data.DataRow row;

        private string reference;

        /// <summary>
        /// Starts as an empty list, but the public setter also accepts null, and ToString would
        /// then throw a NullReferenceException.
        /// </summary>
        private System.Collections.Generic.List<string> reasons;

        public System.Data.DataRow Row
        {
            get
            {
                return this.row;
            }
            set
            {
                this.row = value;
            }
        }

        public string Reference
        {
            get
            {
                return this.reference;
            }
            set
            {
                this.reference = value;
            }
        }

        /// <summary>Raisons de l'exclusion.</summary>
        public System.Collections.Generic.List<string> Reasons
        {
            get
            {
                return this.reasons;
            }
            set
            {
                this.reasons = value;
            }
        }

        public SepaExcludedRow()
        {
            this.Reasons = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// The reasons are joined with " ; " and appended directly after Reference, with no
        /// separator between the two. A null Reference becomes an empty string, and no reasons at
        /// all gives the Reference alone.
        /// </summary>
        public override string ToString()
        {
            return this.Reference + string.Join(" ; ", this.Reasons.ToArray());
        }
    }

    /// <summary>
    /// Outcome of one generation run. Errors, Warnings and ExcludedRows are created in the
    /// constructor and have private setters, so they are never null. Callers add items to them
    /// rather than replace them.
    /// </summary>
    public class SepaFileResult
    {
        private string xml;

        private string filePath;

        /// <summary>
        /// Set apart from NbOfTxs. Nothing in this class keeps IsEmpty and NbOfTxs consistent with
        /// each other, so whoever fills the result must set both.
        /// </summary>
        private bool isEmpty;

        private int nbOfTxs;

        /// <summary>
        /// A decimal total kept alongside NbOfTxs. This class neither sums it nor checks it against
        /// the transactions in Xml.
        /// </summary>
        private decimal ctrlSum;

        private string messageId;

        private string schemaVersion;

        private string currency;

        private SepaScheme scheme;

        private System.Collections.Generic.List<string> errors;

        private System.Collections.Generic.List<string> warnings;

        private System.Collections.Generic.List<SepaExcludedRow> excludedRows;

        /// <summary>XML pain.008 généré.</summary>
        public string Xml
        {
            get
            {
                return this.xml;
            }
            set
            {
                this.xml = value;
            }
        }

        /// <summary>Chemin du fichier écrit.</summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        /// <summary>True si aucun encaissement valide.</summary>
        public bool IsEmpty
        {
            get
            {
                return this.isEmpty;
            }
            set
            {
                this.isEmpty = value;
            }
        }

        public int NbOfTxs
        {
            get
            {
                return this.nbOfTxs;
            }
            set
            {
                this.nbOfTxs = value;
            }
        }

        public decimal CtrlSum
        {
            get
            {
                return this.ctrlSum;
            }
            set
            {
                this.ctrlSum = value;
            }
        }

        public string MessageId
        {
            get
            {
                return this.messageId;
            }
            set
            {
                this.messageId = value;
            }
        }

        public string SchemaVersion
        {
            get
            {
                return this.schemaVersion;
            }
            set
            {
                this.schemaVersion = value;
            }
        }

        /// <summary>Devise du fichier.</summary>
        public string Currency
        {
            get
            {
                return this.currency;
            }
            set
            {
                this.currency = value;
            }
        }

        /// <summary>Schéma utilisé pour cette génération (SEPA ou COPS).</summary>
        public SepaScheme Scheme
        {
            get
            {
                return this.scheme;
            }
            set
            {
                this.scheme = value;
            }
        }

        /// <summary>
        /// Private setter, so the list built in the constructor is the only instance for the life
        /// of the result.
        /// </summary>
        public System.Collections.Generic.List<string> Errors
        {
            get
            {
                return this.errors;
            }
            private set
            {
                this.errors = value;
            }
        }

        public System.Collections.Generic.List<string> Warnings
        {
            get
            {
                return this.warnings;
            }
            private set
            {
                this.warnings = value;
            }
        }

        public System.Collections.Generic.List<SepaExcludedRow> ExcludedRows
        {
            get
            {
                return this.excludedRows;
            }
            private set
            {
                this.excludedRows = value;
            }
        }

        /// <summary>
        /// All three lists are created here so that code filling the result can call Add straight
        /// away, with no null checks.
        /// </summary>
        public SepaFileResult()
        {
            this.Errors = new System.Collections.Generic.List<string>();
            this.Warnings = new System.Collections.Generic.List<string>();
            this.ExcludedRows = new System.Collections.Generic.List<SepaExcludedRow>();
        }
    }
}
