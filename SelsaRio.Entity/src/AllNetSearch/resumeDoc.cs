/*
 * Holds a resume summary as plain properties with no JSON attributes, so a serializer maps them by
 * their C# names. Its shape differs from Candidate. Industries and expected areas and positions
 * are string arrays. Education, sex and worked years are strings. The ID is an int, and the
 * last-update time is a real DateTime. Every property only wraps its private field.
 */
using System;
using System.Collections.Generic;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// Internal, so only code in this assembly can create or read it.
    /// </summary>
    internal class resumeDoc
    {
        private int age;

        public int Age
        {
            get { return age; }
            set { age = value; }
        }
        private string birth;

        public string Birth
        {
            get { return birth; }
            set { birth = value; }
        }
        private string currentArea;

        public string CurrentArea
        {
            get { return currentArea; }
            set { currentArea = value; }
        }
        /// <summary>
        /// An uninitialized array reference, null until set. Check for null and for length before
        /// indexing.
        /// </summary>
        private string[] currentIndustry;

        public string[] CurrentIndustry
        {
            get { return currentIndustry; }
            set { currentIndustry = value; }
        }
        private string education;

        public string Education
        {
            get { return education; }
            set { education = value; }
        }
        private string[] expectAreas;

        public string[] ExpectAreas
        {
            get { return expectAreas; }
            set { expectAreas = value; }
        }
        private string[] expectIndustries;

        public string[] ExpectIndustries
        {
            get { return expectIndustries; }
            set { expectIndustries = value; }
        }
        private string[] expectPositions;

        public string[] ExpectPositions
        {
            get { return expectPositions; }
            set { expectPositions = value; }
        }
        private string expectSalary;

        public string ExpectSalary
        {
            get { return expectSalary; }
            set { expectSalary = value; }
        }
        private string lastCompany;

        public string LastCompany
        {
            get { return lastCompany; }
            set { lastCompany = value; }
        }
        private string lastPosition;

        public string LastPosition
        {
            get { return lastPosition; }
            set { lastPosition = value; }
        }
        private string lastSchool;

        public string LastSchool
        {
            get { return lastSchool; }
            set { lastSchool = value; }
        }
        private string major;

        public string Major
        {
            get { return major; }
            set { major = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// An int code, while Candidate.NativePlace is a string, so mapping between them needs a
        /// parse or format step.
        /// </summary>
        private int nativePlaceCode;

        public int NativePlaceCode
        {
            get { return nativePlaceCode; }
            set { nativePlaceCode = value; }
        }
        /// <summary>
        /// An int, so a Candidate.Id (long) above int.MaxValue cannot be stored here.
        /// </summary>
        private int resumeId;

        public int ResumeId
        {
            get { return resumeId; }
            set { resumeId = value; }
        }
        /// <summary>
        /// DateTime is a value type, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime resumeLastUpdate;

        public System.DateTime ResumeLastUpdate
        {
            get { return resumeLastUpdate; }
            set { resumeLastUpdate = value; }
        }
        private string sex;

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        /// <summary>
        /// Not initialized, so it is null rather than an empty list until assigned.
        /// </summary>
        private List<workExpList> workExp;

        public List<workExpList> WorkExp
        {
            get { return workExp; }
            set { workExp = value; }
        }
        private string workedYears;

        public string WorkedYears
        {
            get { return workedYears; }
            set { workedYears = value; }
        }

    }
}
