/*
 * Carries one attachment tied to a resume record: the record's integer id, the raw file bytes, and
 * two strings for encoding type and annex type.
 */
using System;

namespace SelsaRio.Entity.Base
{
    public class ZPResumeInfo_Annex
    {
        /// <summary>
        /// Starts at 0 until set; nothing here checks that it matches an existing record.
        /// </summary>
        private System.Int32 fZPResumeInfo_ID;
        public System.Int32 ZPResumeInfo_ID
        {
            get
            {
                return this.fZPResumeInfo_ID;
            }
            set
            {
                this.fZPResumeInfo_ID = value;
            }
        }
        /// <summary>
        /// The getter returns the same array reference the field holds, so changes a caller makes
        /// to it are seen by every other reader of this object.
        /// </summary>
        private byte[] fAnnex;
        public byte[] Annex
        {
            get
            {
                return this.fAnnex;
            }
            set
            {
                this.fAnnex = value;
            }
        }
        private System.String fEncodingType;
        public System.String EncodingType
        {
            get
            {
                return this.fEncodingType;
            }
            set
            {
                this.fEncodingType = value;
            }
        }

        private System.String fAnnexType;
        public System.String AnnexType
        {
            get
            {
                return this.fAnnexType;
            }
            set
            {
                this.fAnnexType = value;
            }
        }
    }
}
