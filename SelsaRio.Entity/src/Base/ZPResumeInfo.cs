/*
 * Holds one resume record as private backing fields, each exposed through a public property whose
 * getter returns that field and whose setter assigns only when the incoming value differs from the
 * stored one. No property reads or writes any field but its own, so values can be set in any order
 * and none is computed from another. Text-like data, RDate included, is kept as string; counts and
 * identifiers use int or Nullable<int>, and one timestamp uses Nullable<DateTime>. There are no
 * methods, no validation and no change notification, so whatever a caller assigns is what later
 * readers see.
 */
using System;

namespace SelsaRio.Entity.Base
{
    /// <summary>
    /// Has no constructor, so a new instance holds 0 in ID and null in every other field. There is
    /// no Equals or GetHashCode override, so two instances filled with the same values are still
    /// different objects to ==, Equals and hash-based collections.
    /// </summary>
    public class ZPResumeInfo 
    {
        /// <summary>
        /// The only non-nullable field: an instance whose ID was never set reads 0, and nothing
        /// here tells that apart from a record whose ID really is 0.
        /// </summary>
        private int fID;
        /// <summary>
        /// Like the other string fields, accepts any text, including null and the empty string,
        /// with no length, trimming or format rule applied on the way in.
        /// </summary>
        private string fA0101;
        private string fA0102;
        private string fA0103;
        private string fA0104;
        private string fA0105;
        private string fA0109;
        private string fA0110;
        private string fA0111;
        private string fA0112;
        private string fA0116;
        private string fA0117;
        private string fA0118;
        private string fA0121;
        private string fA0122;
        private string fA0123;
        private string fA0124;
        private string fA0125;
        /// <summary>
        /// The A02xx strings are stored separately from the A01xx ones, so setting one group never
        /// touches the other.
        /// </summary>
        private string fA0201;
        private string fA0202;
        private string fA0203;
        private string fA0204;
        private string fA0205;
        private string fA0206;
        private string fA0207;
        private string fA0208;
        private string fA0209;
        /// <summary>
        /// Nullable&lt;short&gt; rather than int: a constant such as 1 converts implicitly when
        /// assigned to Active, but an int variable needs an explicit cast, and a value outside
        /// -32768..32767 cannot be held.
        /// </summary>
        private Nullable<short> fActive;
        /// <summary>
        /// Status and CVStatus are separate strings; setting one leaves the other unchanged, and
        /// nothing keeps them in step.
        /// </summary>
        private string fStatus;
        /// <summary>
        /// CreUser is text while ModifyUser is Nullable&lt;int&gt;, so copying between the two
        /// needs a conversion in each direction.
        /// </summary>
        private string fCreUser;
        private string fMessageID;
        /// <summary>
        /// Several fields from here on are Nullable&lt;int&gt;, where null means no value was
        /// assigned and is distinct from 0.
        /// </summary>
        private Nullable<int> fA0188;
        private Nullable<int> fInterViewID;
        /// <summary>
        /// Subject, MessageID, TransferResume and MessagesHaveSend are all free text here; none is
        /// parsed into a structured value.
        /// </summary>
        private string fSubject;
        private string fTransferResume;
        private Nullable<int> fReadFlag;
        /// <summary>
        /// Kept as a string, so no date is parsed, checked or normalised; two differently formatted
        /// texts for the same moment count as different values.
        /// </summary>
        private string fRDate;
        private string fMessagesHaveSend;
        private string fF1;
        private string fF2;
        private string fFolderID;
        private string fF3;
        private string fF4;
        private string fResumeFlag;
        private string fPX1;
        private string fA0505;
        private string fA02031;
        private string fPYDM;
        private string fCVSource;
        private string fA9901;
        private string fCVStatus;
        /// <summary>
        /// Separate from fA0109 despite the similar name: one is Nullable&lt;int&gt;, the other a
        /// string, and neither property reads the other.
        /// </summary>
        private Nullable<int> fA01099;
        /// <summary>
        /// Count-like fields such as this one, fRemarkCount, fToDoCnt and fMatch_Count are
        /// Nullable&lt;int&gt;; lifted arithmetic yields null when the stored value is null, so
        /// WorkCount + 1 on a new instance gives null, not 1.
        /// </summary>
        private Nullable<int> fWorkCount;
        private Nullable<int> fModifyUser;
        private Nullable<int> fRecommendAnnex;
        private Nullable<int> fInterviewAnnex;
        private Nullable<int> fAnnexCount;
        private Nullable<int> fF4ID;
        private Nullable<int> fRemarkCount;
        private Nullable<int> fCVType;
        private string fA0204BM;
        private Nullable<int> fSCCount;
        /// <summary>
        /// Nationality, School and Address are plain strings with no link to the A01xx or A02xx
        /// fields; filling one does not fill any other.
        /// </summary>
        private string fNationality;
        private string fSchool;
        private string fAddress;
        private Nullable<int> fToDoCnt;
        private Nullable<int> fProCnt;
        private Nullable<int> fEMailCnt;
        /// <summary>
        /// Independent of fA0117: writing A0117_1 leaves A0117 unchanged, and the reverse holds
        /// too.
        /// </summary>
        private string fA0117_1;
        /// <summary>
        /// LastRemark is stored independently of RemarkCount; neither setter updates the other.
        /// </summary>
        private string fLastRemark;
        private Nullable<int> fCustomerLSR;
        private string fEmail1;
        /// <summary>
        /// Shares a prefix with fMatchTime, but the two are set independently; updating one does
        /// not stamp or reset the other.
        /// </summary>
        private Nullable<int> fMatch_Count;
        /// <summary>
        /// The only DateTime-typed field; RDate, by contrast, is text.
        /// </summary>
        private Nullable<System.DateTime> fMatchTime;

