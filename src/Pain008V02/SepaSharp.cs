/*
 * Maps the ISO 20022 pain.008.001.02 customer direct debit initiation message onto classes for
 * System.Xml.Serialization.XmlSerializer, and adds plain option and result types in the SepaSharp
 * namespace. Document is the only root: it holds CustomerDirectDebitInitiationV02, which holds one
 * GroupHeader39 and repeated PaymentInstructionInformation4 blocks, and each block holds repeated
 * DirectDebitTransactionInformation9 entries down to accounts, agents, mandates and amounts. Every
 * mapped member carries an Order, so the serializer writes elements in that fixed sequence. A
 * reference left null is omitted. Optional value-type members are paired with an XmlIgnore'd
 * XxxSpecified flag that decides whether the element is written. SepaGeneratorOptions gathers
 * settings with defaults set in its constructor, and SepaFileResult gathers the produced XML,
 * totals, messages and excluded rows.
 */
namespace SepaSharp.Pain008V02
{
    /// <summary>
    /// Tax block of the message; its ten elements are written in the order Cdtr, Dbtr, AdmstnZn,
    /// RefNb, Mtd, TtlTaxblBaseAmt, TtlTaxAmt, Dt, SeqNb, Rcrd, and any that are null are left out.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxInformation3", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxInformation3
    {
        /// <summary>
        /// The creditor side uses TaxParty1, which has no Authstn element, while the debtor side
        /// below uses TaxParty2, which has one.
        /// </summary>
        private TaxParty1 cdtr;

        private TaxParty2 dbtr;

        private string admstnZn;

        private string refNb;

        private string mtd;

        /// <summary>
        /// Both totals share ActiveOrHistoricCurrencyAndAmount, so each one is written with a Ccy
        /// attribute and the amount as element text.
        /// </summary>
        private ActiveOrHistoricCurrencyAndAmount ttlTaxblBaseAmt;

        private ActiveOrHistoricCurrencyAndAmount ttlTaxAmt;

        /// <summary>
        /// A DateTime is a value type and can't be null, so whether Dt appears in the XML is
        /// decided by dtSpecified and not by this value.
        /// </summary>
        private System.DateTime dt;

        /// <summary>
        /// The serializer writes Dt only while this flag is true, and sets it to true when a read
        /// document contains Dt; assigning Dt alone without the flag leaves the element out.
        /// </summary>
        private bool dtSpecified;

        /// <summary>
        /// Same pattern as Dt: SeqNb is written only while seqNbSpecified is true, so a zero left
        /// here with the flag false never appears.
        /// </summary>
        private decimal seqNb;

        private bool seqNbSpecified;

        /// <summary>
        /// Each array item becomes its own Rcrd element directly inside the tax block with no
        /// wrapper element; a null array writes no Rcrd at all.
        /// </summary>
        private TaxRecord1[] rcrd;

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
        /// DataType "date" writes only the yyyy-MM-dd part, so a time of day set here is dropped on
        /// output and comes back as midnight when read.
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
        /// XmlIgnore keeps this flag out of the XML; the serializer reads it by name alongside Dt
        /// to decide whether that element is present.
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
        /// Written as plain decimal text with the value's own scale, for example 3m as "3" and 3.0m
        /// as "3.0".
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
    /// Three optional strings written in the order TaxId, RegnId, TaxTp; a null string is omitted.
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

    /// <summary>
    /// Same three strings as TaxParty1, followed by an Authstn element in fourth place.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxParty2", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxParty2
    {
        private string taxId;

        private string regnId;

        private string taxTp;

        /// <summary>
        /// TaxAuthorisation1 declares no members, so a non-null instance here is written as an
        /// empty Authstn element.
        /// </summary>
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

    /// <summary>
    /// Period of a tax record, written as Yr, then Tp, then FrToDt.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxPeriod1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxPeriod1
    {
        /// <summary>
        /// Yr is typed as a date, so the full yyyy-MM-dd value is written even though only one
        /// element is involved.
        /// </summary>
        private System.DateTime yr;

        private bool yrSpecified;

        /// <summary>
        /// TaxRecordPeriod1Code declares no members, so this field only ever holds the enum's
        /// default value unless a number is cast in; tpSpecified decides whether Tp is written.
        /// </summary>
        private TaxRecordPeriod1Code tp;

        private bool tpSpecified;

        /// <summary>
        /// DatePeriodDetails has no members, so when set it is written as an empty FrToDt element.
        /// </summary>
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
        /// Controls whether Yr is emitted; false, the default, keeps Yr out of the XML whatever
        /// value the field holds.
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
        /// Keeps Tp out of the XML while false, which is the state after construction.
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
    /// One tax record; all members except Prd and TaxAmt are strings written verbatim, and null
    /// ones are omitted.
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

        /// <summary>
        /// TaxAmount1 declares no members, so a non-null value here becomes an empty TaxAmt
        /// element.
        /// </summary>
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

    /// <summary>
    /// Pairs a TaxPeriod1 with an amount; written as Prd then Amt.
    /// </summary>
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

    /// <summary>
    /// The only class here with XmlRoot, so it is the type to give an XmlSerializer in order to
    /// read or write a whole message; the root element is Document in the pain.008.001.02
    /// namespace.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    [System.Xml.Serialization.XmlRootAttribute("Document", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", IsNullable=false)]
    public class Document
    {
        /// <summary>
        /// Holds the whole message body; when null, the serializer writes an empty Document
        /// element.
        /// </summary>
        private CustomerDirectDebitInitiationV02 cstmrDrctDbtInitn;

        [System.Xml.Serialization.XmlElementAttribute("CstmrDrctDbtInitn", Order=0)]
        public CustomerDirectDebitInitiationV02 CstmrDrctDbtInitn
        {
            get
            {
                return this.cstmrDrctDbtInitn;
            }
            set
            {
                this.cstmrDrctDbtInitn = value;
            }
        }
    }

    /// <summary>
    /// Message body: GrpHdr first, then one PmtInf element for each array item, written in array
    /// order.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CustomerDirectDebitInitiationV02", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class CustomerDirectDebitInitiationV02
    {
        private GroupHeader39 grpHdr;

        /// <summary>
        /// The serializer does not check this array against the header's NbOfTxs or CtrlSum; those
        /// header values are written exactly as set.
        /// </summary>
        private PaymentInstructionInformation4[] pmtInf;

        [System.Xml.Serialization.XmlElementAttribute("GrpHdr", Order=0)]
        public GroupHeader39 GrpHdr
        {
            get
            {
                return this.grpHdr;
            }
            set
            {
                this.grpHdr = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PmtInf", Order=1)]
        public PaymentInstructionInformation4[] PmtInf
        {
            get
            {
                return this.pmtInf;
            }
            set
            {
                this.pmtInf = value;
            }
        }
    }

    /// <summary>
    /// Group header written as MsgId, CreDtTm, NbOfTxs, CtrlSum, InitgPty; CtrlSum is the only
    /// optional value-type element.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GroupHeader39", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GroupHeader39
    {
        private string msgId;

        private System.DateTime creDtTm;

        /// <summary>
        /// Kept as a string, so it is written verbatim; nothing in this class counts transactions
        /// or parses the value.
        /// </summary>
        private string nbOfTxs;

        /// <summary>
        /// Written with the decimal's own scale and no rounding here: 150.5m gives "150.5", while
        /// 150.50m gives "150.50".
        /// </summary>
        private decimal ctrlSum;

        /// <summary>
        /// Must be set to true for CtrlSum to appear; left false, even a non-zero CtrlSum is
        /// dropped from the header.
        /// </summary>
        private bool ctrlSumSpecified;

        private PartyIdentification32 initgPty;

        [System.Xml.Serialization.XmlElementAttribute("MsgId", Order=0)]
        public string MsgId
        {
            get
            {
                return this.msgId;
            }
            set
            {
                this.msgId = value;
            }
        }

        /// <summary>
        /// Unlike the date-typed members, this has no DataType, so it is written as a full
        /// xs:dateTime including the time of day.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CreDtTm", Order=1)]
        public System.DateTime CreDtTm
        {
            get
            {
                return this.creDtTm;
            }
            set
            {
                this.creDtTm = value;
            }
        }

        /// <summary>
        /// The string is copied into the XML unchanged, so any formatting of the count has to
        /// happen before assignment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NbOfTxs", Order=2)]
        public string NbOfTxs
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

        [System.Xml.Serialization.XmlElementAttribute("CtrlSum", Order=3)]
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CtrlSumSpecified
        {
            get
            {
                return this.ctrlSumSpecified;
            }
            set
            {
                this.ctrlSumSpecified = value;
            }
        }

        /// <summary>
        /// Initiating party; uses the same PartyIdentification32 shape as creditor, debtor and
        /// creditor scheme identification.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("InitgPty", Order=4)]
        public PartyIdentification32 InitgPty
        {
            get
            {
                return this.initgPty;
            }
            set
            {
                this.initgPty = value;
            }
        }
    }

    /// <summary>
    /// General party shape used for InitgPty, Cdtr, CdtrSchmeId and Dbtr; written as Nm, PstlAdr,
    /// Id, with null parts omitted.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PartyIdentification32", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PartyIdentification32
    {
        private string nm;

        private PostalAddress6 pstlAdr;

        private Party6Choice id;

        [System.Xml.Serialization.XmlElementAttribute("Nm", Order=0)]
        public string Nm
        {
            get
            {
                return this.nm;
            }
            set
            {
                this.nm = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PstlAdr", Order=1)]
        public PostalAddress6 PstlAdr
        {
            get
            {
                return this.pstlAdr;
            }
            set
            {
                this.pstlAdr = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=2)]
        public Party6Choice Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }

    /// <summary>
    /// Both branches are plain properties, so the class writes whichever are non-null, OrgId before
    /// PrvtId; nothing here limits it to one.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Party6Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class Party6Choice
    {
        private OrganisationIdentification4 orgId;

        private PersonIdentification5 prvtId;

        [System.Xml.Serialization.XmlElementAttribute("OrgId", Order=0)]
        public OrganisationIdentification4 OrgId
        {
            get
            {
                return this.orgId;
            }
            set
            {
                this.orgId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PrvtId", Order=1)]
        public PersonIdentification5 PrvtId
        {
            get
            {
                return this.prvtId;
            }
            set
            {
                this.prvtId = value;
            }
        }
    }

    /// <summary>
    /// Organisation identifiers; every array item becomes a separate Othr element.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="OrganisationIdentification4", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class OrganisationIdentification4
    {
        private GenericOrganisationIdentification1[] othr;

        [System.Xml.Serialization.XmlElementAttribute("Othr", Order=0)]
        public GenericOrganisationIdentification1[] Othr
        {
            get
            {
                return this.othr;
            }
            set
            {
                this.othr = value;
            }
        }
    }

    /// <summary>
    /// Holds only an Id string; any scheme name for an organisation identifier has no member here.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericOrganisationIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GenericOrganisationIdentification1
    {
        private string id;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }

    /// <summary>
    /// Private person identifiers; every array item becomes a separate Othr element, as in
    /// OrganisationIdentification4.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PersonIdentification5", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PersonIdentification5
    {
        private GenericPersonIdentification1[] othr;

        [System.Xml.Serialization.XmlElementAttribute("Othr", Order=0)]
        public GenericPersonIdentification1[] Othr
        {
            get
            {
                return this.othr;
            }
            set
            {
                this.othr = value;
            }
        }
    }

    /// <summary>
    /// Identifier written as Id, then SchmeNm when SchmeNm is not null.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericPersonIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GenericPersonIdentification1
    {
        private string id;

        private PersonIdentificationSchemeName1Choice schmeNm;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SchmeNm", Order=1)]
        public PersonIdentificationSchemeName1Choice SchmeNm
        {
            get
            {
                return this.schmeNm;
            }
            set
            {
                this.schmeNm = value;
            }
        }
    }

    /// <summary>
    /// Scheme name carried only as the proprietary Prtry string.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PersonIdentificationSchemeName1Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PersonIdentificationSchemeName1Choice
    {
        private string prtry;

        [System.Xml.Serialization.XmlElementAttribute("Prtry", Order=0)]
        public string Prtry
        {
            get
            {
                return this.prtry;
            }
            set
            {
                this.prtry = value;
            }
        }
    }

    /// <summary>
    /// One payment block of the message; its thirteen elements are written in the fixed Order 0 to
    /// 12, from PmtInfId through DrctDbtTxInf.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentInstructionInformation4", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PaymentInstructionInformation4
    {
        private string pmtInfId;

        /// <summary>
        /// PaymentMethod2Code has a single member DD with value 0, so a freshly built block already
        /// writes PmtMtd as DD without any assignment.
        /// </summary>
        private PaymentMethod2Code pmtMtd;

        /// <summary>
        /// A false value is still written as "false" when btchBookgSpecified is true; only the
        /// flag, not the value, removes the element.
        /// </summary>
        private bool btchBookg;

        private bool btchBookgSpecified;

        /// <summary>
        /// Block-level transaction count, kept as a string and written unchanged; it is not derived
        /// from drctDbtTxInf.
        /// </summary>
        private string nbOfTxs;

        /// <summary>
        /// Block-level sum; like the header CtrlSum, it is written with its own decimal scale and
        /// only while ctrlSumSpecified is true.
        /// </summary>
        private decimal ctrlSum;

        private bool ctrlSumSpecified;

        private PaymentTypeInformation20 pmtTpInf;

        /// <summary>
        /// Has no Specified flag, so ReqdColltnDt is always written; a value never set comes out as
        /// 0001-01-01 because of the date DataType.
        /// </summary>
        private System.DateTime reqdColltnDt;

        private PartyIdentification32 cdtr;

        private CashAccount16 cdtrAcct;

        private BranchAndFinancialInstitutionIdentification4 cdtrAgt;

        /// <summary>
        /// The default value 0 of ChargeBearerType1Code is DEBT, so leaving this unset and setting
        /// ChrgBrSpecified writes DEBT.
        /// </summary>
        private ChargeBearerType1Code chrgBr;

        private bool chrgBrSpecified;

        /// <summary>
        /// Typed as PartyIdentification32 like Cdtr, so the creditor scheme identifier goes through
        /// Id and then PrvtId or OrgId with their Othr items.
        /// </summary>
        private PartyIdentification32 cdtrSchmeId;

        /// <summary>
        /// Each transaction becomes its own DrctDbtTxInf element after CdtrSchmeId; a null array
        /// writes none.
        /// </summary>
        private DirectDebitTransactionInformation9[] drctDbtTxInf;

        [System.Xml.Serialization.XmlElementAttribute("PmtInfId", Order=0)]
        public string PmtInfId
        {
            get
            {
                return this.pmtInfId;
            }
            set
            {
                this.pmtInfId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PmtMtd", Order=1)]
        public PaymentMethod2Code PmtMtd
        {
            get
            {
                return this.pmtMtd;
            }
            set
            {
                this.pmtMtd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("BtchBookg", Order=2)]
        public bool BtchBookg
        {
            get
            {
                return this.btchBookg;
            }
            set
            {
                this.btchBookg = value;
            }
        }

        /// <summary>
        /// XmlIgnore'd switch that the serializer pairs with BtchBookg; it starts false, so
        /// BtchBookg is absent until this is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BtchBookgSpecified
        {
            get
            {
                return this.btchBookgSpecified;
            }
            set
            {
                this.btchBookgSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NbOfTxs", Order=3)]
        public string NbOfTxs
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

        [System.Xml.Serialization.XmlElementAttribute("CtrlSum", Order=4)]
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CtrlSumSpecified
        {
            get
            {
                return this.ctrlSumSpecified;
            }
            set
            {
                this.ctrlSumSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PmtTpInf", Order=5)]
        public PaymentTypeInformation20 PmtTpInf
        {
            get
            {
                return this.pmtTpInf;
            }
            set
            {
                this.pmtTpInf = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ReqdColltnDt", DataType="date", Order=6)]
        public System.DateTime ReqdColltnDt
        {
            get
            {
                return this.reqdColltnDt;
            }
            set
            {
                this.reqdColltnDt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Cdtr", Order=7)]
        public PartyIdentification32 Cdtr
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

        [System.Xml.Serialization.XmlElementAttribute("CdtrAcct", Order=8)]
        public CashAccount16 CdtrAcct
        {
            get
            {
                return this.cdtrAcct;
            }
            set
            {
                this.cdtrAcct = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CdtrAgt", Order=9)]
        public BranchAndFinancialInstitutionIdentification4 CdtrAgt
        {
            get
            {
                return this.cdtrAgt;
            }
            set
            {
                this.cdtrAgt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ChrgBr", Order=10)]
        public ChargeBearerType1Code ChrgBr
        {
            get
            {
                return this.chrgBr;
            }
            set
            {
                this.chrgBr = value;
            }
        }

        /// <summary>
        /// Starts false, so ChrgBr is left out of the block until this flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChrgBrSpecified
        {
            get
            {
                return this.chrgBrSpecified;
            }
            set
            {
                this.chrgBrSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CdtrSchmeId", Order=11)]
        public PartyIdentification32 CdtrSchmeId
        {
            get
            {
                return this.cdtrSchmeId;
            }
            set
            {
                this.cdtrSchmeId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DrctDbtTxInf", Order=12)]
        public DirectDebitTransactionInformation9[] DrctDbtTxInf
        {
            get
            {
                return this.drctDbtTxInf;
            }
            set
            {
                this.drctDbtTxInf = value;
            }
        }
    }

    /// <summary>
    /// Payment type, written as SvcLvl, LclInstrm, then SeqTp when seqTpSpecified is true.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentTypeInformation20", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PaymentTypeInformation20
    {
        private ServiceLevel8Choice svcLvl;

        private LocalInstrument2Choice lclInstrm;

        /// <summary>
        /// The enum's default value 0 is FRST, so SeqTp = FRST is what appears if only
        /// SeqTpSpecified is set.
        /// </summary>
        private SequenceType1Code seqTp;

        private bool seqTpSpecified;

        [System.Xml.Serialization.XmlElementAttribute("SvcLvl", Order=0)]
        public ServiceLevel8Choice SvcLvl
        {
            get
            {
                return this.svcLvl;
            }
            set
            {
                this.svcLvl = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("LclInstrm", Order=1)]
        public LocalInstrument2Choice LclInstrm
        {
            get
            {
                return this.lclInstrm;
            }
            set
            {
                this.lclInstrm = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SeqTp", Order=2)]
        public SequenceType1Code SeqTp
        {
            get
            {
                return this.seqTp;
            }
            set
            {
                this.seqTp = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeqTpSpecified
        {
            get
            {
                return this.seqTpSpecified;
            }
            set
            {
                this.seqTpSpecified = value;
            }
        }
    }

    /// <summary>
    /// Service level carried as a free Cd string; nothing here checks the code.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ServiceLevel8Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class ServiceLevel8Choice
    {
        private string cd;

        [System.Xml.Serialization.XmlElementAttribute("Cd", Order=0)]
        public string Cd
        {
            get
            {
                return this.cd;
            }
            set
            {
                this.cd = value;
            }
        }
    }

    /// <summary>
    /// Local instrument also carried as a free Cd string, written unchanged.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LocalInstrument2Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class LocalInstrument2Choice
    {
        private string cd;

        [System.Xml.Serialization.XmlElementAttribute("Cd", Order=0)]
        public string Cd
        {
            get
            {
                return this.cd;
            }
            set
            {
                this.cd = value;
            }
        }
    }

    /// <summary>
    /// Account wrapper reused for CdtrAcct, DbtrAcct and OrgnlDbtrAcct; it only holds the Id
    /// choice.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CashAccount16", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class CashAccount16
    {
        private AccountIdentification4Choice id;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public AccountIdentification4Choice Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }

    /// <summary>
    /// Account identification written as IBAN, then Othr; both may be set at once because they are
    /// independent properties.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AccountIdentification4Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class AccountIdentification4Choice
    {
        private string iban;

        private GenericAccountIdentification1 othr;

        /// <summary>
        /// The string is written as given, without spacing removed or any check digits computed in
        /// this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("IBAN", Order=0)]
        public string IBAN
        {
            get
            {
                return this.iban;
            }
            set
            {
                this.iban = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Othr", Order=1)]
        public GenericAccountIdentification1 Othr
        {
            get
            {
                return this.othr;
            }
            set
            {
                this.othr = value;
            }
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericAccountIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GenericAccountIdentification1
    {
        private string id;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }

    /// <summary>
    /// Agent wrapper used for both CdtrAgt and DbtrAgt, holding only FinInstnId.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BranchAndFinancialInstitutionIdentification4", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class BranchAndFinancialInstitutionIdentification4
    {
        private FinancialInstitutionIdentification7 finInstnId;

        [System.Xml.Serialization.XmlElementAttribute("FinInstnId", Order=0)]
        public FinancialInstitutionIdentification7 FinInstnId
        {
            get
            {
                return this.finInstnId;
            }
            set
            {
                this.finInstnId = value;
            }
        }
    }

    /// <summary>
    /// Institution identified by BIC, by Othr, or by both, written in that order when non-null.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FinancialInstitutionIdentification7", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class FinancialInstitutionIdentification7
    {
        private string bic;

        private GenericFinancialIdentification1 othr;

        [System.Xml.Serialization.XmlElementAttribute("BIC", Order=0)]
        public string BIC
        {
            get
            {
                return this.bic;
            }
            set
            {
                this.bic = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Othr", Order=1)]
        public GenericFinancialIdentification1 Othr
        {
            get
            {
                return this.othr;
            }
            set
            {
                this.othr = value;
            }
        }
    }

    /// <summary>
    /// Generic institution identifier holding only an Id string.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericFinancialIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GenericFinancialIdentification1
    {
        private string id;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }

    /// <summary>
    /// One direct debit transaction, written as PmtId, InstdAmt, DrctDbtTx, DbtrAgt, Dbtr,
    /// DbtrAcct, RmtInf; none of these has a Specified flag because all are references.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DirectDebitTransactionInformation9", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class DirectDebitTransactionInformation9
    {
        private PaymentIdentification1 pmtId;

        /// <summary>
        /// The amount of this single transaction; its currency travels as the Ccy attribute of the
        /// InstdAmt element.
        /// </summary>
        private ActiveOrHistoricCurrencyAndAmount instdAmt;

        private DirectDebitTransaction6 drctDbtTx;

        private BranchAndFinancialInstitutionIdentification4 dbtrAgt;

        private PartyIdentification32 dbtr;

        private CashAccount16 dbtrAcct;

        private RemittanceInformation5 rmtInf;

        [System.Xml.Serialization.XmlElementAttribute("PmtId", Order=0)]
        public PaymentIdentification1 PmtId
        {
            get
            {
                return this.pmtId;
            }
            set
            {
                this.pmtId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InstdAmt", Order=1)]
        public ActiveOrHistoricCurrencyAndAmount InstdAmt
        {
            get
            {
                return this.instdAmt;
            }
            set
            {
                this.instdAmt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DrctDbtTx", Order=2)]
        public DirectDebitTransaction6 DrctDbtTx
        {
            get
            {
                return this.drctDbtTx;
            }
            set
            {
                this.drctDbtTx = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DbtrAgt", Order=3)]
        public BranchAndFinancialInstitutionIdentification4 DbtrAgt
        {
            get
            {
                return this.dbtrAgt;
            }
            set
            {
                this.dbtrAgt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Dbtr", Order=4)]
        public PartyIdentification32 Dbtr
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

        [System.Xml.Serialization.XmlElementAttribute("DbtrAcct", Order=5)]
        public CashAccount16 DbtrAcct
        {
            get
            {
                return this.dbtrAcct;
            }
            set
            {
                this.dbtrAcct = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RmtInf", Order=6)]
        public RemittanceInformation5 RmtInf
        {
            get
            {
                return this.rmtInf;
            }
            set
            {
                this.rmtInf = value;
            }
        }
    }

    /// <summary>
    /// Carries only the EndToEndId string for the transaction.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PaymentIdentification1
    {
        private string endToEndId;

        [System.Xml.Serialization.XmlElementAttribute("EndToEndId", Order=0)]
        public string EndToEndId
        {
            get
            {
                return this.endToEndId;
            }
            set
            {
                this.endToEndId = value;
            }
        }
    }

    /// <summary>
    /// Wrapper whose only content is the mandate information.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DirectDebitTransaction6", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class DirectDebitTransaction6
    {
        private MandateRelatedInformation6 mndtRltdInf;

        [System.Xml.Serialization.XmlElementAttribute("MndtRltdInf", Order=0)]
        public MandateRelatedInformation6 MndtRltdInf
        {
            get
            {
                return this.mndtRltdInf;
            }
            set
            {
                this.mndtRltdInf = value;
            }
        }
    }

    /// <summary>
    /// Mandate data written as MndtId, DtOfSgntr, AmdmntInd, AmdmntInfDtls; the two value-type
    /// members each have a Specified flag.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MandateRelatedInformation6", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class MandateRelatedInformation6
    {
        private string mndtId;

        /// <summary>
        /// Date-typed, so only the signature day is written, and only while dtOfSgntrSpecified is
        /// true.
        /// </summary>
        private System.DateTime dtOfSgntr;

        private bool dtOfSgntrSpecified;

        /// <summary>
        /// AmdmntInd is written as "true" or "false" only while amdmntIndSpecified is true; it is
        /// independent of whether AmdmntInfDtls is set.
        /// </summary>
        private bool amdmntInd;

        private bool amdmntIndSpecified;

        /// <summary>
        /// Written whenever non-null, whatever AmdmntInd holds, since nothing in this class links
        /// the two.
        /// </summary>
        private AmendmentInformationDetails6 amdmntInfDtls;

        [System.Xml.Serialization.XmlElementAttribute("MndtId", Order=0)]
        public string MndtId
        {
            get
            {
                return this.mndtId;
            }
            set
            {
                this.mndtId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DtOfSgntr", DataType="date", Order=1)]
        public System.DateTime DtOfSgntr
        {
            get
            {
                return this.dtOfSgntr;
            }
            set
            {
                this.dtOfSgntr = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DtOfSgntrSpecified
        {
            get
            {
                return this.dtOfSgntrSpecified;
            }
            set
            {
                this.dtOfSgntrSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AmdmntInd", Order=2)]
        public bool AmdmntInd
        {
            get
            {
                return this.amdmntInd;
            }
            set
            {
                this.amdmntInd = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmdmntIndSpecified
        {
            get
            {
                return this.amdmntIndSpecified;
            }
            set
            {
                this.amdmntIndSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AmdmntInfDtls", Order=3)]
        public AmendmentInformationDetails6 AmdmntInfDtls
        {
            get
            {
                return this.amdmntInfDtls;
            }
            set
            {
                this.amdmntInfDtls = value;
            }
        }
    }

    /// <summary>
    /// Previous mandate data: the earlier mandate Id string and the earlier debtor account, each
    /// omitted when null.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AmendmentInformationDetails6", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class AmendmentInformationDetails6
    {
        private string orgnlMndtId;

        private CashAccount16 orgnlDbtrAcct;

        [System.Xml.Serialization.XmlElementAttribute("OrgnlMndtId", Order=0)]
        public string OrgnlMndtId
        {
            get
            {
                return this.orgnlMndtId;
            }
            set
            {
                this.orgnlMndtId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OrgnlDbtrAcct", Order=1)]
        public CashAccount16 OrgnlDbtrAcct
        {
            get
            {
                return this.orgnlDbtrAcct;
            }
            set
            {
                this.orgnlDbtrAcct = value;
            }
        }
    }

    /// <summary>
    /// Amount shape: Ccy becomes an XML attribute and Value becomes the element's text, so Ccy
    /// "EUR" with 12.30m in InstdAmt gives &lt;InstdAmt Ccy="EUR"&gt;12.30&lt;/InstdAmt&gt;; the
    /// element name comes from the property that holds the instance.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ActiveOrHistoricCurrencyAndAmount", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        private string ccy;

        private decimal value;

        /// <summary>
        /// A null Ccy leaves the attribute out, while the amount text is still written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ccy
        {
            get
            {
                return this.ccy;
            }
            set
            {
                this.ccy = value;
            }
        }

        /// <summary>
        /// XmlText makes the decimal the element's character content, written with its own scale;
        /// no rounding to a currency's decimals happens in this class.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // this.value is the field and value is the setter's implicit parameter; the this.
                // prefix is what tells them apart.
                this.value = value;
            }
        }
    }

    /// <summary>
    /// Postal address written as PstCd, TwnNm, Ctry, then one AdrLine element for each array item.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PostalAddress6", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PostalAddress6
    {
        private string pstCd;

        private string twnNm;

        private string ctry;

        private string[] adrLine;

        [System.Xml.Serialization.XmlElementAttribute("PstCd", Order=0)]
        public string PstCd
        {
            get
            {
                return this.pstCd;
            }
            set
            {
                this.pstCd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TwnNm", Order=1)]
        public string TwnNm
        {
            get
            {
                return this.twnNm;
            }
            set
            {
                this.twnNm = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Ctry", Order=2)]
        public string Ctry
        {
            get
            {
                return this.ctry;
            }
            set
            {
                this.ctry = value;
            }
        }

        /// <summary>
        /// Each string becomes a separate AdrLine element in array order; the class sets no limit
        /// on their count or length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AdrLine", Order=3)]
        public string[] AdrLine
        {
            get
            {
                return this.adrLine;
            }
            set
            {
                this.adrLine = value;
            }
        }
    }

    /// <summary>
    /// Unstructured remittance text; each array item becomes its own Ustrd element.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RemittanceInformation5", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class RemittanceInformation5
    {
        private string[] ustrd;

        [System.Xml.Serialization.XmlElementAttribute("Ustrd", Order=0)]
        public string[] Ustrd
        {
            get
            {
                return this.ustrd;
            }
            set
            {
                this.ustrd = value;
            }
        }
    }

    /// <summary>
    /// Declares no members, so an instance only ever writes an empty element.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxAuthorisation1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxAuthorisation1
    {
    }

    /// <summary>
    /// No members; a non-null FrToDt therefore appears as an empty element.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DatePeriodDetails", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class DatePeriodDetails
    {
    }

    /// <summary>
    /// No members; a non-null TaxAmt therefore appears as an empty element.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxAmount1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class TaxAmount1
    {
    }

    /// <summary>
    /// The member names are written as the element text, so renaming one changes the XML produced
    /// and read.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentMethod2Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum PaymentMethod2Code
    {
        /// <summary>
        /// The only member and value 0, so it is also the value of any unassigned PmtMtd.
        /// </summary>
        DD,
    }

    /// <summary>
    /// Charge bearer codes written by name; the element appears only when ChrgBrSpecified is true.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ChargeBearerType1Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum ChargeBearerType1Code
    {
        /// <summary>
        /// Value 0, so an unassigned ChrgBr holds DEBT.
        /// </summary>
        DEBT,
        CRED,
        SHAR,
        SLEV,
    }

    /// <summary>
    /// Sequence type codes written by name into SeqTp.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SequenceType1Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum SequenceType1Code
    {
        /// <summary>
        /// Value 0, so an unassigned SeqTp holds FRST.
        /// </summary>
        FRST,
        RCUR,
        FNAL,
        OOFF,
    }

    /// <summary>
    /// Has no members, so no named value can be given to TaxPeriod1.Tp.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaxRecordPeriod1Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum TaxRecordPeriod1Code
    {
    }
}

namespace SepaSharp
{
    /// <summary>Schema d'echange : SEPA (EUR) ou COPS (XPF).</summary>
    public enum SepaScheme
    {
        /// <summary>
        /// Value 0, so it is the scheme an unassigned SepaScheme holds; the parameterless options
        /// constructor also picks it.
        /// </summary>
        Sepa,
        /// <summary>
        /// Chosen in SepaGeneratorOptions to give "XPF" for DefaultCurrency and SchemeCurrency
        /// instead of "EUR".
        /// </summary>
        Cops,
    }

    /// <summary>Traitement des lignes inexploitables : ecartees, conservees avec avertissement, ou blocage.</summary>
    public enum InvalidRowHandling
    {
        /// <summary>
        /// Value 0 and also the value set by the options constructor.
        /// </summary>
        Skip,
        Warn,
        Fail,
    }

    /// <summary>
    /// Settings bag with no logic beyond its constructor defaults and SchemeCurrency; every flag
    /// not set in the constructor starts false, and every string not set there starts null.
    /// </summary>
    public class SepaGeneratorOptions
    {
        private SepaScheme scheme;

        private string serviceLevelCode;

        private bool batchBooking;

        private bool forceRcur;

        private bool emitMandateAmendments;

        private bool multiCurrency;

        /// <summary>
        /// Seeded once in the constructor from the scheme; it is not recomputed if Scheme changes
        /// afterwards.
        /// </summary>
        private string defaultCurrency;

        private string debtorCountryCode;

        private string debtorCountryColumn;

        private string clientNumberColumn;

        private string contractNumberColumn;

        /// <summary>
        /// Not set by the constructor, so it starts false, as do BatchBooking, ForceRcur and
        /// MultiCurrency.
        /// </summary>
        private bool includeCreditorAddress;

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        private string debtorAccountCurrency;

        private bool warnOnNonEuroSepa;

        private InvalidRowHandling invalidRows;

        private bool validateIbanChecksum;

        private bool requireMandateData;

        /// <summary>
        /// Created in the constructor with case-insensitive keys and exposed read-only, so callers
        /// fill this one instance rather than replacing it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> currencyDecimals;

        /// <summary>
        /// Changing this after construction affects SchemeCurrency immediately but leaves
        /// DefaultCurrency at the value chosen by the constructor.
        /// </summary>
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

        /// <summary>
        /// Set to true by the constructor, unlike the other boolean options that start false.
        /// </summary>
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

        /// <summary>
        /// Set to Skip by the constructor.
        /// </summary>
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

        /// <summary>
        /// Set to true by the constructor.
        /// </summary>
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
        /// Rejette les prélèvements sans colonnes Mandat / DteSign (défaut : true).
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
        /// Delegates to the scheme constructor with Sepa, so both constructors set the same
        /// defaults.
        /// </summary>
        public SepaGeneratorOptions() : 
                this(SepaScheme.Sepa)
        {
        }

        /// <summary>
        /// Sets every non-false default; the order matters only at the end, where DefaultCurrency
        /// is read from the scheme parameter rather than from the Scheme property.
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
            // Using OrdinalIgnoreCase means "eur" and "EUR" address the same entry, and adding
            // both throws a duplicate-key exception.
            this.CurrencyDecimals = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);
            this.ServiceLevelCode = "SEPA";
            // Computed from the constructor argument once: Cops gives "XPF", and Sepa or any other
            // value gives "EUR".
            this.DefaultCurrency = ((scheme == SepaScheme.Cops) ? "XPF" : "EUR");
        }

        /// <summary>
        /// Devise d'échange du schéma actif : "XPF" pour COPS, "EUR" sinon.
        /// </summary>
        public string SchemeCurrency
        {
            // Recomputed on every read from the current Scheme, so it follows later changes, while
            // DefaultCurrency keeps its constructor value.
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
            // Private setter: only the constructor assigns the dictionary, so the reference
            // outside this class is fixed while its entries stay editable.
            private set
            {
                this.currencyDecimals = value;
            }
        }
    }

    /// <summary>
    /// Records one source row left out of the output, with a label and the list of reasons.
    /// </summary>
    public class SepaExcludedRow
    {
        /// <summary>
        /// Holds a reference to the DataRow object itself, so later edits to that row are visible
        /// through this property.
        /// </summary>
        private System.Data.DataRow row;

        private string reference;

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

        /// <summary>
        /// Starts Reasons as an empty list so callers can add to it directly; the public setter can
        /// still replace it, null included.
        /// </summary>
        public SepaExcludedRow()
        {
            this.Reasons = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Reference is concatenated directly before the reasons joined with " ; ", so Reference
        /// "R1" with reasons "a" and "b" gives "R1a ; b"; a null Reference counts as empty, and a
        /// null Reasons list throws at ToArray.
        /// </summary>
        public override string ToString()
        {
            return this.Reference + string.Join(" ; ", this.Reasons.ToArray());
        }
    }

    /// <summary>
    /// Result container with no logic beyond creating its three lists; nothing in the class keeps
    /// Xml, NbOfTxs, CtrlSum or IsEmpty consistent with each other.
    /// </summary>
    public class SepaFileResult
    {
        private string xml;

        private string filePath;

        private bool isEmpty;

        /// <summary>
        /// An int here, whereas the XML header and payment blocks carry their counts as strings.
        /// </summary>
        private int nbOfTxs;

        /// <summary>
        /// Plain decimal total; it keeps whatever scale the assigned value has.
        /// </summary>
        private decimal ctrlSum;

        private string messageId;

        private string schemaVersion;

        private string currency;

        private SepaScheme scheme;

        /// <summary>
        /// Errors, Warnings and ExcludedRows have private setters, so outside code can add to these
        /// lists but can't swap them out.
        /// </summary>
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
        /// Creates all three lists, so Errors, Warnings and ExcludedRows are empty but never null
        /// on a new result.
        /// </summary>
        public SepaFileResult()
        {
            this.Errors = new System.Collections.Generic.List<string>();
            this.Warnings = new System.Collections.Generic.List<string>();
            this.ExcludedRows = new System.Collections.Generic.List<SepaExcludedRow>();
        }
    }
}
