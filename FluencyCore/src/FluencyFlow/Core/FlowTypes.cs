using System;
using System.Collections.Generic;

namespace FluencyFlow.Core
{
    /// <summary>How a price unit is counted; stored as its int value.</summary>
    public enum Unit { WORD = 1, CHARACTER = 2, LINE = 3, PAGE = 4, HOUR = 5 }

    /// <summary>User roles as stored in SecurityLevel (see ELTENIARolesI).</summary>
    public enum ELTENIARolesE { INACTIVE = 0, TRANSLATOR = 1, CLASSIFIED = 2, PROJECTMANAGER = 3, ADMINISTRATOR = 4, CLIENT = 5 }

    public enum ELTENIAPriorityE { LOW = 0, NORMAL = 1, HIGH = 2, CRITICAL = 3 }

    public enum ELTENIASecurityE { NONE = 0, SENSITIVE = 1, CLASSIFIED = 2 }

    /// <summary>
    /// A project with its files, the TM rate row it is priced with and its currency code.
    /// </summary>
    [Serializable]
    public class ELTENIAProject
    {
        public int TmRateID { get; set; }
        public string Currency { get; set; }
        public List<ELTENIAFiles> Files { get; set; } = new List<ELTENIAFiles>();
    }

    /// <summary>
    /// Share of the full price charged per TM match band. The default charges every band in full.
    /// </summary>
    [Serializable]
    public class TMRate
    {
        public int TmRateID { get; set; }
        public decimal TmRate100 { get; set; } = 1;
        public decimal TmRepetitions { get; set; } = 1;
        public decimal TmRate95 { get; set; } = 1;
        public decimal TmRate85 { get; set; } = 1;
        public decimal TmRate75 { get; set; } = 1;
        public decimal TmRate50 { get; set; } = 1;
    }

    /// <summary>
    /// How many characters make one unit of a character-priced type ("Line" or "Page").
    /// </summary>
    [Serializable]
    public class CharPriceSettings
    {
        public string Type { get; set; }
        public int NumChars { get; set; }
    }

    [Serializable]
    public class Currency
    {
        public string Code { get; set; }
        public string Symbol { get; set; }
    }
}
