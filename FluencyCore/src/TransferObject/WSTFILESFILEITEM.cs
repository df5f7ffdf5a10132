/*
 * Two int-backed enums give fixed numbers to a long list of operation names and to five response
 * outcomes. QueryType is split into blocks, each opened by an explicit value: 0, 10, 20 and 30,
 * then mostly multiples of ten up to 370, with 380, 381 and 382 at the end. Every later member of
 * a block takes the value above it plus one. A member's number therefore depends on its position
 * in its block, so inserting, removing or reordering members shifts every later number in that
 * block. ResponseCode numbers each of its members explicitly.
 */
namespace TransferObject
{
    #region TransferObject.QueryType
    /// <summary>
    /// Members without an explicit value count on from the one above, so a block can grow only up
    /// to the next explicit start. Past that point C# silently gives two members the same number.
    /// For example, the block at 60 ends at 66 and can take three more members before it reaches
    /// 70.
    /// </summary>
    public enum QueryType : int
    {
        /// <summary>
        /// Because VERSION_NUMBER is 0, it is also the value of default(QueryType) and of any unset
        /// field of this type.
        /// </summary>
        VERSION_NUMBER = 0,
        //TEST
        SYSTEM_TEST = 1,
        TEST_AUTHORIZE = 2,
        CHANGE_PASSWORD = 3,
        /// <summary>
        /// The TM block (10 to 16) and the TERM block (20 to 25) number every member explicitly, so
        /// their values stay put when members are inserted.
        /// </summary>
        TM_SCAN = 10,
        TM_SEARCH = 11,
        TM_CONCORDANCE = 12,
        TM_IMPORT_CHECK = 13,
        TM_IMPORT = 14,
        TM_SAVE = 15,
        TM_GET_TABLE_SINGLE = 16,
        TERM_INSERT = 20,
        TERM_UDPATE = 21,
        TERM_DELETE = 22,
        TERM_TABLE_SINGLE = 23,
        TERM_TABLE_ALL = 24,
        TERM_IMPORT = 25,

        GET_DOC_FILTERS = 30,

        ADMIN_LOGIN = 40,
        ADMIN_GET_USERS = 41,
        ADMIN_UPDATE_USERS = 42,
        ADMIN_SET_CONFIG = 43,
        ADMIN_GET_CONFIG = 44,
        ADMIN_GET_TM = 45,
        ADMIN_GET_TERM = 46,
        ADMIN_DELETE_TM = 47,
        ADMIN_GET_USAGE = 48,
        ADMIN_REBUILD_INDEXES = 49,
        ADMIN_SECURITY = 50,

        #region special

        #region ItemFile
        /// <summary>
        /// GETFILESFORPROJECT is 60, and each following member adds one, ending with
        /// GETFILESAVAILABLE at 66.
        /// </summary>
        FLOW_WSTFILESFILEITEM_GETFILESFORPROJECT = 60,
        FLOW_WSTFILESFILEITEM_GETFILESFORID,
        FLOW_WSTFILESFILEITEM_GETOUSTANDINGBILLS,
        FLOW_WSTFILESFILEITEM_GETBIDFORFILE,
        FLOW_WSTFILESFILEITEM_GETFILE,
        FLOW_WSTFILESFILEITEM_GETFILESFORUSER,
        FLOW_WSTFILESFILEITEM_GETFILESAVAILABLE,
        #endregion

        #region ELTENIAFiles
        /// <summary>
        /// This block runs from 70 to 83, leaving 84 to 89 free before the next block.
        /// </summary>
        FLOW_WSTFILES_INSERT = 70,
        FLOW_WSTFILES_DELETE,
        FLOW_WSTFILES_UPDATE,
        FLOW_WSTFILES_CREATEFILEITEMS,
        FLOW_WSTFILES_DELETEFILEITEMS,
        FLOW_WSTFILES_UPDATEPRIORITYFORFILE,
        FLOW_WSTFILES_UPDATEPROGRESSFORFILE,
        FLOW_WSTFILES_UPDATETRANLEVELFORFILE,
        FLOW_WSTFILES_GETFILESFORPROJECT,
        FLOW_WSTFILES_GETFILEFORID,
        FLOW_WSTFILES_GETALLFILES,
        FLOW_WSTFILES_GETSRCLOCALES,
        FLOW_WSTFILES_GETTARLOCALES,
        FLOW_WSTFILES_GETDOMAINS,
        #endregion
        #endregion

        #region ELTENIAFileItem
        /// <summary>
        /// Blank lines do not affect numbering: INSERT is 90, DELETEVERSION 91 and UPDATE 92, and
        /// GETALLFILEITEMSFORFILE ends the block at 99.
        /// </summary>
        FLOW_WSTFILEITEM_INSERT = 90,
        FLOW_WSTFILEITEM_DELETEVERSION,

