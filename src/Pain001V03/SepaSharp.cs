/*
 * Describes the pain.001.001.03 credit transfer message as classes for XmlSerializer. Document
 * holds CstmrCdtTrfInitn, whose GrpHdr carries the message totals and the initiating party and
 * whose PmtInf array holds payment blocks. Each block has its own identifier, optional count, sum
 * and charge bearer, debtor data and CdtTrfTxInf transactions. The tree is built top-down and
 * serialized from Document: null references give no element, arrays give one sibling element per
 * entry, and hidden bool ...Specified properties decide whether their value-type partners appear.
 * PartyIdentification32, CashAccount16 and the agent class are shared by the initiating, debtor
 * and creditor sides.
 */
namespace SepaSharp.Pain001V03
{
    /// <summary>
    /// Classes of the pain.001.001.03 schema, each bound to its namespace: only the members that
    /// SepaGenerator fills, every element with its Order in the schema sequence.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    [System.Xml.Serialization.XmlRootAttribute("Document", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03", IsNullable=false)]
    public class Document
    {
        /// <summary>
        /// The message sits under CstmrCdtTrfInitn, rather than under an element named after the
        /// schema version as in pain.001.001.02.
        /// </summary>
        private CustomerCreditTransferInitiationV03 cstmrCdtTrfInitn;

        [System.Xml.Serialization.XmlElementAttribute("CstmrCdtTrfInitn", Order=0)]
        public CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn
        {
            get
            {
                return this.cstmrCdtTrfInitn;
            }
            set
            {
                this.cstmrCdtTrfInitn = value;
            }
        }
    }