        public int ID
        {
            // Getters have no side effects, so reading any property in any order or any number of
            // times returns the last assigned value.
            get
            {
                return fID;
            }
            set
            {
                // Every setter in this class follows this compare-then-assign shape. Nothing else
                // runs in the branch, so for value types the result equals a plain assignment:
                // after ID = 5 the getter returns 5 whether or not 5 was already stored.
                if ((this.fID != value))
                {
                    this.fID = value;
                }
            }
        }

        public string A0101
        {
            get
            {
                return fA0101;
            }
            set
            {
                // For strings, != compares characters ordinally, not references. If the stored
                // text equals the new one, the earlier string object stays in place; null and the
                // empty string differ, so assigning "" over null does replace it.
                if ((this.fA0101 != value))
                {
                    this.fA0101 = value;
                }
            }
        }

        public string A0102
        {
            get
            {
                return fA0102;
            }
            set
            {
                if ((this.fA0102 != value))
                {
                    this.fA0102 = value;
                }
            }
        }

        public string A0103
        {
            get
            {
                return fA0103;
            }
            set
            {
                if ((this.fA0103 != value))
                {
                    this.fA0103 = value;
                }
            }
        }

        public string A0104
        {
            get
            {
                return fA0104;
            }
            set
            {
                if ((this.fA0104 != value))
                {
                    this.fA0104 = value;
                }
            }
        }

        public string A0105
        {
            get
            {
                return fA0105;
            }
            set
            {
                if ((this.fA0105 != value))
                {
                    this.fA0105 = value;
                }
            }
        }

        public string A0109
        {
            get
            {
                return fA0109;
            }
            set
            {
                if ((this.fA0109 != value))
                {
                    this.fA0109 = value;
                }
            }
        }

        public string A0110
        {
            get
            {
                return fA0110;
            }
            set
            {
                if ((this.fA0110 != value))
                {
                    this.fA0110 = value;
                }
            }
        }

