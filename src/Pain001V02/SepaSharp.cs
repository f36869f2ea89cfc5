/*
 * Describes the pain.001.001.02 credit transfer message as classes for XmlSerializer. Document
 * holds one pain.001.001.02 element. Its GrpHdr carries the message totals and the initiating
 * party, and its PmtInf array holds payment blocks, each with debtor data and CdtTrfTxInf
 * transactions. A caller builds the tree top-down and serializes it from Document: null references
 * produce no element, and arrays produce one sibling element per entry with no wrapper. Each bool
 * ...Specified property is hidden from the XML and decides whether its value-type partner is
 * written, while PartyIdentification8, CashAccount7 and the agent class serve the initiating,
 * debtor and creditor sides alike.
 */
namespace SepaSharp.Pain001V02
{
    /// <summary>
    /// Classes of the pain.001.001.02 schema, each bound to its namespace: only the members that
    /// SepaGenerator fills, every element with its Order in the schema sequence.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    [System.Xml.Serialization.XmlRootAttribute("Document", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02", IsNullable=false)]
    public class Document
    {
        /// <summary>
        /// This is the single child of the root. If it is left null, serialization yields an empty
        /// Document element with no message inside.
        /// </summary>
        private Pain00100102 pain00100102;

        /// <summary>
        /// The element name is given here because pain.001.001.02, with its dots, cannot be a C#
        /// identifier. The property name itself never appears in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("pain.001.001.02", Order=0)]
        public Pain00100102 Pain00100102
        {
            get
            {
                return this.pain00100102;
            }
            set
            {
                this.pain00100102 = value;
            }
        }
    }

