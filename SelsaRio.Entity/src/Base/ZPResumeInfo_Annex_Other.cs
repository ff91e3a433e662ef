/*
 * Holds one attachment record keyed by ID and linked to another record through ZPResumeInfo_ID. It
 * is a plain bag of fields: each public property reads and writes its own private backing field,
 * with no validation or conversion.
 */
using System;

namespace SelsaRio.Entity.Base
{
    public class ZPResumeInfo_Annex_Other
    {

        /// <summary>
        /// ID and ZPResumeInfo_ID are plain ints, so an unset value reads 0, while the Nullable
        /// fields below read null until assigned.
        /// </summary>
        private int fID;
        private int fZPResumeInfo_ID;
        private string fFileName;
        private string fFileType;
        /// <summary>
        /// fAnnex and fAnnex1 hold raw bytes by reference. The getters return the stored array
        /// itself, so changing its contents after assignment changes what this object holds.
        /// </summary>
        private byte[] fAnnex;
        private Nullable<int> fShare;
        private Nullable<int> fCreUser;
        private string fRCD_URL;
        private string fAnnexType;
        private Nullable<System.DateTime> fCreDate;
        /// <summary>
        /// FileSize is a separate nullable int, and nothing here keeps it equal to the length of
        /// Annex or Annex1.
        /// </summary>
        private Nullable<int> fFileSize;
        private byte[] fAnnex1;
        private string fEncodingType;
        private string fFileType1;
        private Nullable<int> fResumeContentFlag;
        private Nullable<int> fType;

        public int ID
        {
            get { return this.fID; }
            set { this.fID = value; }
        }

        public int ZPResumeInfo_ID { get { return fZPResumeInfo_ID; } set { fZPResumeInfo_ID = value; } }
        public string FileName { get { return fFileName; } set { fFileName = value; } }
        public string FileType { get { return fFileType; } set { fFileType = value; } }
        public byte[] Annex { get { return fAnnex; } set { fAnnex = value; } }
        public Nullable<int> Share { get { return fShare; } set { fShare = value; } }
        public Nullable<int> CreUser { get { return fCreUser; } set { fCreUser = value; } }
        public string RCD_URL { get { return fRCD_URL; } set { fRCD_URL = value; } }
        public string AnnexType { get { return fAnnexType; } set { fAnnexType = value; } }
        public Nullable<System.DateTime> CreDate { get { return fCreDate; } set { fCreDate = value; } }
        public Nullable<int> FileSize { get { return fFileSize; } set { fFileSize = value; } }
    
        public byte[] Annex1 { get { return fAnnex1; } set { fAnnex1 = value; } }

        public string EncodingType { get { return fEncodingType; } set { fEncodingType = value; } }
        public string FileType1 { get { return fFileType1; } set { fFileType1 = value; } }
        public Nullable<int> ResumeContentFlag { get { return fResumeContentFlag; } set { fResumeContentFlag = value; } }
        public Nullable<int> Type { get { return fType; } set { fType = value; } }
      

    }

}