        public string A0111
        {
            get
            {
                return fA0111;
            }
            set
            {
                if ((this.fA0111 != value))
                {
                    this.fA0111 = value;
                }
            }
        }

        public string A0112
        {
            get
            {
                return fA0112;
            }
            set
            {
                if ((this.fA0112 != value))
                {
                    this.fA0112 = value;
                }
            }
        }

        public string A0116
        {
            get
            {
                return fA0116;
            }
            set
            {
                if ((this.fA0116 != value))
                {
                    this.fA0116 = value;
                }
            }
        }

        public string A0117
        {
            get
            {
                return fA0117;
            }
            set
            {
                if ((this.fA0117 != value))
                {
                    this.fA0117 = value;
                }
            }
        }

        public string A0118
        {
            get
            {
                return fA0118;
            }
            set
            {
                if ((this.fA0118 != value))
                {
                    this.fA0118 = value;
                }
            }
        }

        public string A0121
        {
            get
            {
                return fA0121;
            }
            set
            {
                if ((this.fA0121 != value))
                {
                    this.fA0121 = value;
                }
            }
        }

        public string A0122
        {
            get
            {
                return fA0122;
            }
            set
            {
                if ((this.fA0122 != value))
                {
                    this.fA0122 = value;
                }
            }
        }

        public string A0123
        {
            get
            {
                return fA0123;
            }
            set
            {
                if ((this.fA0123 != value))
                {
                    this.fA0123 = value;
                }
            }
        }

        public string A0124
        {
            get
            {
                return fA0124;
            }
            set
            {
                if ((this.fA0124 != value))
                {
                    this.fA0124 = value;
                }
            }
        }

        public string A0125
        {
            get
            {
                return fA0125;
            }
            set
            {
                if ((this.fA0125 != value))
                {
                    this.fA0125 = value;
                }
            }
        }

        public string A0201
        {
            get
            {
                return fA0201;
            }
            set
            {
                if ((this.fA0201 != value))
                {
                    this.fA0201 = value;
                }
            }
        }

        public string A0202
        {
            get
            {
                return fA0202;
            }
            set
            {
                if ((this.fA0202 != value))
                {
                    this.fA0202 = value;
                }
            }
        }

        public string A0203
        {
            get
            {
                return fA0203;
            }
            set
            {
                if ((this.fA0203 != value))
                {
                    this.fA0203 = value;
                }
            }
        }

        public string A0204
        {
            get
            {
                return fA0204;
            }
            set
            {
                if ((this.fA0204 != value))
                {
                    this.fA0204 = value;
                }
            }
        }

        public string A0205
        {
            get
            {
                return fA0205;
            }
            set
            {
                if ((this.fA0205 != value))
                {
                    this.fA0205 = value;
                }
            }
        }

        public string A0206
        {
            get
            {
                return fA0206;
            }
            set
            {
                if ((this.fA0206 != value))
                {
                    this.fA0206 = value;
                }
            }
        }

        public string A0207
        {
            get
            {
                return fA0207;
            }
            set
            {
                if ((this.fA0207 != value))
                {
                    this.fA0207 = value;
                }
            }
        }

        public string A0208
        {
            get
            {
                return fA0208;
            }
            set
            {
                if ((this.fA0208 != value))
                {
                    this.fA0208 = value;
                }
            }
        }

        public string A0209
        {
            get
            {
                return fA0209;
            }
            set
            {
                if ((this.fA0209 != value))
                {
                    this.fA0209 = value;
                }
            }
        }

        /// <summary>
        /// Uses the lifted != for short?: null != 0 is true, so assigning 0 to a new instance
        /// stores 0, while assigning null when null is already held skips the assignment with no
        /// visible difference.
        /// </summary>
        public Nullable<short> Active
        {
            get
            {
                return fActive;
            }
            set
            {
                if ((this.fActive != value))
                {
                    this.fActive = value;
                }
            }
        }

