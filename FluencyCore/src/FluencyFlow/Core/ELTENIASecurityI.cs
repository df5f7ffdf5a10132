/*
 * Lists the supported security levels and maps their text names to ELTENIASecurityE values.
 */
using System;
using System.Collections;

namespace FluencyFlow.Core
{
    public class ELTENIASecurityI
    {

        /// <summary>
        /// Filled once by the static constructor in the order NONE, SENSITIVE, CLASSIFIED.
        /// </summary>
        public static ArrayList Security;

        static ELTENIASecurityI()
        {
            Security = new ArrayList();
            Security.Add(ELTENIASecurityE.NONE);
            Security.Add(ELTENIASecurityE.SENSITIVE);
            Security.Add(ELTENIASecurityE.CLASSIFIED);
        }

        /// <summary>
        /// Matches case-insensitively. Unknown text yields NONE, and a null text throws
        /// NullReferenceException from ToLower.
        /// </summary>
        public static ELTENIASecurityE ConvertFromText(string text)
        {
            switch (text.ToLower())
            {
                case ("none"): { return ELTENIASecurityE.NONE; }
                case ("sensitive"): { return ELTENIASecurityE.SENSITIVE; }
                case ("classified"): { return ELTENIASecurityE.CLASSIFIED; }
            }
            return ELTENIASecurityE.NONE;
        }
    }
}
