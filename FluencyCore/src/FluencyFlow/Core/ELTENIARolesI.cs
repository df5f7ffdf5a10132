/*
 * Wraps a user's role value, the integer read from the SecurityLevel column, and turns it into
 * checks and display strings. The static SupportedRoles list fixes the order the display members
 * use.
 */
using System.Collections;

namespace FluencyFlow.Core
{
    public class ELTENIARolesI
    {
        /// <summary>
        /// This order sets the order of names in DisplayNames and ToString and the position of each
        /// letter in DisplayAbbrevs.
        /// </summary>
        public static ArrayList SupportedRoles;
        /// <summary>
        /// Stores the raw value without validation, so any integer is kept.
        /// </summary>
        private int _userRoles;

        static ELTENIARolesI()
        {
            SupportedRoles = new ArrayList();
            SupportedRoles.Add(ELTENIARolesE.INACTIVE);
            SupportedRoles.Add(ELTENIARolesE.TRANSLATOR);
            SupportedRoles.Add(ELTENIARolesE.CLASSIFIED);
            SupportedRoles.Add(ELTENIARolesE.PROJECTMANAGER);
            SupportedRoles.Add(ELTENIARolesE.ADMINISTRATOR);
            SupportedRoles.Add(ELTENIARolesE.CLIENT);
        }

        public int GetValueForDB { get { return _userRoles; } }

        /// <summary>
        /// IsNone and IsInactive test the same condition, a value of 0.
        /// </summary>
        public bool IsNone { get { return (_userRoles == 0); } }

        public bool IsInactive { get { return (_userRoles == 0); } }
        /// <summary>
        /// These compare the raw value with fixed numbers, not with the ELTENIARolesE members.
        /// </summary>
        public bool IsTranslator { get { return (_userRoles == 1); } }
        public bool IsPM { get { return (_userRoles == 3); } }
        public bool IsAdmin { get { return (_userRoles == 4); } }
        public bool IsClassified { get { return (_userRoles == 2); } }
        public bool IsClient { get { return (_userRoles == 5); } }

        /// <summary>
        /// The trailing space lets the result be placed directly in front of another word.
        /// </summary>
        public string DisplayActive { get { if (IsInactive) { return ""; } else { return "Active "; } } }

        /// <summary>
        /// Treats the value as bit flags. Each supported role whose value shares any bit with it is
        /// listed, separated by commas, so a combined value can produce several names.
        /// </summary>
        public string DisplayNames
        {
            get
            {
                string lastDisplayName = "";
                string addedComma = "";
                foreach (ELTENIARolesE roleE in SupportedRoles)
                {
                    if ((_userRoles & (int)roleE) != 0)
                    {
                        lastDisplayName = lastDisplayName + addedComma + roleE.ToString();
                        addedComma = ", ";
                    }
                }
                return lastDisplayName;
            }
        }

        /// <summary>
        /// Unlike DisplayNames, this requires exact equality, so it lists only roles equal to the
        /// value, or returns an empty string when none is.
        /// </summary>
        public override string ToString()
        {
            string lastDisplayName = "";
            string addedComma = "";
            foreach (ELTENIARolesE roleE in SupportedRoles)
            {
                if (_userRoles == ((int)roleE))
                {
                    lastDisplayName = lastDisplayName + addedComma + roleE.ToString();
                    addedComma = ", ";
                }
            }
            return lastDisplayName;
        }

        /// <summary>
        /// Gives one character per supported role, six in all: the first letter of the role's name
        /// where it equals the value, else a space. For a value equal to TRANSLATOR the result is "
        /// T    ".
        /// </summary>
        public string DisplayAbbrevs
        {
            get
            {
                string lastDisplayName = "";
                foreach (ELTENIARolesE roleE in SupportedRoles)
                {
                    if (_userRoles == ((int)roleE))
                    {
                        lastDisplayName = lastDisplayName + roleE.ToString()[0];
                    }
                    else
                    {
                        lastDisplayName = lastDisplayName + " ";
                    }
                }
                return lastDisplayName;
            }
        }

        public ELTENIARolesI()
        {
            _userRoles = 0;
        }

        public ELTENIARolesI(int userRoles)
        {
            _userRoles = userRoles;
        }

        public ELTENIARolesI(DAL.ELTENIASqlDataReader dataReader)
        {
            _userRoles = dataReader.GetInt("SecurityLevel");
        }

    }
}
