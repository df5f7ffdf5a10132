/*
 * Lists the supported priority levels and maps their text names to ELTENIAPriorityE values.
 */
using System;
using System.Collections;

namespace FluencyFlow.Core
{
    public class ELTENIAPriorityI
    {

        /// <summary>
        /// Filled once by the static constructor in ascending order: LOW, NORMAL, HIGH, CRITICAL.
        /// The list is shared and can be modified.
        /// </summary>
        public static ArrayList Priority;

        static ELTENIAPriorityI()
        {
            Priority = new ArrayList();
            Priority.Add(ELTENIAPriorityE.LOW);
            Priority.Add(ELTENIAPriorityE.NORMAL);
            Priority.Add(ELTENIAPriorityE.HIGH);
            Priority.Add(ELTENIAPriorityE.CRITICAL);
        }

        /// <summary>
        /// Matches case-insensitively. "medium" maps to NORMAL, and any other unknown text falls
        /// back to LOW. A null text throws NullReferenceException from ToLower.
        /// </summary>
        public static ELTENIAPriorityE ConvertFromText(string text)
        {
            switch (text.ToLower())
            {
                case("low"): { return ELTENIAPriorityE.LOW; }
                case("medium"): { return ELTENIAPriorityE.NORMAL; }
                case("high"): { return ELTENIAPriorityE.HIGH; }
                case("critical"): { return ELTENIAPriorityE.CRITICAL; }
            }
            return ELTENIAPriorityE.LOW;
        }
    }
}