    /// <summary>
    /// Message body: GrpHdr first, then each PmtInf entry as a sibling element with no wrapper.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CustomerCreditTransferInitiationV03", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CustomerCreditTransferInitiationV03
    {
        private GroupHeader32 grpHdr;

        /// <summary>
        /// Null or empty writes a header with no payment blocks.
        /// </summary>
        private PaymentInstructionInformation3[] pmtInf;

        [System.Xml.Serialization.XmlElementAttribute("GrpHdr", Order=0)]
        public GroupHeader32 GrpHdr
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
        public PaymentInstructionInformation3[] PmtInf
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
    /// This header has neither BtchBookg nor Grpg; in this version, batch booking is set on each
    /// payment block instead.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GroupHeader32", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class GroupHeader32
    {
        private string msgId;

        /// <summary>
        /// There is no DataType override, so the value is written as xs:dateTime with its time and
        /// a zone suffix that follows the value's Kind. With no Specified flag it is always
        /// written, as MinValue if never set.
        /// </summary>
        private System.DateTime creDtTm;

        /// <summary>
        /// Stored as text, so the caller formats the count; for example, 3 transactions become "3".
        /// Nothing here derives it from the PmtInf arrays.
        /// </summary>
        private string nbOfTxs;

        private decimal ctrlSum;

        /// <summary>
        /// CtrlSum is left out while this stays false. Once it is set to true, the sum is written
        /// with the invariant decimal point.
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
        /// The initiating party uses the same party class as the debtor and creditor.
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
    /// Party block: Nm, PstlAdr and Id in that order, each skipped when null.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PartyIdentification32", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// Only the OrgId branch is modelled, so the party Id can only carry an organisation
    /// identification.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Party6Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class Party6Choice
    {
        private OrganisationIdentification4 orgId;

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
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="OrganisationIdentification4", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class OrganisationIdentification4
    {
        /// <summary>
        /// A list: each entry becomes an Othr element under OrgId, in array order, where
        /// pain.001.001.02 has a single PrtryId.
        /// </summary>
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
    /// Holds only Id. No scheme name or issuer element is modelled, so only the identifier text is
    /// written.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericOrganisationIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// Payment block with its own identifier, optional batch booking, count and sum, a service
    /// level, an execution date, the debtor side, an optional charge bearer and the transactions,
    /// written in the Order sequence of its properties.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentInstructionInformation3", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PaymentInstructionInformation3
    {
        /// <summary>
        /// Written first in the block, before PmtMtd. A null value drops the element.
        /// </summary>
        private string pmtInfId;

        private PaymentMethod3Code pmtMtd;

        private bool btchBookg;

        /// <summary>
        /// BtchBookg is written only when this is true. Left false, the block carries no BtchBookg,
        /// whatever the stored value.
        /// </summary>
        private bool btchBookgSpecified;

        /// <summary>
        /// Per-block count as text. The class ties it neither to GroupHeader32.NbOfTxs nor to the
        /// CdtTrfTxInf length, so the caller sets each of them.
        /// </summary>
        private string nbOfTxs;

        private decimal ctrlSum;

        /// <summary>
        /// Controls CtrlSum in the same way. For example, transactions of 1200 and 75.25 in one
        /// block give a CtrlSum of 1275.25 only if the caller adds them up and sets this flag.
        /// </summary>
        private bool ctrlSumSpecified;

        private PaymentTypeInformation19 pmtTpInf;

        /// <summary>
        /// DataType date on the property makes it date-only, so any time of day is dropped in the
        /// XML.
        /// </summary>
        private System.DateTime reqdExctnDt;

        private PartyIdentification32 dbtr;

        private CashAccount16 dbtrAcct;

        private BranchAndFinancialInstitutionIdentification4 dbtrAgt;

        /// <summary>
        /// DEBT is member zero, so setting ChrgBrSpecified without assigning this field writes
        /// DEBT.
        /// </summary>
        private ChargeBearerType1Code chrgBr;

        /// <summary>
        /// ChrgBr appears only while this is true, placed after DbtrAgt and before the
        /// transactions.
        /// </summary>
        private bool chrgBrSpecified;

        /// <summary>
        /// Each transaction becomes a CdtTrfTxInf element; these are the last children of the
        /// block.
        /// </summary>
        private CreditTransferTransactionInformation10[] cdtTrfTxInf;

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

        /// <summary>
        /// PmtMtd has no flag and is always written. TRF is its only member and its default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PmtMtd", Order=1)]
        public PaymentMethod3Code PmtMtd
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
        public PaymentTypeInformation19 PmtTpInf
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

        [System.Xml.Serialization.XmlElementAttribute("ReqdExctnDt", DataType="date", Order=6)]
        public System.DateTime ReqdExctnDt
        {
            get
            {
                return this.reqdExctnDt;
            }
            set
            {
                this.reqdExctnDt = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Dbtr", Order=7)]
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

        [System.Xml.Serialization.XmlElementAttribute("DbtrAcct", Order=8)]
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

        [System.Xml.Serialization.XmlElementAttribute("DbtrAgt", Order=9)]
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

        [System.Xml.Serialization.XmlElementAttribute("CdtTrfTxInf", Order=11)]
        public CreditTransferTransactionInformation10[] CdtTrfTxInf
        {
            get
            {
                return this.cdtTrfTxInf;
            }
            set
            {
                this.cdtTrfTxInf = value;
            }
        }
    }

    /// <summary>
    /// Wraps the service level. If it is null on the block, no PmtTpInf element is written.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentTypeInformation19", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PaymentTypeInformation19
    {
        private ServiceLevel8Choice svcLvl;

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
    }

    /// <summary>
    /// Cd is free text here, unlike the enum in pain.001.001.02. Any string is written as is, and a
    /// null Cd leaves SvcLvl empty.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ServiceLevel8Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// Account identification followed by an optional Ccy, which is written only when non-null.
    /// Used for both DbtrAcct and CdtrAcct.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CashAccount16", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CashAccount16
    {
        private AccountIdentification4Choice id;

        private string ccy;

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

        [System.Xml.Serialization.XmlElementAttribute("Ccy", Order=1)]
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
    }

    /// <summary>
    /// Only the IBAN branch is modelled, and the string goes out exactly as set.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AccountIdentification4Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class AccountIdentification4Choice
    {
        private string iban;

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
    }

    /// <summary>
    /// Agent wrapper shared by DbtrAgt and CdtrAgt.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BranchAndFinancialInstitutionIdentification4", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// Whichever of BIC and Othr is non-null is written, BIC first. Setting just one of them gives
    /// a single branch of the choice, and Othr takes the place of the PrtryId in pain.001.001.02.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FinancialInstitutionIdentification7", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// Holds the identifier text of the Othr branch, and nothing else.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericFinancialIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// One transaction: PmtId, Amt, CdtrAgt, Cdtr, CdtrAcct and RmtInf, the same sequence as in
    /// pain.001.001.02 but built from this version's types.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CreditTransferTransactionInformation10", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CreditTransferTransactionInformation10
    {
        private PaymentIdentification1 pmtId;

        private AmountType3Choice amt;

        private BranchAndFinancialInstitutionIdentification4 cdtrAgt;

        private PartyIdentification32 cdtr;

        private CashAccount16 cdtrAcct;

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

        [System.Xml.Serialization.XmlElementAttribute("Amt", Order=1)]
        public AmountType3Choice Amt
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

        [System.Xml.Serialization.XmlElementAttribute("CdtrAgt", Order=2)]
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

        [System.Xml.Serialization.XmlElementAttribute("Cdtr", Order=3)]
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

        [System.Xml.Serialization.XmlElementAttribute("CdtrAcct", Order=4)]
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

        [System.Xml.Serialization.XmlElementAttribute("RmtInf", Order=5)]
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
    /// Has the same C# name as the pain.001.001.02 class, but it is a distinct type bound to this
    /// version's namespace, so instances cannot be shared between the two trees.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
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
    /// Amount holder with only the instructed amount.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AmountType3Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class AmountType3Choice
    {
        private ActiveOrHistoricCurrencyAndAmount instdAmt;

        [System.Xml.Serialization.XmlElementAttribute("InstdAmt", Order=0)]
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
    }

    /// <summary>
    /// Ccy becomes an attribute and Value the text. For example, Ccy "EUR" and Value 1200m give
    /// &lt;InstdAmt Ccy="EUR"&gt;1200&lt;/InstdAmt&gt;. The decimal keeps its own scale, so
    /// 1200.00m would print 1200.00.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ActiveOrHistoricCurrencyAndAmount", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        private string ccy;

        private decimal value;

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

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // this.value names the field, while the bare value is the setter's argument;
                // dropping this would leave the field unchanged.
                this.value = value;
            }
        }
    }

    /// <summary>
    /// PstCd, TwnNm and Ctry come ahead of AdrLine, the reverse of PostalAddress1, where AdrLine
    /// precedes Ctry. For example, PstCd "75002", TwnNm "Paris", Ctry "FR" and one line "1 rue de
    /// la Paix" are written in that order.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PostalAddress6", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PostalAddress6
    {
        private string pstCd;

        private string twnNm;

        private string ctry;

        /// <summary>
        /// Each entry is a separate AdrLine element, the last children of the address. Null writes
        /// none.
        /// </summary>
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

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RemittanceInformation5", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class RemittanceInformation5
    {
        /// <summary>
        /// One Ustrd element per entry, in array order.
        /// </summary>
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
    /// Written by name; its only member, TRF, is also the default.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentMethod3Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum PaymentMethod3Code
    {
        TRF,
    }

    /// <summary>
    /// Written by member name. DEBT is member zero, so it is also the value of an unassigned
    /// ChrgBr.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ChargeBearerType1Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum ChargeBearerType1Code
    {
        DEBT,
        CRED,
        SHAR,
        SLEV,
    }
}