        public string Status
        {
            get
            {
                return fStatus;
            }
            set
            {
                if ((this.fStatus != value))
                {
                    this.fStatus = value;
                }
            }
        }

        public string CreUser
        {
            get
            {
                return fCreUser;
            }
            set
            {
                if ((this.fCreUser != value))
                {
                    this.fCreUser = value;
                }
            }
        }

        public string MessageID
        {
            get
            {
                return fMessageID;
            }
            set
            {
                if ((this.fMessageID != value))
                {
                    this.fMessageID = value;
                }
            }
        }

        /// <summary>
        /// Returns null until assigned; callers reading it as int must check HasValue or use
        /// GetValueOrDefault, because .Value throws InvalidOperationException on null.
        /// </summary>
        public Nullable<int> A0188
        {
            get
            {
                return fA0188;
            }
            set
            {
                if ((this.fA0188 != value))
                {
                    this.fA0188 = value;
                }
            }
        }

        public Nullable<int> InterViewID
        {
            get
            {
                return fInterViewID;
            }
            set
            {
                if ((this.fInterViewID != value))
                {
                    this.fInterViewID = value;
                }
            }
        }

        public string Subject
        {
            get
            {
                return fSubject;
            }
            set
            {
                if ((this.fSubject != value))
                {
                    this.fSubject = value;
                }
            }
        }

        public string TransferResume
        {
            get
            {
                return fTransferResume;
            }
            set
            {
                if ((this.fTransferResume != value))
                {
                    this.fTransferResume = value;
                }
            }
        }

        /// <summary>
        /// Nullable&lt;int&gt;, so it has three readable states, null, 0 and any other integer, and
        /// the code here gives none of them a meaning of its own.
        /// </summary>
        public Nullable<int> ReadFlag
        {
            get
            {
                return fReadFlag;
            }
            set
            {
                if ((this.fReadFlag != value))
                {
                    this.fReadFlag = value;
                }
            }
        }

        /// <summary>
        /// Text in, text out: any date format is kept as given, and comparing two RDate values as
        /// strings orders them by characters, not by time.
        /// </summary>
        public string RDate
        {
            get
            {
                return fRDate;
            }
            set
            {
                if ((this.fRDate != value))
                {
                    this.fRDate = value;
                }
            }
        }

        public string MessagesHaveSend
        {
            get
            {
                return fMessagesHaveSend;
            }
            set
            {
                if ((this.fMessagesHaveSend != value))
                {
                    this.fMessagesHaveSend = value;
                }
            }
        }

        public string F1
        {
            get
            {
                return fF1;
            }
            set
            {
                if ((this.fF1 != value))
                {
                    this.fF1 = value;
                }
            }
        }

        public string F2
        {
            get
            {
                return fF2;
            }
            set
            {
                if ((this.fF2 != value))
                {
                    this.fF2 = value;
                }
            }
        }

        /// <summary>
        /// A string, unlike the Nullable&lt;int&gt; F4ID, so a numeric value has to be formatted by
        /// the caller before assignment and parsed again after reading.
        /// </summary>
        public string FolderID
        {
            get
            {
                return fFolderID;
            }
            set
            {
                if ((this.fFolderID != value))
                {
                    this.fFolderID = value;
                }
            }
        }

        public string F3
        {
            get
            {
                return fF3;
            }
            set
            {
                if ((this.fF3 != value))
                {
                    this.fF3 = value;
                }
            }
        }

        public string F4
        {
            get
            {
                return fF4;
            }
            set
            {
                if ((this.fF4 != value))
                {
                    this.fF4 = value;
                }
            }
        }

        /// <summary>
        /// A string, not a bool or int, so any text can be stored; no set of allowed values is
        /// enforced here.
        /// </summary>
        public string ResumeFlag
        {
            get
            {
                return fResumeFlag;
            }
            set
            {
                if ((this.fResumeFlag != value))
                {
                    this.fResumeFlag = value;
                }
            }
        }