        FLOW_WSTFILEITEM_UPDATE,
        FLOW_WSTFILEITEM_UPDATETRANSLATIONFORITEM,
        FLOW_WSTFILEITEM_UPDATENOTESFORITEMID,
        FLOW_WSTFILEITEM_UPDATENOTESFORFILEID,

        FLOW_WSTFILEITEM_GETTOPFILEITEMFORFILE,
        FLOW_WSTFILEITEM_GETFILEITEMFORITEMID,
        FLOW_WSTFILEITEM_GETFORUSERPROJECTFILENAME,
        FLOW_WSTFILEITEM_GETALLFILEITEMSFORFILE,       
        #endregion

        #region ELTENIATemplates

        /// <summary>
        /// This block runs from 160 to 166, even though it is declared ahead of the blocks at 110
        /// to 150; source order has no effect on the numbers.
        /// </summary>
        FLOW_TEMPLATE_INSERT = 160,
        FLOW_TEMPLATE_DELETE,
        FLOW_TEMPLATE_UPDATE,
        FLOW_TEMPLATE_GETCLIENTEMAIL,
        FLOW_TEMPLATE_GETUSEREMAIL,
        FLOW_TEMPLATE_GETPO,
        FLOW_TEMPLATE_GETINVOICE,
        #endregion

        #region WSTFILEITEM

        #region DefaultWorkFlows
        /// <summary>
        /// This block runs from 110 to 113.
        /// </summary>
        FLOW_DEFAULTWORKFLOWS_GETUNIQUEWORKFLOWS = 110,
        FLOW_DEFAULTWORKFLOWS_INSERT,
        FLOW_DEFAULTWORKFLOWS_DELETE,
        FLOW_DEFAULTWORKFLOWS_GETFORNAME,
        #endregion

        #region ELTENIAProject
        /// <summary>
        /// This is the longest implicit run: 18 members from 120 to GETCURRENTPROJECTSFORVENDER at
        /// 137, leaving 138 and 139 before Report starts at 140.
        /// </summary>
        FLOW_WSTPROJECT_INSERT = 120,
        FLOW_WSTPROJECT_DELETE,
        FLOW_WSTPROJECT_UPDATE,
        FLOW_WSTPROJECT_UPDATEPRIORITYFORPROJECTANDFILES,
        FLOW_WSTPROJECT_UPDATEPROJECTANDFILES,
        FLOW_WSTPROJECT_GETPROJECTSFORINVOICEFORPM,
        FLOW_WSTPROJECT_GETINVOICEDPROJECTSFORPM,
        FLOW_WSTPROJECT_GETCURRENTPROJECTSFORPM,
        FLOW_WSTPROJECT_GETPENDINGPROJECTSFORPM,
        FLOW_WSTPROJECT_GETCOMPLETEDPROJECTSFORpm,
        FLOW_WSTPROJECT_GETARCHIVEDPROJECTSFORPM,
        FLOW_WSTPROJECT_GETPROJECTFORID,
        FLOW_WSTPROJECT_GETCURRENTPROJECTSFORCLIENT,
        FLOW_WSTPROJECT_GETCURRENTWITHBIDPROJECTSFORCLIENT,
        FLOW_WSTPROJECT_GETALLPROJECTSFORCLIENT,
        FLOW_WSTPROJECT_GETALLPROJECTS,
        FLOW_WSTPROJECT_GETPROJECTSFORCLIENTANDPROJECTNAME,
        FLOW_WSTPROJECT_GETCURRENTPROJECTSFORVENDER,
        #endregion

        #region Report
        /// <summary>
        /// This block runs from 140 to 150.
        /// </summary>
        FLOW_REPORT_GETTOTALCLIENTS = 140,
        FLOW_REPORT_GETACTIVECLIENTS,
        FLOW_REPORT_GETNUMSECURITY,
        FLOW_REPORT_GETNUMVENDERRANK,
        FLOW_REPORT_GETTRANSLATORTOTALSTATS,
        FLOW_REPORT_GETNUMINUSE,
        FLOW_REPORT_GETNUMAVAILABLE,
        FLOW_REPORT_GETTOTALNUM,
        FLOW_REPORT_GETTRANSLATORCURRENTSTATS,
        FLOW_REPORT_GETCLIENTTOTALS,
        FLOW_REPORT_GETCLIENTSTATS,
        #endregion

