/*
 * Lists PDF output settings as constants: string keys naming each option, grouped under headings
 * for profiles, overlay, compression, graphics, document information, security, fonts, saving,
 * page layout, links, email, bookmarks and watermarks, then integer codes for the options that
 * take one of a fixed set of choices. Nothing runs here. Public constants are copied into each
 * caller's compiled code, so a changed value reaches only assemblies that are rebuilt. The key
 * text, including its spaces and case, is the value, while the constant name is only the C#
 * handle.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Windows.Shared
{
    /// <summary>
    /// Flat table of public constants: string members are option keys, int members are choice
    /// codes, and no member holds state.
    /// </summary>
    public class NovaOptions
    {
        

        //Option names
        public const string NOVAPDF_CURRENT_PROFILE = @"ActiveProfile";
        /// <summary>
        /// The profile keys use CamelCase with no spaces, unlike most groups below, so a key's text
        /// cannot be inferred from its constant name.
        /// </summary>
        public const string NOVAPDF_ASK_SAVE_PROFILE = @"AskSaveProfile";
        public const string NOVAPDF_PAPER_OVERRIDE = @"OverridePaper";
        public const string NOVAPDF_SILENT_PRINT = @"SilentPrint";
        public const string NOVAPDF_PROFILE_ALLOWCHANGE = @"AllowChangeProfile";
        public const string NOVAPDF_PUBLIC_PROFILE = @"PublicProfile";
        public const string NOVAPDF_PDF_VERSION = @"PDFVersion";
        public const string NOVAPDF_PROPAGATE_DEFAULT = @"PropagateDefaultProfile";
        public const string NOVAPDF_SHOW_PRIVATE = @"ShowPrivateProfiles";
        public const string NOVAPDF_SHOW_SELECT_PROFILE = @"ShowSelectProfileDialog";
        public const string NOVAPDF_USE_TEMP_PROFILES = @"UseTempProfilesForJobs";
        //Overlay options
        public const string NOVAPDF_OV_ENABLE = @"Enable Overlay";
        /// <summary>
        /// Every overlay key begins with the word Overlay, which keeps it apart from the page keys
        /// further down that share the same margin, center, align and origin wording.
        /// </summary>
        public const string NOVAPDF_OV_FILENAME = @"Overlay File Name";
        public const string NOVAPDF_OV_PASSWORD = @"Overlay Password";
        public const string NOVAPDF_OV_REPEAT = @"Overlay Repeat Type";
        public const string NOVAPDF_OV_BACKGROUND = @"Overlay File As Background";
        public const string NOVAPDF_OV_FIT = @"Overlay Fit To Margins";
        public const string NOVAPDF_OV_ZOOM = @"Overlay Zoom";
        /// <summary>
        /// Margins take one key per side, so setting all four means four separate values.
        /// </summary>
        public const string NOVAPDF_OV_LEFT = @"Overlay Margin Left";
        public const string NOVAPDF_OV_RIGHT = @"Overlay Margin Right";
        public const string NOVAPDF_OV_TOP = @"Overlay Margin Top";
        public const string NOVAPDF_OV_BOTTOM = @"Overlay Margin Bottom";
        public const string NOVAPDF_OV_CENTERH = @"Overlay Center Horizontally";
        public const string NOVAPDF_OV_CENTERV = @"Overlay Center Vertically";
        public const string NOVAPDF_OV_ALIGNR = @"Overlay Align Right";
        public const string NOVAPDF_OV_ALIGNB = @"Overlay Align Bottom";
        public const string NOVAPDF_OV_ORIGINL = @"Overlay Origin Left";
        public const string NOVAPDF_OV_ORIGINT = @"Overlay Origin Top";

        //Compressions options
        public const string NOVAPDF_USE_TEXT_COMPRESSION = @"Use Text Compression";
        /// <summary>
        /// Compression keys form a Use flag, a Method and a Level for each content kind: text,
        /// images, monochrome images and indexed images.
        /// </summary>
        public const string NOVAPDF_USE_IMAGE_COMPRESSION = @"Use Image Compression";
        public const string NOVAPDF_USE_MONOCHROME_COMPRESSION = @"Use Monochrome Image Compression";
        public const string NOVAPDF_TEXT_COMPRESSION_METHOD = @"Text Compression Method";
        public const string NOVAPDF_TEXT_COMPRESSION_LEVEL = @"Text Compression Level";
        public const string NOVAPDF_IMAGE_COMPRESSION_METHOD = @"Image Compression Method";
        public const string NOVAPDF_IMAGE_COMPRESSION_LEVEL = @"Image Compression Level";
        public const string NOVAPDF_MONOCHROME_COMPRESSION_METHOD = @"Monochrome Compression Method";
        public const string NOVAPDF_MONOCHROME_COMPRESSION_LEVEL = @"Monochrome Compression Level";
        /// <summary>
        /// Image Optimization has no matching Use or Level key, unlike the sets around it.
        /// </summary>
        public const string NOVAPDF_IMAGE_OPTIMIZATION = @"Image Optimization";
        public const string NOVAPDF_USE_INDEXED_COMPRESSION = @"Use Indexed Image Compression";
        public const string NOVAPDF_INDEXED_COMPRESSION_METHOD = @"Indexed Compression Method";
        public const string NOVAPDF_INDEXED_COMPRESSION_LEVEL = @"Indexed Compression Level";


        /// <summary>
        /// These two correction keys stand between the compression and graphics groups under no
        /// heading of their own.
        /// </summary>
        public const string NOVAPDF_CORRECT_LINE_WIDTHS = @"Correct Line Widths";
        public const string NOVAPDF_CORRECT_FILL_COLORS = @"Correct Fill Colors";

        //Graphics Options
        public const string NOVAPDF_GR_DOWNSMPL_HIGH = @"Downsample High Color Img";
        /// <summary>
        /// Downsampling repeats one pattern for high color, indexed and monochrome images: an
        /// on/off key, a DPI key and a filter type key.
        /// </summary>
        public const string NOVAPDF_GR_DOSMPL_H_DPI = @"Downsample High Color Img DPI";
        public const string NOVAPDF_GR_DOSMPL_H_TYPE = @"Downsample High Color Img Type";
        public const string NOVAPDF_GR_DOWNSMPL_IND = @"Downsample Indexed Img";
        public const string NOVAPDF_GR_DOSMPL_I_DPI = @"Downsample Indexed Img DPI";
        public const string NOVAPDF_GR_DOSMPL_I_TYPE = @"Downsample Indexed Img Type";
        public const string NOVAPDF_GR_DOWNSMPL_MONO = @"Downsample Monochrome Img";
        public const string NOVAPDF_GR_DOSMPL_M_DPI = @"Downsample Monochrome Img DPI";
        public const string NOVAPDF_GR_DOSMPL_M_TYPE = @"Downsample Monochrome Img Type";

        /// <summary>
        /// Conversion keys cover high color images, indexed images, and text and graphics, each
        /// with its own type key; the two image kinds also have dither on/off and dither method
        /// keys.
        /// </summary>
        public const string NOVAPDF_GR_CONVERT_HIGH = @"Convert High Color Img";
        public const string NOVAPDF_GR_CONVERT_IND = @"Convert Indexed Img";
        public const string NOVAPDF_GR_CONVTYPE_HIGH = @"Convert High Color Img Type";
        public const string NOVAPDF_GR_DITHERMONO_HIGH = @"Dither High Color Img";
        public const string NOVAPDF_GR_DITMONO_H_TYPE = @"Dither High Color Img Method";
        public const string NOVAPDF_GR_CONVTYPE_IND = @"Convert Indexed Img Type";
        public const string NOVAPDF_GR_DITHERMONO_IND = @"Dither Indexed Img";
        public const string NOVAPDF_GR_DITMONO_I_TYPE = @"Dither Indexed Img Method";
        public const string NOVAPDF_GR_CONVERT_TEXT = @"Convert Text and Graphics";
        public const string NOVAPDF_GR_CONVTYPE_TEXT = @"Convert Text and Graphics Type";

        /// <summary>
        /// One threshold key each for monochrome text, high color images and indexed images.
        /// </summary>
        public const string NOVAPDF_GR_MONOTEXT_TRASH = @"Convert Monochrome Text Trashold";
        public const string NOVAPDF_GR_MONOHIGH_TRASH = @"Convert High Color Img Trashold";
        public const string NOVAPDF_GR_MONOIND_TRASH = @"Convert Indexed Img Trashold";
        public const string NOVAPDF_GR_CONFIGURATION = @"Graphics Configuration";

        //Information Options
        public const string NOVAPDF_INFO_AUTHOR = @"Document Author";
        /// <summary>
        /// Information keys start with five free-text document fields: author, creator, keywords,
        /// subject and title.
        /// </summary>
        public const string NOVAPDF_INFO_CREATOR = @"Document Creator";
        public const string NOVAPDF_INFO_KEYWORDS = @"Document Keywords";
        public const string NOVAPDF_INFO_SUBJECT = @"Document Subject";
        public const string NOVAPDF_INFO_TITLE = @"Document Title";

        /// <summary>
        /// Page display keys follow, covering layout, mode, page number, and magnification type and
        /// percent.
        /// </summary>
        public const string NOVAPDF_INFO_PAGE_LAYOUT = @"Document Page Layout";
        public const string NOVAPDF_INFO_PAGE_MODE = @"Document Page Mode";
        public const string NOVAPDF_INFO_PAGE_NUMBER = @"Document Page Number";
        public const string NOVAPDF_INFO_PAGE_MAGN_TYPE = @"Document Page Magnification";
        public const string NOVAPDF_INFO_PAGE_MAGN_PERCENT = @"Document Magnification Percent";

        /// <summary>
        /// Creation and modification times are split into six keys each, listed as day, year,
        /// month, hour, minute and second, so a full timestamp takes six values and the listed
        /// order is not from largest to smallest.
        /// </summary>
        public const string NOVAPDF_INFO_CREATION_DAY = @"Document Creation Day";
        public const string NOVAPDF_INFO_CREATION_YEAR = @"Document Creation Year";
        public const string NOVAPDF_INFO_CREATION_MONTH = @"Document Creation Month";
        public const string NOVAPDF_INFO_CREATION_HOUR = @"Document Creation Hour";
        public const string NOVAPDF_INFO_CREATION_MINUTE = @"Document Creation Minute";
        public const string NOVAPDF_INFO_CREATION_SECOND = @"Document Creation Second";

        public const string NOVAPDF_INFO_MODIFY_DAY = @"Document Modify Day";
        public const string NOVAPDF_INFO_MODIFY_YEAR = @"Document Modify Year";
        public const string NOVAPDF_INFO_MODIFY_MONTH = @"Document Modify Month";
        public const string NOVAPDF_INFO_MODIFY_HOUR = @"Document Modify Hour";
        public const string NOVAPDF_INFO_MODIFY_MINUTE = @"Document Modify Minute";
        public const string NOVAPDF_INFO_MODIFY_SECOND = @"Document Modify Second";


        //Security options
        public const string NOVAPDF_SEC_PRINT = @"AllowPrint";
        /// <summary>
        /// Permission keys come in two sets: a base set for print, modify, copy/extract and
        /// annotations/forms, and a set whose text ends in Rev3 for fill forms, extract, page
        /// modification and print.
        /// </summary>
        public const string NOVAPDF_SEC_MODIFY = @"AllowModify";
        public const string NOVAPDF_SEC_COPYEX = @"AllowCopyExtract";
        public const string NOVAPDF_SEC_ANNOTF = @"AllowAnnotForms";
        public const string NOVAPDF_SEC_FILLF3 = @"AllowFillFormsRev3";
        public const string NOVAPDF_SEC_EXTR3 = @"AllowExtractRev3";
        public const string NOVAPDF_SEC_MODIFY3 = @"AllowModPagesRev3";
        public const string NOVAPDF_SEC_PRINT3 = @"AllowPrintRev3";
        /// <summary>
        /// User and owner passwords are separate keys, next to the Level key; the SECURITY codes
        /// near the end run 0 to 2.
        /// </summary>
        public const string NOVAPDF_SEC_USER = @"User Password";
        public const string NOVAPDF_SEC_OWNER = @"Owner Password";
        public const string NOVAPDF_SEC_LEVEL = @"Level";


        //Fonts Options
        public const string NOVAPDF_EMBED_ALL_FONTS = @"Embed All Fonts";
        /// <summary>
        /// Each embed list has a Use key that switches it and a separate key holding the list
        /// itself; Embed All Fonts and Embed Font Subset are the two standalone flags.
        /// </summary>
        public const string NOVAPDF_EMBED_FONT_SUBSET = @"Embed Font Subset";
        public const string NOVAPDF_USE_ALWAYS_EMBED_FONTS_LIST = @"Use Embed Fonts List";
        public const string NOVAPDF_USE_NEVER_EMBED_FONTS_LIST = @"Use Never Embed Fonts List";
        public const string NOVAPDF_ALWAYS_EMBED_FONTS_LIST = @"Always Embed Fonts List";
        public const string NOVAPDF_NEVER_EMBED_FONTS_LIST = @"Never Embed Fonts List";

        //Save options

        public const string NOVAPDF_SAVE_PROMPT = @"Prompt Save Dialog";
        /// <summary>
        /// Folder and file keys come twice, once plain and once with Ask, beside a password key and
        /// the advanced dialog and strategy keys.
        /// </summary>
        public const string NOVAPDF_SAVE_FOLDER = @"Save Folder";
        public const string NOVAPDF_SAVE_FILE = @"Save File";
        public const string NOVAPDF_SAVE_CONFLICT_STRATEGY = @"File Conflict Strategy";
        public const string NOVAPDF_SAVE_DESTINATION = @"Save Local";
        public const string NOCAPDF_SAVE_USE_FOLDER_ASK = @"Save Use Folder Ask";
        public const string NOVAPDF_SAVE_FOLDER_ASK = @"Save Folder Ask";
        public const string NOVAPDF_SAVE_FILE_ASK = @"Save File Ask";
        public const string NOVAPDF_SAVE_PASSWORD = @"Save File Password";
        public const string NOVAPDF_SAVE_ADV_DLG = @"Save Use Advanced Dialog";
        public const string NOVAPDF_SAVE_ADVANCED_STRATEGY = @"Save Advanced Strategy";
        /// <summary>
        /// Post-save keys: open the document, use the default viewer, or name an application with
        /// its arguments.
        /// </summary>
        public const string NOVAPDF_ACTION_OPEN_DOCUMENT = @"Post Save Open";
        public const string NOVAPDF_ACTION_USE_DEFAULT_VIEWER = @"Use Default Viewer";
        public const string NOVAPDF_ACTION_APPLICATION = @"Action Application";
        public const string NOVAPDF_ACTION_ARGUMENTS = @"Action Arguments";
        /// <summary>
        /// Two advanced keys close the save group: ignoring empty pages and optimizing text.
        /// </summary>
        public const string NOVAPDF_ADV_IGNORE_EMPTY_PAGES = @"Ignore Empty Pages";
        public const string NOVAPDF_ADV_OPTIMIZE_TEXT = @"Optimize Text";

        //Page size layout
        public const string NOVAPDF_PAGE_FORM = @"Page Form";
        /// <summary>
        /// Page keys reuse the overlay's margin, origin, align and center wording without the
        /// Overlay prefix, so the text of the two sets never collides.
        /// </summary>
        public const string NOVAPDF_PAGE_MARGIN_LEFT = @"Margin Left";
        public const string NOVAPDF_PAGE_MARGIN_RIGHT = @"Margin Right";
        public const string NOVAPDF_PAGE_MARGIN_TOP = @"Margin Top";
        public const string NOVAPDF_PAGE_MARGIN_BOTTOM = @"Margin Bottom";
        public const string NOVAPDF_PAGE_ORIGIN_TOP = @"Origin Top";
        public const string NOVAPDF_PAGE_ORIGIN_LEFT = @"Origin Left";
        public const string NOVAPDF_PAGE_ALIGN_RIGHT = @"Align Right Margin";
        public const string NOVAPDF_PAGE_ALIGN_BOTTOM = @"Align Bottom Margin";
        public const string NOVAPDF_PAGE_CENTER_HORZ = @"Center Horizontally";
        public const string NOVAPDF_PAGE_CENTER_VERT = @"Center Vertically";
        public const string NOVAPDF_PAGE_FIT_MARGINS = @"Fit Zoom to Margins";

        /// <summary>
        /// Size and scaling keys: width, height, orientation, resolution, scale, zoom, units and
        /// size, then custom forms, form visibility flags and crop box.
        /// </summary>
        public const string NOVAPDF_PAGE_WIDTH = @"Page Width";
        public const string NOVAPDF_PAGE_HEIGHT = @"Page Height";
        public const string NOVAPDF_PAGE_ORIENTATION = @"Page Orientation";
        public const string NOVAPDF_PAGE_RESOLUTION = @"Page Resolution";
        public const string NOVAPDF_PAGE_SCALE = @"Page Scale";
        public const string NOVAPDF_PAGE_ZOOM = @"Page Zoom";
        public const string NOVAPDF_PAGE_UNITS = @"Page Units";
        public const string NOVAPDF_PAGE_SIZE = @"Page Size";
        public const string NOVAPDF_PAGE_CUSTOM_FORMS = @"Custom Forms";
        public const string NOVAPDF_PAGE_FORMS_VISIBILITY = @"Standard Forms Visibility Flags";
        public const string NOVAPDF_PAGE_CROPBOX = @"Calculate CropBox";

        //URL options
        public const string NOVAPDF_URL_ANALIZE = @"AnalyzeUrl";
        /// <summary>
        /// Link keys use CamelCase like the profile keys at the top, not the spaced wording of most
        /// groups.
        /// </summary>
        public const string NOVAPDF_URL_DETECT_FILES = @"DetectFiles";
        public const string NOVAPDF_URL_BORDER_TYPE = @"BorderType";
        public const string NOVAPDF_URL_BORDER_STYLE = @"BorderStyle";
        public const string NOVAPDF_URL_BORDER_WIDTH = @"BorderWidth";
        public const string NOVAPDF_URL_BORDER_COLOR = @"BorderColor";
        public const string NOVAPDF_URL_COLOR_LINK = @"UseLinkColor";
        public const string NOVAPDF_URL_CHECK_FILE_EXISTS = @"CheckFileExists";


        //Email options
        public const string NOVAPDF_EMAIL_SEND = @"Send Email";

        /// <summary>
        /// Email keys cover the delivery type, compression, the three recipient lists, subject,
        /// body and sender, then six SMTP settings and a lookup address.
        /// </summary>
        public const string NOVAPDF_EMAIL_TYPE = @"Email Type";
        public const string NOVAPDF_EMAIL_COMPRESS = @"Email Compress PDF";
        public const string NOVAPDF_EMAIL_TOADDRESS = @"Email To Address";
        public const string NOVAPDF_EMAIL_CCADDRESS = @"Email CC Address";
        public const string NOVAPDF_EMAIL_BCCADDRESS = @"Email BCC Address";
        public const string NOVAPDF_EMAIL_SUBJECT = @"Email Subject";
        public const string NOVAPDF_EMAIL_BODY = @"Email Body";
        public const string NOVAPDF_EMAIL_FROMADDRESS = @"Email From Address";
        public const string NOVAPDF_EMAIL_SMTP_SERVER = @"Email SMTP Server";
        public const string NOVAPDF_EMAIL_SMTP_PORT = @"Email SMTP Port";
        public const string NOVAPDF_EMAIL_SMTP_USER = @"Email SMTP User";
        public const string NOVAPDF_EMAIL_SMTP_PASSWORD = @"Email SMTP Password";
        public const string NOVAPDF_EMAIL_SMTP_AUTH = @"Email SMTP Authentification";
        public const string NOVAPDF_EMAIL_SMTP_SSL = @"Email SMTP SSL";
        public const string NOVAPDF_EMAIL_LOOKUP_ADDRESS = @"Email Lookup Address";

        //Bookmarks detection
        public const string NOVAPDF_BMARK_EN_AUTO_DET_BMARKS = @"Bookmarks Detection Enabled";
        /// <summary>
        /// Bookmark detection has one enabling key, two behaviour flags and two level counts.
        /// </summary>
        public const string NOVAPDF_BMARK_ALLOW_MULTILINE_BMARKS = @"Bookmarks Allow Multi-Line";
        public const string NOVAPDF_BMARK_MATCH_NODE_BMARKS = @"Bookmarks Match Nodes Regardless of Level";
        public const string NOVAPDF_BMARK_NOFLEVELS_BMARKS = @"Bookmarks Number of Levels to Consider";
        public const string NOVAPDF_BMARK_TOLEVEL_BMARKS = @"Bookmarks Open up to Level";

        //Watermarks
        public const string NOVAPDF_WM_ENABLE = @"Enable Watermarks";
        /// <summary>
        /// EventsWindow sits under the Watermarks heading although its text names no watermark
        /// setting.
        /// </summary>
        public const string NOVAPDF_HWND_EVENTS = @"EventsWindow";

        public const string PDF_DEFAULT_PROFILE_NAME = @"Default Profile";

        /// <summary>
        /// Choice codes follow, one run per group; every run starts at 0 except SAVEFOLDER, which
        /// starts at 1. Runs overlap, so a bare int does not say which group it belongs to and must
        /// stay paired with its key.
        /// </summary>
        public const int COMPRESS_METHOD_ZIP = (0);
        public const int COMPRESS_METHOD_JPEG = (1);
        /// <summary>
        /// SAVEFOLDER has no code 0: APPLICATION is 1, LAST 2 and CUSTOM 3.
        /// </summary>
        public const int SAVEFOLDER_APPLICATION = (1);
        public const int SAVEFOLDER_LAST = (2);
        public const int SAVEFOLDER_CUSTOM = (3);
        /// <summary>
        /// Conflict strategies run 0 to 6 with the two AUTONUMBER choices at 1 and 4, not side by
        /// side, so the order here is not grouped by behaviour.
        /// </summary>
        public const int FILE_CONFLICT_STRATEGY_PROMPT = (0);
        public const int FILE_CONFLICT_STRATEGY_AUTONUMBER_NEW = (1);
        public const int FILE_CONFLICT_STRATEGY_APPEND_DATE = (2);
        public const int FILE_CONFLICT_STRATEGY_OVERWRITE = (3);
        public const int FILE_CONFLICT_STRATEGY_AUTONUMBER_EXIST = (4);
        public const int FILE_CONFLICT_STRATEGY_APPEND = (5);
        public const int FILE_CONFLICT_STRATEGY_INSERT_BEFORE = (6);
        /// <summary>
        /// Layout codes run 0 to 3 and mode codes 0 to 5, with NONE as mode 0.
        /// </summary>
        public const int PAGE_LAY_SINGLE = (0);
        public const int PAGE_LAY_CONTINOUS = (1);
        public const int PAGE_LAY_FACING = (2);
        public const int PAGE_LAY_CONT_FACING = (3);
        public const int PAGE_MODE_NONE = (0);
        public const int PAGE_MODE_OUTLINES = (1);
        public const int PAGE_MODE_PAGES = (2);
        public const int PAGE_MODE_LAYERS = (3);
        public const int PAGE_MODE_ATTACHMENTS = (4);
        public const int PAGE_MODE_FULLSCREEN = (5);
        /// <summary>
        /// Magnification codes run 0 to 4; PERCENT is the last, 4.
        /// </summary>
        public const int PAGE_MAGN_DEFAULT = (0);
        public const int PAGE_MAGN_FITWIDTH = (1);
        public const int PAGE_MAGN_FITHEIGHT = (2);
        public const int PAGE_MAGN_FITPAGE = (3);
        public const int PAGE_MAGN_PERCENT = (4);
        /// <summary>
        /// Units: 0 inches, 1 millimetres, 2 points.
        /// </summary>
        public const int MEASURE_UNITS_INCHES = (0);
        public const int MEASURE_UNITS_MM = (1);
        public const int MEASURE_UNITS_POINTS = (2);
        /// <summary>
        /// Security levels: 0 none, 1 for 40 bits, 2 for 128 bits.
        /// </summary>
        public const int SECURITY_NONE = (0);
        public const int SECURITY_40BITS = (1);
        public const int SECURITY_128BITS = (2);
        /// <summary>
        /// Email types 0 and 1 are the MAPI choices without and with a dialog; 2 is SMTP.
        /// </summary>
        public const int EMAIL_TYPE_MAPI_NO_DLG = (0);
        public const int EMAIL_TYPE_MAPI_DLG = (1);
        public const int EMAIL_TYPE_SMTP = (2);
        /// <summary>
        /// Border style and border type both start at 0, so BORDER_STYLE_SOLID and BORDER_TYPE_NONE
        /// share the value 0.
        /// </summary>
        public const int BORDER_STYLE_SOLID = (0);
        public const int BORDER_STYLE_DASHED = (1);
        public const int BORDER_TYPE_NONE = (0);
        public const int BORDER_TYPE_UNDERLINE = (1);
        public const int BORDER_TYPE_RECTANGLE = (2);
        /// <summary>
        /// Downsample filters run 0 to 5 and dither methods 0 to 5, two unrelated runs of the same
        /// length.
        /// </summary>
        public const int DOWNSAMPLE_FILTER_BOX = (0);
        public const int DOWNSAMPLE_FILTER_BILINEAR = (1);
        public const int DOWNSAMPLE_FILTER_BSPLINE = (2);
        public const int DOWNSAMPLE_FILTER_BICUBIC = (3);
        public const int DOWNSAMPLE_FILTER_CATMULLROM = (4);
        public const int DOWNSAMPLE_FILTER_LANCZOS3 = (5);
        public const int DITHER_FS = (0);
        public const int DITHER_BAYER4 = (1);
        public const int DITHER_BAYER8 = (2);
        public const int DITHER_ORDER6 = (3);
        public const int DITHER_ORDER8 = (4);
        public const int DITHER_ORDER16 = (5);
        /// <summary>
        /// Graphics configuration codes put NONE at 4 and CUSTOM at 5, so 0 is COMPRESS, not an
        /// empty setting.
        /// </summary>
        public const int GRAPHICS_CONFIG_COMPRESS = (0);
        public const int GRAPHICS_CONFIG_DOWNSAMPLE = (1);
        public const int GRAPHICS_CONFIG_GRAYSCALE = (2);
        public const int GRAPHICS_CONFIG_MONOCHROME = (3);
        public const int GRAPHICS_CONFIG_NONE = (4);
        public const int GRAPHICS_CONFIG_CUSTOM = (5);
        /// <summary>
        /// Conversion target: 0 grayscale, 1 monochrome.
        /// </summary>
        public const int CONVERT_GRAYSCALE = (0);
        public const int CONVERT_MONOCHROME = (1);
        /// <summary>
        /// Overlay repeat: 0 none, 1 last, 2 all.
        /// </summary>
        public const int OVERLAY_REPEAT_NONE = (0);
        public const int OVERLAY_REPEAT_LAST = (1);
        public const int OVERLAY_REPEAT_ALL = (2);
    
    }
    
}