    /// <summary>
    /// Message body: GrpHdr is written first, then every PmtInf entry as a repeated sibling
    /// element. The XML type name has the same spelling as the element name.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="pain.001.001.02", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class Pain00100102
    {
        private GroupHeader1 grpHdr;

        /// <summary>
        /// Null or empty leaves the message with a header only, because no PmtInf element is
        /// written.
        /// </summary>
        private PaymentInstructionInformation1[] pmtInf;

        [System.Xml.Serialization.XmlElementAttribute("GrpHdr", Order=0)]
        public GroupHeader1 GrpHdr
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
        public PaymentInstructionInformation1[] PmtInf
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
    /// Message header. NbOfTxs and CtrlSum here are plain stored values; this class never computes
    /// them or checks them against the PmtInf content.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GroupHeader1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class GroupHeader1
    {
        private string msgId;

        /// <summary>
        /// There is no DataType override, so the value is written as a full xs:dateTime: the time
        /// is kept, and any zone suffix follows the value's Kind. It has no Specified flag, so it
        /// is always written, as MinValue if never set.
        /// </summary>
        private System.DateTime creDtTm;

        private bool btchBookg;

        /// <summary>
        /// Keeps BtchBookg out of the XML unless this is set to true, whatever btchBookg holds.
        /// </summary>
        private bool btchBookgSpecified;

        /// <summary>
        /// This is a string, so the caller formats the count itself; for example, two transactions
        /// become "2". Nothing here checks that it is numeric.
        /// </summary>
        private string nbOfTxs;

        private decimal ctrlSum;

        /// <summary>
        /// While this is false, CtrlSum is left out entirely. When it is true, a value of 1275.25m
        /// is written as 1275.25, always with the invariant decimal point.
        /// </summary>
        private bool ctrlSumSpecified;

        /// <summary>
        /// Grpg has no Specified flag, so it is always written. GRPD is the enum's only member and
        /// also its default, so an untouched header writes GRPD too.
        /// </summary>
        private Grouping1Code grpg;

        private PartyIdentification8 initgPty;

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

        /// <summary>
        /// Written as true or false only when BtchBookgSpecified is true.
        /// </summary>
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
        /// XmlIgnore hides this flag. XmlSerializer pairs it with BtchBookg through the Specified
        /// suffix, so renaming either side breaks the pairing, and BtchBookg would then always be
        /// written.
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

        [System.Xml.Serialization.XmlElementAttribute("Grpg", Order=5)]
        public Grouping1Code Grpg
        {
            get
            {
                return this.grpg;
            }
            set
            {
                this.grpg = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InitgPty", Order=6)]
        public PartyIdentification8 InitgPty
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
    /// Party block reused for InitgPty, Dbtr and Cdtr. Nm, PstlAdr and Id are written in that
    /// order, and any null one is skipped, so a party can carry just a name.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PartyIdentification8", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class PartyIdentification8
    {
        private string nm;

        private PostalAddress1 pstlAdr;

        private Party2Choice id;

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
        public PostalAddress1 PstlAdr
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
        public Party2Choice Id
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

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PostalAddress1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class PostalAddress1
    {
        /// <summary>
        /// Each entry becomes its own AdrLine element ahead of Ctry. For example, {"1 rue de la
        /// Paix", "75002 Paris"} with Ctry "FR" writes two AdrLine elements, then Ctry.
        /// </summary>
        private string[] adrLine;

        private string ctry;

        [System.Xml.Serialization.XmlElementAttribute("AdrLine", Order=0)]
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

        [System.Xml.Serialization.XmlElementAttribute("Ctry", Order=1)]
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
    }

    /// <summary>
    /// Only the OrgId branch of this choice is modelled, so a party Id here can only hold an
    /// organisation identification.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Party2Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class Party2Choice
    {
        private OrganisationIdentification2 orgId;

        [System.Xml.Serialization.XmlElementAttribute("OrgId", Order=0)]
        public OrganisationIdentification2 OrgId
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="OrganisationIdentification2", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class OrganisationIdentification2
    {
        /// <summary>
        /// The organisation is identified by a single PrtryId, not by the Othr list used in the
        /// pain.001.001.03 classes.
        /// </summary>
        private GenericIdentification3 prtryId;

        [System.Xml.Serialization.XmlElementAttribute("PrtryId", Order=0)]
        public GenericIdentification3 PrtryId
        {
            get
            {
                return this.prtryId;
            }
            set
            {
                this.prtryId = value;
            }
        }
    }

    /// <summary>
    /// Holds one Id string, used both under OrgId and as the proprietary identification of a
    /// financial institution.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericIdentification3", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class GenericIdentification3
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
    /// Payment block. Compared with the pain.001.001.03 classes, it has no PmtInfId, no per-block
    /// count or sum and no charge bearer; batch booking and totals live only in GroupHeader1.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentInstructionInformation1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class PaymentInstructionInformation1
    {
        /// <summary>
        /// Always written, since it has no Specified flag. TRF is the only member and also the
        /// default, so a block with PmtMtd unset still writes TRF.
        /// </summary>
        private PaymentMethod3Code pmtMtd;

        private PaymentTypeInformation1 pmtTpInf;

        /// <summary>
        /// DataType date on the property writes only the calendar date, so a value at 14:30 on a
        /// given day loses its time in the XML.
        /// </summary>
        private System.DateTime reqdExctnDt;

        private PartyIdentification8 dbtr;

        private CashAccount7 dbtrAcct;

        private BranchAndFinancialInstitutionIdentification3 dbtrAgt;

        /// <summary>
        /// Each transaction becomes a CdtTrfTxInf element after DbtrAgt. Null or empty writes none.
        /// </summary>
        private CreditTransferTransactionInformation1[] cdtTrfTxInf;

        [System.Xml.Serialization.XmlElementAttribute("PmtMtd", Order=0)]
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

        [System.Xml.Serialization.XmlElementAttribute("PmtTpInf", Order=1)]
        public PaymentTypeInformation1 PmtTpInf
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

        [System.Xml.Serialization.XmlElementAttribute("ReqdExctnDt", DataType="date", Order=2)]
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

        [System.Xml.Serialization.XmlElementAttribute("Dbtr", Order=3)]
        public PartyIdentification8 Dbtr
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

        [System.Xml.Serialization.XmlElementAttribute("DbtrAcct", Order=4)]
        public CashAccount7 DbtrAcct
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

        [System.Xml.Serialization.XmlElementAttribute("DbtrAgt", Order=5)]
        public BranchAndFinancialInstitutionIdentification3 DbtrAgt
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

        [System.Xml.Serialization.XmlElementAttribute("CdtTrfTxInf", Order=6)]
        public CreditTransferTransactionInformation1[] CdtTrfTxInf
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
    /// Wraps only the service level. If it is left null on the block, no PmtTpInf element is
    /// written.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentTypeInformation1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class PaymentTypeInformation1
    {
        private ServiceLevel2Choice svcLvl;

        [System.Xml.Serialization.XmlElementAttribute("SvcLvl", Order=0)]
        public ServiceLevel2Choice SvcLvl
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
    /// Cd is an enum here, so only SEPA, SDVA or PRPT can appear. With CdSpecified false, the
    /// SvcLvl element is written empty.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ServiceLevel2Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class ServiceLevel2Choice
    {
        private ServiceLevel1Code cd;

        private bool cdSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Cd", Order=0)]
        public ServiceLevel1Code Cd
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

        /// <summary>
        /// Setting this to true without ever assigning Cd writes SEPA, the enum's first and default
        /// member.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CdSpecified
        {
            get
            {
                return this.cdSpecified;
            }
            set
            {
                this.cdSpecified = value;
            }
        }
    }

    /// <summary>
    /// The account holds just an Id, with no currency element, unlike CashAccount16 of
    /// pain.001.001.03. It is used for both DbtrAcct and CdtrAcct.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CashAccount7", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class CashAccount7
    {
        private AccountIdentification3Choice id;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public AccountIdentification3Choice Id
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

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AccountIdentification3Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class AccountIdentification3Choice
    {
        /// <summary>
        /// The IBAN string is written exactly as given; this class neither strips spaces nor checks
        /// it.
        /// </summary>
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
    /// Agent wrapper used for both DbtrAgt and CdtrAgt.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BranchAndFinancialInstitutionIdentification3", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class BranchAndFinancialInstitutionIdentification3
    {
        private FinancialInstitutionIdentification5Choice finInstnId;

        [System.Xml.Serialization.XmlElementAttribute("FinInstnId", Order=0)]
        public FinancialInstitutionIdentification5Choice FinInstnId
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
    /// Whichever of BIC and PrtryId is non-null is written, BIC first. Setting exactly one of them
    /// yields a single branch of the choice.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FinancialInstitutionIdentification5Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class FinancialInstitutionIdentification5Choice
    {
        private string bic;

        private GenericIdentification3 prtryId;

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

        [System.Xml.Serialization.XmlElementAttribute("PrtryId", Order=1)]
        public GenericIdentification3 PrtryId
        {
            get
            {
                return this.prtryId;
            }
            set
            {
                this.prtryId = value;
            }
        }
    }

    /// <summary>
    /// One transaction: PmtId, Amt, CdtrAgt, Cdtr, CdtrAcct and RmtInf in that order, with the
    /// creditor's agent coming before the creditor.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CreditTransferTransactionInformation1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class CreditTransferTransactionInformation1
    {
        private PaymentIdentification1 pmtId;

        private AmountType2Choice amt;

        private BranchAndFinancialInstitutionIdentification3 cdtrAgt;

        private PartyIdentification8 cdtr;

        private CashAccount7 cdtrAcct;

        private RemittanceInformation1 rmtInf;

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
        public AmountType2Choice Amt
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
        public BranchAndFinancialInstitutionIdentification3 CdtrAgt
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
        public PartyIdentification8 Cdtr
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
        public CashAccount7 CdtrAcct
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
        public RemittanceInformation1 RmtInf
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
    /// Holds only EndToEndId, written as given.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentIdentification1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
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
    /// Amount holder with only the instructed amount branch.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AmountType2Choice", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class AmountType2Choice
    {
        private CurrencyAndAmount instdAmt;

        [System.Xml.Serialization.XmlElementAttribute("InstdAmt", Order=0)]
        public CurrencyAndAmount InstdAmt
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
    /// Ccy becomes an attribute and Value the element text. For example, Ccy "EUR" with Value
    /// 75.25m writes &lt;InstdAmt Ccy="EUR"&gt;75.25&lt;/InstdAmt&gt;, and a null Ccy drops the
    /// attribute.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CurrencyAndAmount", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class CurrencyAndAmount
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
                // Inside the setter, value is the incoming argument, so the field must be reached
                // through this. Without it, the argument would be assigned to itself and the field
                // would never change.
                this.value = value;
            }
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RemittanceInformation1", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public class RemittanceInformation1
    {
        /// <summary>
        /// Each remittance line becomes its own Ustrd element, in array order.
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
    /// Written by member name, so the single member appears as the text TRF.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PaymentMethod3Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public enum PaymentMethod3Code
    {
        TRF,
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Grouping1Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public enum Grouping1Code
    {
        GRPD,
    }

    /// <summary>
    /// Members are written by name. Because Cd is a value type with its own flag, a level appears
    /// only when CdSpecified is true.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ServiceLevel1Code", Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.02")]
    public enum ServiceLevel1Code
    {
        SEPA,
        SDVA,
        PRPT,
    }
}