        #region ChargePriceSettings
        /// <summary>
        /// This block runs from 170 to 176.
        /// </summary>
        FLOW_CHARPRICESETTINGS_ADD = 170,
        FLOW_CHARPRICESETTINGS_UPDATE,
        FLOW_CHARPRICESETTINGS_GETLINESETTING,
        FLOW_CHARPRICESETTINGS_GETPAGESETTING,
        FLOW_CHARPRICESETTINGS_GETFORCLIENTID,
        FLOW_CHARPRICESETTINGS_GETALL,
        FLOW_CHARPRICESETTINGS_GETFORID,
        #endregion

        #region Currency
        /// <summary>
        /// This block runs from 180 to 182.
        /// </summary>
        FLOW_CURRENCY_GETALL = 180,
        FLOW_CURRENCY_GETFORCODE,
        FLOW_CURRENCY_GETFORNAME,
        #endregion

        #region LanguageRates
        /// <summary>
        /// This block runs from 190 to 196.
        /// </summary>
        FLOW_LANGUAGERATES_ADD = 190,
        FLOW_LANGUAGERATES_UPDATE,
        FLOW_LANGUAGERATES_GETALL,
        FLOW_LANGUAGERATES_GETFORCLIENT,
        FLOW_LANGUAGERATES_GETFORID,
        FLOW_LANGUAGERATES_GETWORDPRICEFORLANGUAGEDOMAINLOCALECLIENTWORKFLOWUNIT,
        FLOW_LANGUAGERATES_GETPRICEFORLANGUAGEDOMAINLOCALECLIENTWORKFLOWEXACT,
        #endregion

        #region ELTENIATranslationLevel
        /// <summary>
        /// This block runs from 200 to 203.
        /// </summary>
        FLOW_WSTTRANSLATIONLEVEL_INSERT = 200,
        FLOW_WSTTRANSLATIONLEVEL_DELETE,
        FLOW_WSTTRANSLATIONLEVEL_UPDATE,
        FLOW_WSTTRANSLATIONLEVEL_GETALL,
        #endregion 

        #region ELTENIACalendar
        /// <summary>
        /// This block runs from 210 to 215.
        /// </summary>
        FLOW_WSTCALENDAR_INSERT = 210,
        FLOW_WSTCALENDAR_DELETE,
        FLOW_WSTCALENDAR_UPDATE,
        FLOW_WSTCALENDAR_GETEVENTSFORPM,
        FLOW_WSTCALENDAR_GETEVENTSFORCLIENT,
        FLOW_WSTCALENDAR_GETEVENTSFORTRANSLATOR,
        #endregion
        
        #region ProjectThreads
        /// <summary>
        /// This block runs from 220 to 223.
        /// </summary>
        FLOW_PROJECTTHREADS_ADD = 220,
        FLOW_PROJECTTHREADS_UPDATE,
        FLOW_PROJECTTHREADS_GETALL,
        FLOW_PROJECTTHREADS_GETFORPROJECTID,
        #endregion

        #region ThreadEntries
        /// <summary>
        /// This block runs from 230 to 233.
        /// </summary>
        FLOW_THREADENTRIES_ADD = 230,
        FLOW_THREADENTRIES_UPDATE,
        FLOW_THREADENTRIES_GETALL,
        FLOW_THREADENTRIES_GETFORTHREADID,
        #endregion
        #endregion

        #region Lockups
        /// <summary>
        /// Each single lookup has its own explicit start ten apart. Only the language-locale pair
        /// shares a start, at 270 and 271.
        /// </summary>
        FLOW_COUNTRY_GETALL = 240,
        FLOW_STATE_GETALL = 250,
        FLOW_WSTLANGUAGES_GETALL = 260,
        FLOW_WSTLANGLOCALE_GETALLLANGLOCALES = 270,
        FLOW_WSTLANGLOCALE_GETLANGLOCALECODEBYLANGLOCALE,

        FLOW_LOCALES_GETALLLOCALES = 280,
 
        #region TMRATE
        /// <summary>
        /// This block runs from 290 to 295.
        /// </summary>
        FLOW_TMRATE_ADD = 290,
        FLOW_TMRATE_UPDATE,
        FLOW_TMRATE_GETALL,
        FLOW_TMRATE_GETFORID,
        FLOW_TMRATE_GETFORCLIENTID,
        FLOW_TMRATE_TOSTRING,
        #endregion

