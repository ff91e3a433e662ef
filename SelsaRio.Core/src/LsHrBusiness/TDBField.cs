namespace LsHrBusiness.DBStruct
{
    /// <summary>One column of a data panel, from ySysColumns, with the user's right on it.</summary>
    public class TDBField
    {
        public string TableName;
        public string ColName;
        public string ColType;
        /// <summary>0 = a value is required.</summary>
        public int ColNull;
        public string ColDefault;
        public string EditFormat;
        /// <summary>0 hidden, 1 shown, 2 shown read-only.</summary>
        public int ColVisible;
        /// <summary>0 = the column is withheld from the user's roles (ySysColumnAssign).</summary>
        public int ColRight;
    }
}