        public string PX1
        {
            get
            {
                return fPX1;
            }
            set
            {
                if ((this.fPX1 != value))
                {
                    this.fPX1 = value;
                }
            }
        }

        public string A0505
        {
            get
            {
                return fA0505;
            }
            set
            {
                if ((this.fA0505 != value))
                {
                    this.fA0505 = value;
                }
            }
        }

        /// <summary>
        /// Separate from A0203; this setter compares and stores only fA02031.
        /// </summary>
        public string A02031
        {
            get
            {
                return fA02031;
            }
            set
            {
                if ((this.fA02031 != value))
                {
                    this.fA02031 = value;
                }
            }
        }

        public string PYDM
        {
            get
            {
                return fPYDM;
            }
            set
            {
                if ((this.fPYDM != value))
                {
                    this.fPYDM = value;
                }
            }
        }

        public string CVSource
        {
            get
            {
                return fCVSource;
            }
            set
            {
                if ((this.fCVSource != value))
                {
                    this.fCVSource = value;
                }
            }
        }

        public string A9901
        {
            get
            {
                return fA9901;
            }
            set
            {
                if ((this.fA9901 != value))
                {
                    this.fA9901 = value;
                }
            }
        }

        public string CVStatus
        {
            get
            {
                return fCVStatus;
            }
            set
            {
                if ((this.fCVStatus != value))
                {
                    this.fCVStatus = value;
                }
            }
        }

        /// <summary>
        /// Nullable&lt;int&gt; despite sitting beside string properties with similar names, so
        /// assigning a string here does not compile.
        /// </summary>
        public Nullable<int> A01099
        {
            get
            {
                return fA01099;
            }
            set
            {
                if ((this.fA01099 != value))
                {
                    this.fA01099 = value;
                }
            }
        }

        public Nullable<int> WorkCount
        {
            get
            {
                return fWorkCount;
            }
            set
            {
                if ((this.fWorkCount != value))
                {
                    this.fWorkCount = value;
                }
            }
        }

        public Nullable<int> ModifyUser
        {
            get
            {
                return fModifyUser;
            }
            set
            {
                if ((this.fModifyUser != value))
                {
                    this.fModifyUser = value;
                }
            }
        }

        public Nullable<int> RecommendAnnex
        {
            get
            {
                return fRecommendAnnex;
            }
            set
            {
                if ((this.fRecommendAnnex != value))
                {
                    this.fRecommendAnnex = value;
                }
            }
        }

        public Nullable<int> InterviewAnnex
        {
            get
            {
                return fInterviewAnnex;
            }
            set
            {
                if ((this.fInterviewAnnex != value))
                {
                    this.fInterviewAnnex = value;
                }
            }
        }

        /// <summary>
        /// Stored as given; it is not computed from RecommendAnnex or InterviewAnnex, so keeping
        /// the three consistent is up to whoever sets them.
        /// </summary>
        public Nullable<int> AnnexCount
        {
            get
            {
                return fAnnexCount;
            }
            set
            {
                if ((this.fAnnexCount != value))
                {
                    this.fAnnexCount = value;
                }
            }
        }

        public Nullable<int> F4ID
        {
            get
            {
                return fF4ID;
            }
            set
            {
                if ((this.fF4ID != value))
                {
                    this.fF4ID = value;
                }
            }
        }

        public Nullable<int> RemarkCount
        {
            get
            {
                return fRemarkCount;
            }
            set
            {
                if ((this.fRemarkCount != value))
                {
                    this.fRemarkCount = value;
                }
            }
        }

        /// <summary>
        /// Nullable&lt;int&gt; with no range or list of allowed codes checked, so any int or null
        /// is accepted.
        /// </summary>
        public Nullable<int> CVType
        {
            get
            {
                return fCVType;
            }
            set
            {
                if ((this.fCVType != value))
                {
                    this.fCVType = value;
                }
            }
        }