        #region CLIENT
        /// <summary>
        /// INSERT, INSERT2 and UPDATE take 300 to 302.
        /// </summary>
        FLOW_CLIENT_INSERT = 300,
        FLOW_CLIENT_INSERT2,
        FLOW_CLIENT_UPDATE,
        /// <summary>
        /// The explicit 305 leaves 303 and 304 unassigned, and the members after it count on to
        /// GETACTIVE at 309.
        /// </summary>
        FLOW_CLIENT_DELETE = 305,
        FLOW_CLIENT_GETFORID,
        FLOW_CLIENT_GETFORUSER,
        FLOW_CLIENT_GETBYCLIENTNAME,
        FLOW_CLIENT_GETACTIVE,
        /// <summary>
        /// This 310 equals what counting from 305 already gives. Any member added between DELETE
        /// and GETALL would therefore share 310 with GETALL. The block runs on to GETCLIENTTYPE at
        /// 314.
        /// </summary>
        FLOW_CLIENT_GETALL = 310,
        FLOW_CLIENT_GETCLIENTNAMES,
        FLOW_CLIENT_GETALLBYGROUP,
        FLOW_CLIENT_CHECKSETACTIVE,
        FLOW_CLIENT_GETCLIENTTYPE,
        #endregion

        #region ClientAddress
        /// <summary>
        /// This block runs from 320 to 322.
        /// </summary>
        FLOW_CLIENTADDRESS_INSERT = 320,
        FLOW_CLIENTADDRESS_UPDATE,
        FLOW_CLIENTADDRESS_GETFORCLIENT,
        #endregion

        #region ClientUser
        /// <summary>
        /// This block runs from 330 to 340.
        /// </summary>
        FLOW_CLIENTUSER_INSERT = 330,
        FLOW_CLIENTUSER_INSERTMIN,
        FLOW_CLIENTUSER_DELETEUSER,
        FLOW_CLIENTUSER_UPDATEUSER,
        FLOW_CLIENTUSER_UPDATEUSERWOPASSWORD,
        FLOW_CLIENTUSER_REQUESTPASSWORD,
        FLOW_CLIENTUSER_AUTHENTICATE,
        FLOW_CLIENTUSER_GETFORUSERNAME,
        FLOW_CLIENTUSER_GETFORCLIENT,
        FLOW_CLIENTUSER_GETFORACTIVECLIENTS,
        FLOW_CLIENTUSER_GETALL,
        #endregion

        #region ELTENIAUser
        /// <summary>
        /// This block runs from 350 to GETALLFORLANGUAGEPAIR at 362.
        /// </summary>
        FLOW_WSTUSER_USERADD = 350,
        FLOW_WSTUSER_DOESUSEREXIST,
        FLOW_WSTUSER_ADDANDCHECK,
        FLOW_WSTUSER_UPDATE,
        FLOW_WSTUSER_DELETE,
        FLOW_WSTUSER_AUTHENTICATE,
        FLOW_WSTUSER_GETFORUSERNAME,
        FLOW_WSTUSER_GETALLSTRINGS,
        FLOW_WSTUSER_GETALL,
        FLOW_WSTUSER_GETALLUSERNAMESFORLANGUAGEPAIR,
        FLOW_WSTUSER_GETAVAILABLEFORLANGUAGEPAIR,
        FLOW_WSTUSER_GETALLPMS,
        FLOW_WSTUSER_GETALLFORLANGUAGEPAIR,
        #endregion

        #region PriceCalculation
        /// <summary>
        /// This block runs from 370 to 376.
        /// </summary>
        FLOW_PRICECALCULATION_CALCULATEPROJECTTOTAL = 370,
        FLOW_PRICECALCULATION_CALCULATEFILETOTAL,
        FLOW_PRICECALCULATION_CALCULATEITEMTOTALFORCLIENT,
        FLOW_PRICECALCULATION_CALCULATEITEMTOTAL,
        FLOW_PRICECALCULATION_CALCULATEFILETOTALMARG,
        FLOW_PRICECALCULATION_CALCULATEFILETOTALREFTEXT,
        FLOW_PRICECALCULATION_GETUNITCOUNT,
        #endregion

        #region WSTFILEITEMCLAIM
        /// <summary>
        /// Claim, file price and file client are pinned at 380, 381 and 382, so a member added
        /// after 380 would collide with 381.
        /// </summary>
        FLOW_CLAIM_WSTFILEITEM = 380,
        #endregion

        #region GETPRICE
        FLOW_GETFILEPRICE = 381,
        FLOW_GETFILECLIENT = 382
        #endregion

        #endregion
    }//enum QueryType
    #endregion

    #region TransferObject.ResponseCode
    /// <summary>
    /// The outcome codes have a gap: 4 to 9 are unassigned between NOT_AUTHORIZED and AUTHORIZED.
    /// </summary>
    public enum ResponseCode : int
    {
        /// <summary>
        /// At 0, SERVER_ERROR is default(ResponseCode), so an unset field of this type reads as
        /// this value.
        /// </summary>
        SERVER_ERROR = 0,
        FLOATING_EXCEEDED = 1,
        SEATS_EXCEEDED = 2,
        NOT_AUTHORIZED = 3,
        AUTHORIZED = 10
    };
    #endregion
}
