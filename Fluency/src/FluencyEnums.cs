/*
 * Groups the enumerations the program shares, such as date formats, input-method modes,
 * machine-translation services, PDF conversion settings, product identifiers, image transforms and
 * registration results, inside one static class. The only logic maps a stored integer to a
 * translation service choice and falls back to a default for unknown values.
 */
namespace Fluency
{
    public static class FluencyEnums
    {
        public enum DateFormat
        {
            /// <summary>
            /// ASIAN starts at 1, so EURO is 2 and US is 3, and 0 matches no named member.
            /// </summary>
            ASIAN = 1,
            EURO,
            US
        }

        public enum IMEMode
        {
            ON = 0,
            HIRAGANA = 1,
            KATAKANA = 2,
            KATAKANA_HALF = 3,
            ALPHA_FULL = 4,
            ALPHA = 5,
            HANGUL_FULL = 6,
            HANGUL = 7,
            CLOSE = 8,
            ONHALF = 9,
            OFF = 10
        }

        public enum MTChoice
        {
            GOOGLE = 0,
            BING = 1,
            SYSTRAN = 2,
            LanguageWeaver = 3,
            MYMEMORY = 4,
        }

        /// <summary>
        /// Maps 0 through 4 onto the MTChoice member with the same value. Any other number, such as
        /// -1 or 7, falls back to GOOGLE rather than throwing.
        /// </summary>
        public static MTChoice MTService(int mtChoice)
        {
            switch (mtChoice)
            {
                case 0:
                    return FluencyEnums.MTChoice.GOOGLE;
                case 1:
                    return FluencyEnums.MTChoice.BING;
                case 2:
                    return FluencyEnums.MTChoice.SYSTRAN;
                case 3:
                    return FluencyEnums.MTChoice.LanguageWeaver;
                case 4:
                    return FluencyEnums.MTChoice.MYMEMORY;
                default:
                    return FluencyEnums.MTChoice.GOOGLE;
            }
        }

        public enum PDFConversionMethod
        {
            DEFAULT = 0,
            USE_SPACES_AND_TABS = 1,
            USE_TEXTBOXES = 2,
            REFLOW = 3
        }
        
        public enum PDFDocumentType
        {
            SINGLE_COLUMN = 1,
            MULTI_COLUMN = 2,
            PLEADING = 3
        }

        public enum ProductIdE
        {
            FLUENCY_SU_ONE = 10,
            FLUENCY_SU_REGION = 11,
            FLUENCY_SU_ALL = 12,
            FLUENCY_SU_STUDENT = 13,
            FLUENCY_SU_ENTERPRISE = 14,
            FLUENCY_ENT_ONE = 15,
            FLUENCY_ENT_REGION = 16,
            FLUENCY_ENT_ALL = 17
        }

        public enum ImageFormat
        {
            /// <summary>
            /// The members after NOCHANGE take the values 1 to 5 in declaration order, so
            /// reordering them changes their numeric values.
            /// </summary>
            NOCHANGE = 0,
            ROTATE90,
            ROTATE180,
            ROTATE270,
            FLIPHORIZONTAL,
            FLIPVERTICAL
        }

        public enum WSRegistrationResultE
        {
            /// <summary>
            /// SUCCESS is the only positive value, and every failure code is negative.
            /// </summary>
            SUCCESS = 1,
            INVALID_KEY = -1,
            KEY_ALREADY_USED = -2,
            INVALID_PRODUCT_ID = -3,
            DIFF_HARDWARE = -4,
            SYSTEM_ERROR = -100
        }
    }
}