        /// <summary>
        /// Holds its own string beside A0204; neither setter updates the other.
        /// </summary>
        public string A0204BM
        {
            get
            {
                return fA0204BM;
            }
            set
            {
                if ((this.fA0204BM != value))
                {
                    this.fA0204BM = value;
                }
            }
        }

        public Nullable<int> SCCount
        {
            get
            {
                return fSCCount;
            }
            set
            {
                if ((this.fSCCount != value))
                {
                    this.fSCCount = value;
                }
            }
        }

        public string Nationality
        {
            get
            {
                return fNationality;
            }
            set
            {
                if ((this.fNationality != value))
                {
                    this.fNationality = value;
                }
            }
        }

        public string School
        {
            get
            {
                return fSchool;
            }
            set
            {
                if ((this.fSchool != value))
                {
                    this.fSchool = value;
                }
            }
        }

        public string Address
        {
            get
            {
                return fAddress;
            }
            set
            {
                if ((this.fAddress != value))
                {
                    this.fAddress = value;
                }
            }
        }

        /// <summary>
        /// Like the other counts, not derived from any list held here, so it reflects only what was
        /// last assigned.
        /// </summary>
        public Nullable<int> ToDoCnt
        {
            get
            {
                return fToDoCnt;
            }
            set
            {
                if ((this.fToDoCnt != value))
                {
                    this.fToDoCnt = value;
                }
            }
        }

        public Nullable<int> ProCnt
        {
            get
            {
                return fProCnt;
            }
            set
            {
                if ((this.fProCnt != value))
                {
                    this.fProCnt = value;
                }
            }
        }

        public Nullable<int> EMailCnt
        {
            get
            {
                return fEMailCnt;
            }
            set
            {
                if ((this.fEMailCnt != value))
                {
                    this.fEMailCnt = value;
                }
            }
        }

        public string A0117_1
        {
            get
            {
                return fA0117_1;
            }
            set
            {
                if ((this.fA0117_1 != value))
                {
                    this.fA0117_1 = value;
                }
            }
        }

        public string LastRemark
        {
            get
            {
                return fLastRemark;
            }
            set
            {
                if ((this.fLastRemark != value))
                {
                    this.fLastRemark = value;
                }
            }
        }

        public Nullable<int> CustomerLSR
        {
            get
            {
                return fCustomerLSR;
            }
            set
            {
                if ((this.fCustomerLSR != value))
                {
                    this.fCustomerLSR = value;
                }
            }
        }

        /// <summary>
        /// Email1, Match_Count and MatchTime read their fields through this., where earlier getters
        /// name the field bare; both forms read the same field.
        /// </summary>
        public string Email1
        {
            get
            {
                return this.fEmail1;
            }
            set
            {
                // Same compare-then-assign shape as elsewhere; because the comparison is ordinal,
                // an address differing only in letter case counts as a different string and
                // replaces the stored one.
                if ((this.fEmail1 != value))
                {
                    this.fEmail1 = value;
                }
            }
        }

        public Nullable<int> Match_Count
        {
            get
            {
                return this.fMatch_Count;
            }
            set
            {
                // Lifted != on int?: assigning 3 when 3 is held skips the branch, while assigning
                // null when 3 is held stores null.
                if ((this.fMatch_Count != value))
                {
                    this.fMatch_Count = value;
                }
            }
        }

        /// <summary>
        /// Returns null until assigned; a stored value keeps whatever DateTimeKind the caller
        /// supplied.
        /// </summary>
        public Nullable<System.DateTime> MatchTime
        {
            get
            {
                return this.fMatchTime;
            }
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so with 10:00 Utc
                // stored, assigning 10:00 Local counts as equal and the Utc value stays; assigning
                // 10:01 of any Kind replaces it.
                if ((this.fMatchTime != value))
                {
                    this.fMatchTime = value;
                }
            }
        }
    }
}
