/*
 * Collects named constants for a PDF component's events and failures: message-name strings,
 * numbered error-message codes, and 32-bit error codes assembled from one shared facility number.
 * All values are fixed at compile time and, being public constants, are copied into callers'
 * compiled code, so changes reach only rebuilt assemblies.
 */
namespace EvvaRex.SalesGear.Windows.Shared
{
    /// <summary>
    /// Each message constant's value is the same text as its name, for example NOVAPDF2_STARTDOC.
    /// </summary>
    public class NovaMessages
    {
        public const string MSG_NOVAPDF2_STARTDOC = @"NOVAPDF2_STARTDOC";
        public const string MSG_NOVAPDF2_ENDDOC = @"NOVAPDF2_ENDDOC";
        public const string MSG_NOVAPDF2_STARTPAGE = @"NOVAPDF2_STARTPAGE";
        public const string MSG_NOVAPDF2_ENDPAGE = @"NOVAPDF2_ENDPAGE";
        public const string MSG_NOVAPDF2_FILESENT = @"NOVAPDF2_FILESENT";
        public const string MSG_NOVAPDF2_PRINTERROR = @"NOVAPDF2_PRINTERROR";
        public const string MSG_NOVAPDF2_FILESAVED = @"NOVAPDF2_FILESAVED";
        public const string MSG_NOVAPDF2_EMAILSENT = @"NOVAPDF2_EMAILSENT";
        public const string MSG_NOVAPDF2_EMAILERROR = @"NOVAPDF2_EMAILERROR";

        /// <summary>
        /// Error-message codes run 1 to 16 with no gaps, so 0 matches none of them.
        /// </summary>
        public const int ERROR_MSG_TEMP_FILE = (1);
        public const int ERROR_MSG_LIC_INFO = (2);
        public const int ERROR_MSG_SAVE_PDF = (3);
        public const int ERROR_MSG_JOB_CANCELED = (4);
        public const int ERROR_MSG_LIC_COPIES = (5);
        public const int ERROR_MSG_LIC_CLIENT = (6);
        public const int ERROR_MSG_SEND_EMAIL = (7);
        public const int ERROR_MSG_CONNECT_SRV = (8);
        public const int ERROR_MSG_JOB_INFO = (9);
        public const int ERROR_MSG_READ_PROFILE = (10);
        public const int ERROR_MSG_PDF_ENCRYPT_AP = (11);
        public const int ERROR_MSG_PDF_ENCRYPT_INS = (12);
        public const int ERROR_MSG_PDF_APPEND = (13);
        public const int ERROR_MSG_PDF_INSERT = (14);
        public const int ERROR_MSG_OVERLAY_ENCRYPT = (15);
        public const int ERROR_MSG_OVERLAY_READ = (16);
    }
    /// <summary>
    /// Each code ORs together the two top bits 0xC0000000, the facility shifted into the high word,
    /// and a per-error number in the low word.
    /// </summary>
    public class NovaErrors
    {
        /// <summary>
        /// 0x55DA &lt;&lt; 16 is 0x55DA0000, which still fits in a signed int; ORed with 0xC0000000
        /// it gives 0xD5DA0000, the shared high part of every code below.
        /// </summary>
        public const int FACILITY_NOVA = (0x55DA);
        /// <summary>
        /// Worked example: 0xD5DA0000 | 1 = 0xD5DA0001. The uint cast keeps 32 bits and the result
        /// is stored as a long, so the constant is the positive 3587833857, not the negative number
        /// those bits form as an int; a signed 32-bit code has to be read as unsigned before it can
        /// equal one of these.
        /// </summary>
        public const long NV_NOT_INITIALIZED = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (1))));
        public const long NV_INVALID_OPTION = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (4))));
        public const long NV_WRONG_OPTION_TYPE = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (5))));
        public const long NV_PROFILE_EXISTS = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (6))));
        public const long NV_ENOUGH_PROFILES = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (7))));
        public const long NV_UNKNOWN_PROFILE = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (8))));
        /// <summary>
        /// Low-word numbers are not contiguous: 2, 3 and 9 have no constant, and after 0x19 the
        /// next is 0x20.
        /// </summary>
        public const long NV_NO_MORE_PROFILES = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0xA))));
        public const long NV_ENUM_NOT_INIT = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0xB))));
        public const long NV_ACTIVE_PROFILE = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0xC))));
        public const long NV_FORM_EXISTS = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0xD))));
        public const long NV_ENOUGH_FORMS = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0xE))));
        public const long NV_UNKNOWN_FORM = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0xF))));
        public const long NV_READONLY_FORM = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x10))));
        public const long NV_NO_MORE_FORMS = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x11))));
        public const long NV_INVALID_WIDTH = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x12))));
        public const long NV_INVALID_HEIGHT = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x13))));
        public const long NV_NODEFAULT_PRINTER = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x14))));
        public const long NV_NOT_REGISTERED = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x15))));
        public const long NV_INVALID_BOOKMARK_DEF = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x16))));
        public const long NV_INVALID_BOOKMARK_HEAD = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x17))));
        public const long NV_INVALID_PRINTER_NAME = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x18))));
        public const long NV_NOT_A_NOVAPDF_PRINTER = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x19))));
        public const long NV_PUBLIC_PROFILE = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x20))));
        public const long NV_INVALID_WATERMARK_IMG = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x21))));
        public const long NV_INVALID_WATERMARK_TXT = (((uint)((0xC0000000L) | (FACILITY_NOVA << 16) | (0x22))));
    }
}
